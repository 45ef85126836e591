/*
 * Tracks which grab objects have reached this checkpoint trigger and respawns a dying one here.
 * Every grab entering records this checkpoint as its currentCheckpoint, while only the first two
 * entries fill player1 and then player2 and open the flag. Later, grab.die calls resetCheckPoint,
 * which closes the flag, destroys the dying grab's myParent object and instantiates the player
 * prefab at point1.
 */
using UnityEngine;

public class checkPoint : MonoBehaviour
{
    public Transform point1;
    public Animator animator1;
    public grab player1;
    public grab player2;
    public bool checkPoointActive;

    public GameObject player;

    public GameObject Parent;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        grab theGoober = collision.GetComponent<grab>();
        if (theGoober != null)
        {
            theGoober.currentCheckpoint = this;

            // Slots fill in order, and once both are set the flag trigger no longer fires on
            // entry.
            if(player1 == null)
            {
                animator1.SetTrigger("openFlag");
                player1 = collision.GetComponent<grab>();
            }else if(player2 == null)
            {
                animator1.SetTrigger("openFlag");
                player2 = collision.GetComponent<grab>();
            }
        }
    }

    public void resetCheckPoint(grab dying)
    {
        animator1.SetTrigger("closeFlag");
        Debug.Log("reset");
        // The respawn replaces only the dying grab's root.
        Destroy(dying.myParent.gameObject);
        Instantiate(player, point1.position, point1.rotation);
         
    }
}
