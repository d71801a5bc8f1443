/*
 * When a collider tagged ground enters this trigger, it clears the animator's jump flag and
 * deactivates this object.
 */
using UnityEngine;

public class AnimationToggle : MonoBehaviour
{
    public Animator playerjumpanim;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "ground")
        {
            playerjumpanim.SetBool("jump", false);
            gameObject.SetActive(false);
        }
    }

  
}
