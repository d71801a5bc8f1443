/*
 * Plays the assigned audio source each time a collider tagged Player starts touching this object.
 */
using UnityEngine;

public class AudioTrigger : MonoBehaviour
{
    public AudioSource audio;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag == "Player")
        {
            audio.Play();
        }
    }
}
