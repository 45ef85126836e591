/*
 * Kills any grab that collides with this object by calling its die method.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class playerDeath : MonoBehaviour
{
   private void OnCollisionEnter2D(Collision2D collision)
    {
        grab otherplayer = collision.gameObject.GetComponent<grab>();

        if(otherplayer != null)
        {
            otherplayer.die();
        }
    }
}
