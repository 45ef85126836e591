/*
 * xUnit tests that build players with Level.Goober and the level scripts by hand, send the same
 * engine messages the example sends, and assert on velocities, body types, animator triggers,
 * positions, forces and active state. Each test makes its own objects. GameObject.Find still
 * searches every object ever created, and Time.deltaTime is static, so names and the frame time
 * are shared across tests.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Started phase, used as the press for every hop, bite and give-up call.
    /// </summary>
    static readonly InputAction.CallbackContext started = new InputAction.CallbackContext { phase = InputActionPhase.Started };

    [Fact]
    public void HopsOnlyWhileTouching()
    {
        var goober = Level.Goober("A");
        goober.SendMessage("Awake");
        goober.hop(started);
        goober.SendMessage("OnCollisionEnter2D", new Collision2D());
        goober.hop(started);
        goober.SendMessage("OnCollisionExit2D", new Collision2D());
        goober.hop(started);
        // y must equal force, 5 from Level.Goober, which is one hop's worth. Hop was called three
        // times, and only the middle call fell between Enter and Exit.
        Assert.Equal(goober.force, goober.lockThis.linearVelocity.y);
    }

    [Fact]
    public void BiteLocksAndBoostsTheOther()
    {
        var a = Level.Goober("A");
        a.SendMessage("Awake");
        // B is never sent Awake; only its body is used as the boost target.
        a.boostThis = Level.Goober("B").GetComponent<Rigidbody2D>();
        a.boostThis.linearVelocity = new Vector2(2, 0);
        a.bite(started);
        Assert.Equal(RigidbodyType2D.Static, a.lockThis.bodyType);
        // With boostForce 2, B's x velocity must go from 2 to 6.
        Assert.Equal(6, a.boostThis.linearVelocity.x);
        a.bite(new InputAction.CallbackContext { phase = InputActionPhase.Canceled });
        Assert.Equal(RigidbodyType2D.Dynamic, a.lockThis.bodyType);
        // The animator must hold exactly these two triggers, in this order.
        Assert.Equal(new[] { "bite", "unbite" }, a.animator.triggers);
    }

    [Fact]
    public void DeathRespawnsAClone()
    {
        var point = new GameObject("Checkpoint");
        var checkpoint = point.AddComponent<checkPoint>();
        checkpoint.animator1 = point.AddComponent<Animator>();
        checkpoint.point1 = point.transform;
        point.transform.position = new Vector2(4, 1);
        // The prefab is named Prefab, so Instantiate names its copy Prefab(Clone), the name looked
        // up below.
        checkpoint.player = Level.Goober("Prefab").gameObject;
        var spikes = new GameObject("Spikes").AddComponent<playerDeath>();
        var goober = Level.Goober("A");
        var other = Level.Goober("B");
        point.SendMessage("OnTriggerEnter2D", goober.GetComponent<Collider2D>());
        point.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
        // The checkpoint object, which is not a goober, hits the spikes first; then A does.
        spikes.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = point });
        spikes.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = goober.gameObject });
        var clone = GameObject.Find("Prefab(Clone)").GetComponent<grab>();
        Assert.True(goober == null);
        Assert.False(other == null);
        // The clone must appear at the checkpoint's position (4, 1), compared through Vector2's
        // two-decimal ToString.
        Assert.Equal("(4, 1)", clone.transform.position.ToString());
        // Instantiate copies the prefab's components, points fields that held the prefab's own
        // components at the copies, then sends Awake, so lockThis must be the clone's own body.
        Assert.Same(clone.GetComponent<Rigidbody2D>(), clone.lockThis);
        point.SendMessage("OnTriggerEnter2D", clone.GetComponent<Collider2D>());
        clone.onDeath(started);
        Assert.True(clone == null);
        // The clone's give-up must leave the prefab it came from in place.
        Assert.False(checkpoint.player == null);
        // Five flag triggers are expected, in this order, across the six messages above.
        Assert.Equal(new[] { "openFlag", "openFlag", "closeFlag", "openFlag", "closeFlag" }, checkpoint.animator1.triggers);
    }

    [Fact]
    public void SlimeMovesWhatIsInside()
    {
        var slime = new GameObject("Slime").AddComponent<slime>();
        slime.friction = 0.5f;
        slime.SendMessage("Awake");
        var goober = Level.Goober("A").GetComponent<Collider2D>();
        slime.SendMessage("OnTriggerEnter2D", goober);
        slime.SendMessage("FixedUpdate");
        slime.SendMessage("OnTriggerExit2D", goober);
        slime.SendMessage("FixedUpdate");
        // With friction 0.5, one FixedUpdate runs inside and one after leaving, and y must end at
        // 0.5. So the second step, taken outside the slime, must not move the goober.
        Assert.Equal(0.5f, goober.transform.position.y);
    }

    [Fact]
    public void WindPushesLayers3And6()
    {
        var wind = new GameObject("Fan").AddComponent<windBlow>();
        wind.myCol = wind.gameObject.AddComponent<BoxCollider2D>();
        wind.myCol.size = new Vector2(1, 5);
        wind.blowThese = new List<Rigidbody2D>();
        wind.SendMessage("Awake");
        var pushed = new List<float>();
        foreach (var layer in new[] { 3, 6, 0 })
        {
            var goober = Level.Goober("A");
            goober.gameObject.layer = layer;
            goober.transform.position = new Vector2(0, 2);
            wind.SendMessage("OnTriggerEnter2D", goober.GetComponent<Collider2D>());
            wind.SendMessage("FixedUpdate");
            // Each goober is new, so its totalForce starts at zero and holds only what the fan
            // added since it entered.
            pushed.Add(goober.GetComponent<Rigidbody2D>().totalForce.y);
        }
        // From a fan sized 1 by 5, layers 3 and 6 must each get 3 upward and layer 0 nothing.
        Assert.Equal(new[] { 3f, 3f, 0f }, pushed);
    }

    [Fact]
    public void FanFlipsAfterTwoSeconds()
    {
        var timer = new GameObject("Timer").AddComponent<vetrakTiming>();
        // The timer switches its own GameObject, so that object's activeSelf shows the fan state.
        timer.ameObject = timer.gameObject;
        Time.deltaTime = 1.5f;
        timer.SendMessage("Update");
        Assert.True(timer.gameObject.activeSelf);
        timer.SendMessage("Update");
        // At 1.5 s per frame, the fan is still on after 1.5 s and must be off after 3 s.
        Assert.False(timer.gameObject.activeSelf);
    }
}
