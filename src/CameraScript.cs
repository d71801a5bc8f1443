/*
 * Picks the orthographic camera size each frame from the screen's aspect ratio or width, shows
 * width and size in a UI text, and tilts the camera at random while shake is true. Awake caps the
 * frame rate at 60.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraScript : MonoBehaviour
{
    public Camera camera;
    public Text text;
    public bool shake;
    private void Awake()
    {
        Application.targetFrameRate = 60;
    }
    // Start is called before the first frame update
    void Start()
    {
        shake = false;
    }

    // Update is called once per frame
    void Update()
    {
        text.text = Screen.width + "" + camera.orthographicSize;
        // Aspect bands are tested first, so 1920x1080 (ratio 1.78) gets 49 before any width test;
        // ratios between 1.8 and 1.9, or outside both bands, fall through to the width ranges.
        if((float)Screen.width / Screen.height >= 1.6f && (float)Screen.width / Screen.height <= 1.8f)
        {
            camera.orthographicSize = 49;
        }
        else if ((float)Screen.width / Screen.height >= 1.9f && (float)Screen.width / Screen.height <= 2.1f)
        {
            camera.orthographicSize = 43;
        }

        else if (Screen.width == 1280 && Screen.height == 606) 
        {
            // 1280x606 has a ratio of about 2.11, just above the second band, so without this case
            // it would take the 800 to 1520 width branch.
            camera.orthographicSize = 40;
        }
        else if (Screen.width > 800 && Screen.width < 1520)
        {
            camera.orthographicSize = 48;
        }
        else if (Screen.width >= 1520 && Screen.width < 1920)
        {
            camera.orthographicSize = 40;
        }

        else if (Screen.width >= 0 && Screen.width <= 800)
        {
            camera.orthographicSize = 50;
        }
        else if (Screen.width >= 1920 && Screen.width < 2160)
        {
            camera.orthographicSize = 50;
        }
        else if (Screen.width >= 2160 && Screen.width < 2340)
        {
            camera.orthographicSize = 42;
        }
        else if (Screen.width >= 2340 && Screen.width < 2560)
        {
            camera.orthographicSize = 40;
        }else if(Screen.width == 2560)
        {
            camera.orthographicSize = 50;
        }else if(Screen.width > 2560)
        {
            camera.orthographicSize = 42;
        }
        if(shake)
        {
            CameraShake();
        }
    }

    
    public void CameraShake()
    {
        // Sets a new random rotation each frame instead of adding one, so the tilt stays within
        // 0.1 degrees on x and y and 0.2 on z.
        gameObject.transform.rotation = Quaternion.Euler(new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.2f, 0.2f)));
    }
  
}
