/*
 * Makes this object's rigidbody dynamic once a Player-tagged collider stops touching it, so
 * physics takes over.
 */
using UnityEngine;

public class ChangeToDynamic : MonoBehaviour
{
    private void OnCollisionExit2D(Collision2D collision)
    {
        if(collision.collider.tag == "Player"){
            gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}
