/*
 * Pressure button: while a Player-tagged collider or the object named Shadow player rests on it,
 * Update tints it white and counts timer up to animtime (1 s), then sets the animator's pressed
 * flag.
 */
using UnityEngine;


public class ButtonLv9 : MonoBehaviour
{
    public Animator anim;
    
    Color color;

    public float timer;

    public bool standing;
    // Start is called before the first frame update
    void Start()
    {
        standing = false;
        color = gameObject.GetComponent<SpriteRenderer>().color;
    }

    // Update is called once per frame
    
    float animtime = 1f;
    void Update()
    {
        if (standing)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            if (timer >= animtime)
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
    private void OnCollisionStay2D(Collision2D collision)
    {
        // Both branches only set standing, and the name test lets an object called Shadow player
        // count whatever its tag.
        if (collision.collider.name == "Shadow player" && !standing)
        {
            standing = true;
        }
        else if (collision.collider.tag == "Player" && !standing)
        {
            standing = true;
          
        }
        
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        // Only a Player-tagged exit releases the button, so an object matched by name alone never
        // resets timer, color or the flag when it leaves.
        if (collision.collider.tag == "Player")
        {
            
            standing = false;
            timer = 0f;
            gameObject.GetComponent<SpriteRenderer>().color = color;
            anim.SetBool("pressed", false);
        }
        
    }
}
