/*
 * Drives level-to-level progression. A player touching this object's trigger freezes the player
 * and sets a flag; Update turns that flag into the SceneTransition coroutine. SceneTransition
 * plays a fade clip, advances levelno, swaps the active level objects from Levels, resets the
 * player through PlayerMovement.TransformPosition and saves the new index under the PlayerPrefs
 * key "l". StartingLevel reads that saved index to pick an entry coroutine (FirstLevel, Level or
 * FinalLevel). All waits use WaitForSecondsRealtime, so the timelines ignore Time.timeScale, and
 * levelno is also read by LevelManager and FinalScene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using TMPro;
using System.Collections.Generic; 
using System;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class Fade : MonoBehaviour
{
    public PlayerMovement pm;
    public Animator fadeanim, loadanim;
    public GameObject buttons, prevlevel, nextlevel, MainMenu, player, canvas,jumpbutton,finallevel,loadscreen;
    /// <summary>
    /// Level roots in play order; each assignment of prevlevel and nextlevel takes entries n and
    /// n+1 of this array.
    /// </summary>
    public GameObject[] Levels;
    /// <summary>
    /// levelno is the current level index; i picks the shown hint from hinttexts and is redrawn
    /// with Random.Range(0, 11), which yields 0 to 10, so hinttexts needs at least 11 entries.
    /// </summary>
    public int levelno,i;
    /// <summary>
    /// Set by the physics callback and consumed by Update, so the transition starts in the next
    /// Update rather than inside OnTriggerEnter2D.
    /// </summary>
    public bool shouldscenetransition;
    public Image levelprogress,image;
    public TextMeshProUGUI hinttext, text1;
    public string[] hinttexts;
    public GameObject buttongameobject1, buttongameobject2, finalleveltrigger;
    public AudioSource startinglevelaudio, firstlevelaudio, fadeaudio1, fadeaudio2, fadeaudio3, fadeaudio4, fadeaudio5, fadeaudio6, fadeaudio7, fadeaudio8,
    levelaudio2, levelaudio3, levelaudio4, levelaudio5,levelaudio6,levelaudio7,levelaudio8,levelaudio9,levelaudio10, levelaudio62,fadeaudio9;

    // Start is called before the first frame update
    void Start()
    {
        shouldscenetransition = false;
        i=UnityEngine.Random.Range(0, 11);
    }

    // Update is called once per frame
    void Update()
    {
        // While the final level is shown, the jump button and progress bar are hidden again every
        // frame, even if other code re-enables them.
        if (finallevel.activeSelf)
        {
            jumpbutton.SetActive(false);
            levelprogress.gameObject.SetActive(false);
        }
        // Clearing the flag before starting the coroutine keeps later frames from launching a
        // second transition.
        if (shouldscenetransition)
        {
            pm.gameObject.SetActive(false);
            shouldscenetransition = false;
            pm.right = false;
            pm.left = false;
            pm.jump = false;
            StartCoroutine(SceneTransition());
               
        }

        // Refreshes the hint each frame the loading screen is up, so a new i drawn by any entry
        // coroutine shows without extra calls.
        if (loadscreen.activeSelf)
        {
            hinttext.text = hinttexts[i];
        }
    }
   private void OnTriggerEnter2D(Collider2D collision)
    {
        // Making the body Static stops physics movement at once; both the player flags and the
        // replay flags (right2/left2/jump2) are cleared so neither drives the body during the
        // fade.
        if (collision.tag == "Player")
        {
            pm.rb.bodyType = RigidbodyType2D.Static;
            pm.right = false;
            pm.left = false;
            pm.jump = false;
            pm.right2 = false;
            pm.left2 = false;
            pm.jump2 = false;
            shouldscenetransition = true;
        }
    }

    /// <summary>
    /// Runs 18 real seconds in total (0.5 + 3 + 5 + 6 + 3.5).
    /// </summary>
    IEnumerator SceneTransition()
    {
        text1.gameObject.SetActive(false);
        i = UnityEngine.Random.Range(0, 11);
        loadscreen.SetActive(true);
        // Disabling this trigger keeps the player from firing it again while the transition runs;
        // it is re-enabled only after the player has been repositioned.
        GetComponent<BoxCollider2D>().enabled = false;
        Debug.Log("l continueplayrprefs" + PlayerPrefs.GetInt("l") + "level no" + levelno);
        loadanim.SetTrigger("load");
        fadeanim.SetTrigger("fade");
        buttons.SetActive(false); 
        yield return new WaitForSecondsRealtime(0.5f); 
        
        // FadeAudio runs before the increment, so it picks the clip for the level just finished;
        // LevelAudio later runs with the new index.
        FadeAudio();
        levelno++;
        levelprogress.enabled = false;
        levelprogress.fillAmount = 1;
        yield return new WaitForSecondsRealtime(3f);
        prevlevel.SetActive(false);
        pm.gameObject.SetActive(false);
        yield return new WaitForSecondsRealtime(5f);
        pm.gameObject.SetActive(true);
        nextlevel.SetActive(true);
        yield return new WaitForSecondsRealtime(6f);
        pm.gameObject.SetActive(true);
        pm.TransformPosition();
        // Advances the pair. For example, after finishing level 2, levelno is 3, so prevlevel
        // becomes Levels[3] (the one just shown) and nextlevel becomes Levels[4]. Saving 3 then
        // lets StartingLevel resume there.
        prevlevel = Levels[levelno];
        nextlevel = Levels[levelno + 1];
        PlayerPrefs.SetInt("l", levelno);
        GetComponent<BoxCollider2D>().enabled = true;
        pm.right = false;
        pm.left = false;
        pm.jump = false;
        pm.right2 = false;
        pm.left2 = false;
        pm.jump2 = false;
        // Physics is restored only after TransformPosition has moved the player, undoing the
        // Static set in OnTriggerEnter2D.
        pm.rb.bodyType = RigidbodyType2D.Dynamic;
        yield return new WaitForSecondsRealtime(3.5f);
       
        loadscreen.SetActive(false);
        LevelAudio();
        levelprogress.enabled = true;
        levelprogress.fillAmount = 1;
        // Zeroing pm.timer restarts the recording clock for the new level.
        pm.timer = 0;
        buttons.SetActive(true); 
    }

    public void FadeAudio()
    {
        // Cases 0 to 8 map the finished level to a clip, with level 2 using fadeaudio9; any other
        // levelno plays nothing.
        switch(levelno){
           
            case 0:
            fadeaudio1.Play();
            break;
            case 1:
            fadeaudio2.Play();
            break;
            case 2:
            fadeaudio9.Play();
            break;
             case 3:
            fadeaudio3.Play();
            break;
             case 4:
            fadeaudio4.Play();
            break;
             case 5:
            fadeaudio5.Play();
            break;
             case 6:
            fadeaudio6.Play();
            break; 
             case 7:
            fadeaudio7.Play();
            break; 
             case 8:
            fadeaudio8.Play();
            break;
        }
    }

    public void LevelAudio()
    {
        // Called with the new level index. Level 0 has no case, and levels 2 and 5 hand off to
        // coroutines that add a delayed second clip.
        switch(levelno){
           
            case 1:
            levelaudio2.Play();
            break;
            case 2:
            StartCoroutine(waittime2());
            break;
            case 3:
            levelaudio4.Play();
            break;
            case 4:
            levelaudio5.Play();
            break;
            case 5:
            StartCoroutine(waittime6());
            break;
            case 6:
            levelaudio7.Play();
            break;
             case 7:
             levelaudio8.Play();
            break;
             case 8:
            levelaudio9.Play();
            break;
             case 9:
            levelaudio10.Play();
            break;
        }
    }

    /// <summary>
    /// The hint set here stays visible until the next SceneTransition hides text1.
    /// </summary>
    IEnumerator waittime2()
    {
        text1.gameObject.SetActive(true);
        text1 .text = "Stand on the Button for Few sec and then jump off the cliff. Sacrifice your life and let your shadow help you in this journey";
        yield return new WaitForSecondsRealtime(9.5f);
        levelaudio3.Play();
        
    }

    IEnumerator waittime6()
    {
        levelaudio6.Play();
        yield return new WaitForSecondsRealtime(5f);
        levelaudio62.Play();
        
    }

    public void LoadLevel()
    {
        StartCoroutine(Level());

    }
     public void StartingLevel()
    {
               
        // Branches on the saved index and on whether the menu is showing. A saved 0 with the menu
        // runs the FirstLevel intro; a saved 0 without it only pairs Levels[0] and Levels[1]. A
        // saved 9 with the menu or with finalleveltrigger active runs FinalLevel, and anything
        // else resumes through Level.
        if (PlayerPrefs.GetInt("l") == 0 && MainMenu.activeSelf)
        {
            image.enabled = false;
            player.SetActive(false);
            buttons.SetActive(false);
            buttongameobject1.SetActive(false);
            buttongameobject2.SetActive(false);
            
            PlayerPrefs.SetInt("l", levelno);
            prevlevel = Levels[0];
            nextlevel = Levels[1];
        
            StartCoroutine(FirstLevel());
                       
        }
        else if (PlayerPrefs.GetInt("l") == 0 && !MainMenu.activeSelf)
        {
            canvas.SetActive(false);
            PlayerPrefs.SetInt("l", levelno);
            prevlevel = Levels[0];
            nextlevel = Levels[1];
            Debug.Log("l startplayrprefs" + PlayerPrefs.GetInt("l") + "level no" + levelno);
        }
        else if (PlayerPrefs.GetInt("l") == 9 && MainMenu.activeSelf)
        {
            levelno = PlayerPrefs.GetInt("l");
            prevlevel = Levels[PlayerPrefs.GetInt("l")];
            nextlevel = Levels[PlayerPrefs.GetInt("l")+1];
            StartCoroutine(FinalLevel());
            Debug.Log("started level");
        }
        else if (PlayerPrefs.GetInt("l") == 9 && finalleveltrigger.activeSelf)
        { 
            levelno = PlayerPrefs.GetInt("l");
            prevlevel = Levels[PlayerPrefs.GetInt("l")];
            nextlevel = Levels[PlayerPrefs.GetInt("l")+1];
            StartCoroutine(FinalLevel());
            Debug.Log("started level");
        }
        else
        {
            // Resume example: a saved 4 sets levelno to 4, prevlevel to Levels[4] and nextlevel to
            // Levels[5] before Level() fades them in.
            levelno = PlayerPrefs.GetInt("l");
            prevlevel = Levels[PlayerPrefs.GetInt("l")];
            nextlevel = Levels[PlayerPrefs.GetInt("l")+1];
            LoadLevel();
            Debug.Log("l startplayrprefs" + PlayerPrefs.GetInt("l") + "level no" + levelno);
        }

        // A saved 10 has already gone through the else branch above before the main menu is shown
        // again.
        if (PlayerPrefs.GetInt("l") == 10)
        {
            MainMenu.SetActive(true);
        }
    }

    /// <summary>
    /// Runs 21 real seconds, with the hint text set before the fade starts.
    /// </summary>
    IEnumerator FirstLevel()
    {
        text1.gameObject.SetActive(true);
        text1.text = "move ahead before the time ends";
        yield return new WaitForSecondsRealtime(1f);
        fadeanim.SetTrigger("fade");
        startinglevelaudio.Play();
        loadanim.SetTrigger("load");
       
        yield return new WaitForSecondsRealtime(5f);
        canvas.SetActive(false);
        MainMenu.SetActive(false);
        player.SetActive(true);
        GetComponent<BoxCollider2D>().enabled = true;
        pm.gameObject.SetActive(true);
        pm.TransformPosition();
        // The order matters here: prevlevel is Levels[0] on this path, so hiding Levels[0] first
        // and then enabling prevlevel leaves it visible.
        Levels[0].SetActive(false);
        prevlevel.SetActive(true);
        nextlevel.SetActive(false);

        yield return new WaitForSecondsRealtime(12f);
        loadscreen.SetActive(false);
        pm.timer = 0;
        buttons.SetActive(true);
        image.fillAmount = 1;
        image.enabled = true;
        yield return new WaitForSecondsRealtime(3f);
        firstlevelaudio.Play();
       
    }

    /// <summary>
    /// Re-reads the saved index rather than levelno, so PlayerPrefs must already hold the level to
    /// resume.
    /// </summary>
    IEnumerator Level()
    {
        i = UnityEngine.Random.Range(0, 11);
        yield return new WaitForSecondsRealtime(1f);
        
        loadanim.SetTrigger("load");
        fadeanim.SetTrigger("fade");
       
        yield return new WaitForSecondsRealtime(5f);
        canvas.SetActive(false);
        MainMenu.SetActive(false);
        prevlevel = Levels[PlayerPrefs.GetInt("l")];
        nextlevel = Levels[PlayerPrefs.GetInt("l") + 1];
        GetComponent<BoxCollider2D>().enabled = true;
        pm.gameObject.SetActive(true);
        pm.TransformPosition();
        // For a resumed level n, this hides the starting level and then shows Levels[n]; when n is
        // 0 the next call re-shows it.
        Levels[0].SetActive(false);
        prevlevel.SetActive(true);
        nextlevel.SetActive(false);
        yield return new WaitForSecondsRealtime(11f);
       
        loadscreen.SetActive(false);
        LevelAudio();
        pm.timer = 0;
        buttons.SetActive(true);
        image.fillAmount = 1;
        image.enabled = true;
       
    }
    public void Exit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Unlike the other entry paths, this one shows both prevlevel and nextlevel. After 72 real
    /// seconds (1 + 5 + 11 + 50 + 5) it reloads scene 0 and resets the saved index to 0.
    /// </summary>
    public IEnumerator FinalLevel()
    {
        i = UnityEngine.Random.Range(0, 11);
        yield return new WaitForSecondsRealtime(1f);
        fadeanim.SetTrigger("fade");
       
        loadanim.SetTrigger("load");
        yield return new WaitForSecondsRealtime(5f);
        canvas.SetActive(false);
        MainMenu.SetActive(false);
        pm.TransformPosition();
        jumpbutton.SetActive(false);
        Levels[0].SetActive(false);
        prevlevel.SetActive(true);
        nextlevel.SetActive(true);
        
        yield return new WaitForSecondsRealtime(11f);
        pm.right = false;
        pm.left = false;
        pm.jump = false;
        // levelno is 9 on every path into this coroutine, so LevelAudio plays levelaudio10.
        LevelAudio();
        pm.timer = 0;
        loadscreen.SetActive(false);
        yield return new WaitForSecondsRealtime(50f);
        fadeanim.SetTrigger("fade");
        yield return new WaitForSecondsRealtime(5f);
        SceneManager.LoadScene(0);
        PlayerPrefs.SetInt("l", 0);
    }
}
