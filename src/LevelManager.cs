/*
 * Runs the per-level countdown: each frame it picks a drain rate from Fade.levelno and empties the
 * image's fill. When the fill reaches zero it activates p1, p2 and p3, shakes the camera, fades
 * and loads scene 1. T and Y switch Time.timeScale between 0.3 and 1, which also slows the drain
 * because it uses the scaled Time.deltaTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelManager : MonoBehaviour
{
    public Image image;
    public float speed;
    public GameObject p1, p2, p3;
    public Fade f;
    public Animator fadeanim;
    public GameObject leftbutton, rightbutton, jumpbutton;
    public CameraScript camerascript;

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.T))
        {
            Time.timeScale = 0.3f;
        }
        else if (Input.GetKeyDown(KeyCode.Y))
        {
            Time.timeScale = 1f;
        }

        // At 0.06 a full bar empties in about 16.7 seconds of scaled time, at 0.025 in 40 seconds
        // and at 0.010 in 100 seconds. Level 9 keeps the last speed set, and other levelno values
        // never call Indicator.
        switch (f.levelno)
        {
            case 0:
                speed = 0.06f;
                Indicator();
                break;
            case 1:
                speed = 0.06f;
                Indicator();
                break;
            case 2:
                speed = 0.025f;
                Indicator();
                break;
            case 3:
                speed = 0.025f;
                Indicator();
                break;
            case 4:
                speed = 0.025f;
                Indicator();
                break;
            case 5:
                speed = 0.065f;
                Indicator();
                break;
            case 6:
                speed = 0.010f;
                Indicator();
                break;
            case 7:
                speed = 0.010f;
                Indicator();
                break;
            case 8:
                speed = 0.010f;
                Indicator();
                break;
            case 9:
                Indicator();
                break;

        }
    }

    public void Indicator()
    {
        // Image clamps fillAmount to the range 0 to 1, so repeated subtraction lands exactly on 0
        // and reaches the second branch. MainMenu disables the image before its first yield, so
        // that branch does not repeat on the next frame.
        if (image.fillAmount != 0 && image.enabled)
        {
            image.fillAmount -= Time.deltaTime * speed;
        }
        else if (image.fillAmount == 0 && image.enabled)
        {
            StartCoroutine(MainMenu());
            p1.SetActive(true);
            p2.SetActive(true);
            p3.SetActive(true);
        }
    }

    /// <summary>
    /// Clears the input flags and hides the controls, then shakes the camera for 4 real seconds,
    /// fades, waits 5 more and loads scene 1.
    /// </summary>
    public IEnumerator MainMenu()
    {
        f.pm.right = false;
        f.pm.left = false;
        f.pm.jump = false;
        image.enabled = false;
        leftbutton.SetActive(false);
        rightbutton.SetActive(false);
        jumpbutton.SetActive(false);
        camerascript.shake = true;
        yield return new WaitForSecondsRealtime(4f);
        fadeanim.SetTrigger("fade");
        yield return new WaitForSecondsRealtime(5f);
        camerascript.shake = false;

        SceneManager.LoadScene(1);
    }
}
