/*
 * Starts the final level. On player contact it plays the current fade clip, hides the timer image,
 * disables the player and buttons, saves level 9 and calls Fade.StartingLevel so that the level-9
 * branch can start FinalLevel. Five real seconds later it hides level9 and freezes the player's
 * body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FinalScene : MonoBehaviour
{
    public Fade f;
    public GameObject level9;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            f.FadeAudio();
            f.image.enabled = false;
            f.image.fillAmount = 1;
            f.pm.gameObject.SetActive(false);
            f.buttons.SetActive(false);
            PlayerPrefs.SetInt("l", 9);
            f.StartingLevel();
            StartCoroutine(hold());
        }
    }
    IEnumerator hold()
    {
        yield return new WaitForSecondsRealtime(5f);
        level9.SetActive(false);
        f.pm.gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        f.pm.right = false;
        f.pm.left = false;
        f.pm.jump = false;
    }
}
