// Plays the Unity engine's part for one short level and prints what the scripts compute.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

// Builds a small level by hand, setting each script's fields and wiring the references between
// them, then sends Awake to every part. It then plays the level step by step. Collisions, trigger
// entries and exits, input phases and frame updates are sent as messages. After each step it
// prints the resulting velocity, body type, animator triggers, positions, forces or fan state.
// Level.Goober builds each player and is shared with the tests.
var started = new InputAction.CallbackContext { phase = InputActionPhase.Started };
grab a = Level.Goober("A"), b = Level.Goober("B");
// Each goober's boostThis is the other's body, so A's bite below is read off B's velocity.
a.boostThis = b.GetComponent<Rigidbody2D>();
b.boostThis = a.GetComponent<Rigidbody2D>();
var ground = new Collision2D { gameObject = new GameObject("Ground") };
var checkpoint = new GameObject("Checkpoint").AddComponent<checkPoint>();
checkpoint.animator1 = new GameObject("Flag").AddComponent<Animator>();
checkpoint.point1 = checkpoint.transform;
checkpoint.point1.position = new Vector2(10, 0);
// The player prefab is a separate goober named Goober; Instantiate appends (Clone), which is why
// the spawned player is later looked up as Goober(Clone).
checkpoint.player = Level.Goober("Goober").gameObject;
var spikes = new GameObject("Spikes").AddComponent<playerDeath>();
var slime = new GameObject("Slime").AddComponent<slime>();
slime.friction = 0.25f;
var wind = new GameObject("Fan").AddComponent<windBlow>();
wind.transform.position = new Vector2(0, -1.5f);
wind.myCol = wind.gameObject.AddComponent<BoxCollider2D>();
wind.myCol.size = new Vector2(2, 6);
wind.blowThese = new List<Rigidbody2D>();
var timer = new GameObject("Fan timer").AddComponent<vetrakTiming>();
timer.ameObject = wind.gameObject;
// Awake goes out only after every field above is set; SendMessage reaches every component on each
// part's GameObject, and the player prefab is not in this list.
foreach (var part in new Component[] { a, b, checkpoint, spikes, slime, wind, timer })
{
    part.SendMessage("Awake");
}

a.SendMessage("OnCollisionEnter2D", ground);
a.hop(started);
Debug.Log($"A hops on the ground: {a.lockThis.linearVelocity}");
// The same hop is tried again after the contact ends, so the two printed velocities differ only in
// whether A was touching the ground.
a.SendMessage("OnCollisionExit2D", ground);
a.hop(started);
Debug.Log($"A hops in the air: {a.lockThis.linearVelocity}");
// B gets a known velocity first so that any change the bite makes to it shows in the printout.
b.lockThis.linearVelocity = new Vector2(3, 1);
a.bite(started);
Debug.Log($"A bites: A {a.lockThis.bodyType}, B boosted to {b.lockThis.linearVelocity}");
a.bite(new InputAction.CallbackContext { phase = InputActionPhase.Canceled });
Debug.Log($"A lets go: A {a.lockThis.bodyType}, {string.Join(", ", a.animator.triggers)}");
checkpoint.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
checkpoint.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
spikes.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
var clone = GameObject.Find("Goober(Clone)");
checkpoint.SendMessage("OnTriggerEnter2D", clone.GetComponent<Collider2D>());
// b == null goes through the stub's Object equality, which is true once B has been destroyed.
Debug.Log($"B on the spikes: B gone {b == null}, {clone.name} at {clone.transform.position}");
clone.GetComponent<grab>().onDeath(started);
// If the first clone has been destroyed, Find passes over it and the position printed is that of a
// newer Goober(Clone).
Debug.Log($"The clone gives up: gone {clone == null}, prefab kept {checkpoint.player != null}, new one at {GameObject.Find("Goober(Clone)").transform.position}");
Debug.Log($"Flag: {string.Join(", ", checkpoint.animator1.triggers)}");
var aCollider = a.GetComponent<Collider2D>();
slime.SendMessage("OnTriggerEnter2D", aCollider);
slime.SendMessage("FixedUpdate");
slime.SendMessage("OnTriggerExit2D", aCollider);
// One FixedUpdate runs while A is inside the slime and one after it leaves, so the printed
// position covers both cases.
slime.SendMessage("FixedUpdate");
Debug.Log($"A slides through the slime to {a.transform.position}");
wind.SendMessage("OnTriggerEnter2D", aCollider);
// Force-mode pushes collect in the stub's totalForce rather than moving the body, so that field is
// what gets printed.
wind.SendMessage("FixedUpdate");
Debug.Log($"The wind pushes A with {a.lockThis.totalForce}");
// Six frames of 0.75 s make 4.5 s in all; the fan's state is printed after each.
Time.deltaTime = 0.75f;
for (var frame = 1; frame <= 6; frame++)
{
    timer.SendMessage("Update");
    Debug.Log($"Frame {frame}: fan on {wind.gameObject.activeSelf}");
}

public static class Level
{
    /// <summary>
    /// Makes a player GameObject with a body, a circle collider, a grab and an animator, and sets
    /// force 5 and boostForce 2. Awake is not sent here, so callers send it when they need the
    /// script set up.
    /// </summary>
    public static grab Goober(string name)
    {
        // Layer 3 is one of the two layers the wind test expects the fan to push.
        var go = new GameObject(name) { layer = 3 };
        // Components are kept in the order added; GetComponent returns the first match, and
        // SendMessage visits them in this order.
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
        var goober = go.AddComponent<grab>();
        goober.animator = go.AddComponent<Animator>();
        goober.myParent = go.transform;
        goober.force = 5;
        goober.boostForce = 2;
        return goober;
    }
}
