/*
 * Handles a player body driven by input callbacks. Hop pushes the body up only while isColliding
 * is set by the collision callbacks. Biting makes the body static and gives boostThis an impulse
 * along its own velocity; releasing makes the body dynamic again. Death, from onDeath input or
 * from playerDeath, goes through currentCheckpoint, so a checkPoint trigger must have been entered
 * first.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class grab : MonoBehaviour
{
    public Rigidbody2D lockThis;
    public Rigidbody2D boostThis;
    public float force;
    public float boostForce;
    public CircleCollider2D circleCollider;
    public Collider2D[] contacts;
    public bool isColliding;
    public bool isGrabing;
    public Animator animator;
    public checkPoint currentCheckpoint;


    public Transform chain;
    public Transform myParent;

    private void Awake()
    {
        // Awake replaces any inspector values for these two fields with the components on this
        // object.
        lockThis = GetComponent<Rigidbody2D>();
        circleCollider = GetComponent<CircleCollider2D>();
    }


    public void hop(InputAction.CallbackContext context)
    {

        // Only the Started phase counts, so holding the button gives one impulse.
        if (context.phase == InputActionPhase.Started && isColliding)
            {
            lockThis.AddForce(Vector2.up * force, ForceMode2D.Impulse);
            }
    }


    public void bite(InputAction.CallbackContext context)
    {
        if (context.phase == InputActionPhase.Started)
        {
            animator.SetTrigger("bite");
            isGrabing = true;
            lockThis.bodyType = RigidbodyType2D.Static;
            // A velocity of (2, 1) with boostForce 3 gives an impulse of (6, 3); a resting
            // boostThis gets no push.
            boostThis.AddForce(boostThis.linearVelocity * boostForce, ForceMode2D.Impulse);
        }

        if (context.phase == InputActionPhase.Canceled)
        {
            animator.SetTrigger("unbite");
            isGrabing = false;
            lockThis.bodyType = RigidbodyType2D.Dynamic;
        }
    }
    public void OnCollisionEnter2D(Collision2D collision)
    {
        // The flag records only the latest enter or exit, not a count of contacts.
        isColliding = true;
    }

    public void OnCollisionExit2D(Collision2D collision)
    {
        isColliding = false;
    }

    public void onDeath(InputAction.CallbackContext context)
    {
        if (context.phase == InputActionPhase.Started)
        {
            die();
        }
    }

    public void die()
    {
        // The checkpoint destroys myParent, so this object is gone after the call.
        currentCheckpoint.resetCheckPoint(this);
        
    }
}
