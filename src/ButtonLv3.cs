/*
 * Pressure button that needs a one-second hold. Collisions set standing, then Update tints the
 * sprite white and adds to timer until it reaches animtime, when the animator's pressed flag turns
 * on. Contacts are matched by object name, and shadowstanding records whether the shadow player
 * started the press. Leaving resets timer, color and flag.
 */
using UnityEngine;

public class ButtonLv3 : MonoBehaviour
{
    public Animator anim;
    
    Color color;

    /// <summary>
    /// Seconds of continued press; with 1/60 s frames, 60 updates reach animtime.
    /// </summary>
    public float timer;

    public bool standing,shadowstanding;
    // Start is called before the first frame update
    void Start()
    {
        standing = false;
        shadowstanding = false;
        color = gameObject.GetComponent<SpriteRenderer>().color;
    }

    // Update is called once per frame
    
    float animtime = 1f;
    void Update()
    {
        if (standing)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            if (timer>=animtime)
            {
                Debug.Log("should play");
                anim.SetBool("pressed", true);
            }
            else
            {
                timer += Time.deltaTime;
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
        
        // The !standing guard means whichever body touches first decides shadowstanding; later
        // contacts leave it unchanged.
        if (collision.collider.name == "Shadow player" && !standing)
        {
            standing = true;
            shadowstanding = true;
           
        }
        else if (collision.collider.name == "Player" && !standing)
        {
            standing = true;
            shadowstanding = false;
          
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    { 
        
        // An exit by the shadow player always releases the button, but an exit by the regular
        // player releases it only if the shadow did not start the press.
        if(collision.collider.name == "Shadow player")
        {
            standing = false;
            timer = 0f;
            gameObject.GetComponent<SpriteRenderer>().color = color;
            anim.SetBool("pressed", false);
        }else if(collision.collider.name == "Player" && !shadowstanding)
        {

            standing = false;
            timer = 0f;
            gameObject.GetComponent<SpriteRenderer>().color = color;
            anim.SetBool("pressed", false);
        }
        
    }
}
