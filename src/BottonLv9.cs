/*
 * On contact with a collider tagged Player, switches the assigned rigidbody to dynamic so physics
 * moves it, and tints this sprite white.
 */
using UnityEngine;

public class BottonLv9 : MonoBehaviour
{
   Color color;
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        color = gameObject.GetComponent<SpriteRenderer>().color;
    }

   
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            rb.bodyType = RigidbodyType2D.Dynamic;
            gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }
    /// <summary>
    /// Repeats the enter logic on every frame of contact, and no exit handler restores the body
    /// type or color, so the change lasts.
    /// </summary>
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.collider.tag == "Player")
        {
            rb.bodyType = RigidbodyType2D.Dynamic; 
            gameObject.GetComponent<SpriteRenderer>().color = Color.white; 
        }
    }
}
