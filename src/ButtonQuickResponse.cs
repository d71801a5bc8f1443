/*
 * Button that reacts at once with no hold timer: a Player-tagged contact tints the sprite white
 * and sets the animator's pressed flag, and the exit restores the color saved in Start and clears
 * the flag.
 */
using UnityEngine;

public class ButtonQuickResponse : MonoBehaviour
{
    public Animator anim;
    Color color;
    // Start is called before the first frame update
    void Start()
    {
        color = gameObject.GetComponent<SpriteRenderer>().color;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag == "Player")
        {
            Debug.Log("should play");
            gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            anim.SetBool("pressed", true);
        }
    }
    /// <summary>
    /// Applied again on each contact frame, so the pressed state returns if another Player-tagged
    /// collider is still touching after one exits.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            Debug.Log("should play");
            gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            anim.SetBool("pressed", true);
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.tag  == "Player")
        {

            gameObject.GetComponent<SpriteRenderer>().color = color;
            anim.SetBool("pressed", false);
        }
    }
}
