/*
 * Pushes rigidbodies on layers 3 or 6 along this object's up direction while they are inside the
 * trigger. The push is strongest at the trigger's center and weakens the farther the body is from
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

public class windBlow : MonoBehaviour
{
    public List<Rigidbody2D> blowThese;
    public BoxCollider2D myCol;
    public float blowForce;
    private void Awake()
    {
        // myCol must be assigned before Awake, since the trigger's height becomes the base force.
        blowForce = myCol.size.y;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.layer == 3 || collision.gameObject.layer == 6)
        {
         blowThese.Add(collision.gameObject.GetComponent<Rigidbody2D>());
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Remove takes out one matching entry per exit.
        if (blowThese.Contains(collision.gameObject.GetComponent<Rigidbody2D>()))
        {
            blowThese.Remove(collision.gameObject.GetComponent<Rigidbody2D>());
        }
    }

    private void FixedUpdate()
    {
        if(blowThese.Count > 0)
        {
            foreach(var item in blowThese)
            {
                var dist = Vector2.Distance(item.position, transform.position);
                Debug.Log(dist);

                // With a height of 5 and a distance of 2 the force is 3 along up, and past a
                // distance of 5 it points the other way.
                item.AddForce((transform.up.normalized* (blowForce - dist)),ForceMode2D.Force);
            }
        }
    }
}
