/*
 * Moves each grab inside this trigger vertically by friction units on every physics step. Entering
 * adds the grab's transform to thingyToSlide, and leaving removes it, so the shift lasts only
 * while the grab overlaps.
 */
using System.Collections.Generic;
using UnityEngine;

public class slime : MonoBehaviour
{
    public float friction;
    public bool sliding;
    public List<Transform> thingyToSlide;
   

    public grab stick;
    private void Awake()
    {
        thingyToSlide = new List<Transform>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // stick is overwritten on every entry, holding null when the entering collider has no
        // grab.
        stick = other.GetComponent<grab>();


        if(stick != null)
        {
            thingyToSlide.Add(stick.transform);
        }
        


    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // Removal matches the collider's transform, the same object the grab was found on.
        if(thingyToSlide.Contains(collision.transform))
        {
            thingyToSlide.Remove(collision.transform);
        }
    }

    private void FixedUpdate()
    {
        if(thingyToSlide.Count > 0)
        {
            foreach(var item in thingyToSlide)
            {
                // Setting the position moves the grab directly, so friction 0.05 at 50 fixed steps
                // per second lifts it 2.5 units a second, and negative values push it down.
                item.position = new Vector2(item.position.x, item.position.y + friction);
            }
        }
    }
}
