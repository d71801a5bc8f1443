using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The whole scene as the example builds it, driven as a player would.
public class GameTests : IDisposable
{
    Dictionary<string, GameObject> scene;

    public GameTests()
    {
        SceneManager.sceneLoaded += Load;
        SceneManager.LoadScene(0);
        PlayerPrefs.DeleteKey("l");
        Time.timeScale = 1;
        Engine.Frame();
    }

    public void Dispose()
    {
        SceneManager.sceneLoaded -= Load;
    }

    void Load(int index)
    {
        scene = Scene.Build();
    }

    Fade fade => scene["LevelExit"].GetComponent<Fade>();
    PlayerMovement pm => scene["Player"].GetComponent<PlayerMovement>();
    Image timebar => scene["TimeBar"].GetComponent<Image>();

    static void Key(KeyCode key)
    {
        Input.Press(key);
        Engine.Frame();
        Input.Release(key);
        Engine.Frame();
    }

    [Fact]
    public void NewGameFromTheMenuStartsLevelZeroWithAFullCountingTimeBar()
    {
        scene["LevelExit"].SendMessage("StartingLevel", null);
        Engine.Run(17.5f);
        Assert.False(scene["MainMenu"].activeSelf);
        Assert.False(timebar.enabled);
        Engine.Run(1);
        Assert.True(scene["Player"].activeSelf);
        Assert.True(scene["Level0"].activeSelf);
        Assert.False(scene["Level1"].activeSelf);
        Assert.False(scene["LoadScreen"].activeSelf);
        Assert.True(timebar.enabled);
        Engine.Run(1);
        Assert.InRange(timebar.fillAmount, 0.9f, 0.97f);
        Assert.Equal(0, PlayerPrefs.GetInt("l"));
    }

    [Fact]
    public void ContinuingShowsTheSavedLevel()
    {
        PlayerPrefs.SetInt("l", 3);
        fade.StartingLevel();
        Engine.Run(17.5f);
        Assert.Equal(3, fade.levelno);
        Assert.True(scene["Level3"].activeSelf);
        Assert.False(scene["Level0"].activeSelf);
        Assert.False(scene["Level4"].activeSelf);
        Assert.False(scene["MainMenu"].activeSelf);
        Assert.True(timebar.enabled);
    }

    [Fact]
    public void TheLevelExitMovesToTheNextLevelAndSavesIt()
    {
        fade.StartingLevel();
        Engine.Run(19);
        for (int n = 0; n < 200; n++)
        {
            Key(KeyCode.D);
        }
        scene["Player"].transform.position = new Vector3(30, 2, 0);
        scene["LevelExit"].SendMessage("OnTriggerEnter2D", scene["Player"].GetComponent<Collider2D>());
        Engine.Frame();
        Assert.False(scene["Player"].activeSelf);
        Engine.Run(18.5f);
        Assert.Equal(1, fade.levelno);
        Assert.False(scene["Level0"].activeSelf);
        Assert.True(scene["Level1"].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("l"));
        Assert.True(scene["Player"].activeSelf);
        Assert.Equal(pm.tempos, scene["Player"].transform.position);
        Assert.Equal(RigidbodyType2D.Dynamic, pm.rb.bodyType);
        Assert.True(timebar.enabled);
        Assert.Equal(scene["Level2"], fade.nextlevel);
        Key(KeyCode.D);
        Assert.Equal(1, pm.moverightno1);
    }

    [Fact]
    public void TheFinalLevelPlaysOutAndReturnsToTheMenu()
    {
        PlayerPrefs.SetInt("l", 8);
        fade.StartingLevel();
        Engine.Run(17.5f);
        scene["FinalTrigger"].SendMessage("OnTriggerEnter2D", scene["Player"].GetComponent<Collider2D>());
        Assert.Equal(9, PlayerPrefs.GetInt("l"));
        Engine.Run(6.5f);
        Assert.Equal(9, fade.levelno);
        Assert.True(scene["Level9"].activeSelf);
        Assert.True(scene["Level10"].activeSelf);
        Assert.False(scene["Level8"].activeSelf);
        Assert.False(scene["JumpButton"].activeSelf);
        Assert.False(scene["TimeBar"].activeSelf);
        var before = scene;
        Engine.Run(66);
        Assert.NotSame(before, scene);
        Assert.False(before["Level9"].activeSelf);
        Assert.True(scene["MainMenu"].activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("l"));
    }

    [Fact]
    public void RunningOutOfTimeShakesAndReloadsTheScene()
    {
        fade.StartingLevel();
        Engine.Run(18.5f);
        Key(KeyCode.T);
        float fill = timebar.fillAmount;
        Engine.Run(1);
        Assert.InRange(fill - timebar.fillAmount, 0.015f, 0.021f);
        Key(KeyCode.Y);
        fill = timebar.fillAmount;
        Engine.Run(1);
        Assert.InRange(fill - timebar.fillAmount, 0.055f, 0.065f);
        Engine.Run(16);
        Assert.Equal(0f, timebar.fillAmount);
        Assert.False(scene["LeftButton"].activeSelf);
        Assert.False(scene["RightButton"].activeSelf);
        Assert.False(scene["JumpButton"].activeSelf);
        Assert.True(scene["p1"].activeSelf);
        Assert.True(scene["MainCamera"].GetComponent<CameraScript>().shake);
        var before = scene;
        Engine.Run(9.1f);
        Assert.NotSame(before, scene);
        Assert.True(scene["MainMenu"].activeSelf);
        Assert.False(scene["TimeBar"].GetComponent<Image>().enabled);
    }

    [Fact]
    public void TheExitButtonQuitsTheGame()
    {
        bool quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        scene["LevelExit"].SendMessage("Exit", null);
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void KeysAndTouchControlsMoveFaceAndJumpOnlyWhenGrounded()
    {
        Input.Press(KeyCode.D);
        Engine.Run(0.1f);
        Assert.Equal(6f, pm.rb.velocity.x, 3);
        Input.Release(KeyCode.D);
        Input.Press(KeyCode.A);
        Engine.Run(0.1f);
        Assert.Equal(-6f, pm.rb.velocity.x, 3);
        Assert.Equal(-1f, scene["PlayerSprite"].transform.localScale.x);
        Input.Release(KeyCode.A);
        Key(KeyCode.W);
        Engine.Run(0.05f);
        Assert.Equal(20f, pm.rb.velocity.y);

        scene["Player"].SendMessage("RightpointerDown", null);
        Engine.Run(0.1f);
        Assert.Equal(6f, pm.rb.velocity.x, 3);
        Assert.Equal(1f, scene["PlayerSprite"].transform.localScale.x);
        scene["Player"].SendMessage("RightpointerUp", null);
        pm.rb.velocity = Vector2.zero;
        scene["GroundCheck"].transform.position = new Vector3(0, 50, 0);
        Engine.Run(0.05f);
        scene["Player"].SendMessage("JumppointerDown", null);
        Key(KeyCode.W);
        Engine.Run(0.05f);
        Assert.Equal(0f, pm.rb.velocity.y);
        Assert.Equal(1, pm.jumpno1);
        Assert.True(scene["JumpCheck"].activeSelf);
    }

    [Fact]
    public void TheShadowReplaysTheRecordedPressesAtTheSameTimes()
    {
        Engine.Run(0.5f);
        Input.Press(KeyCode.D);
        Engine.Frame();
        Engine.Run(0.3f);
        Input.Release(KeyCode.D);
        Engine.Frame();
        float down = pm.TimeArraymoverightdown[0], up = pm.TimeArraymoverightup[0];
        Assert.InRange(up - down, 0.28f, 0.34f);
        Key(KeyCode.R);
        var shadow = scene["Shadow player"];
        Assert.True(shadow.activeSelf);
        Assert.Equal(pm.tempos, shadow.transform.position);
        var pressed = new List<float>();
        for (int frame = 0; frame < 90; frame++)
        {
            bool before = pm.right2;
            Engine.Frame();
            if (pm.right2 != before)
            {
                pressed.Add(Mathf.Round(pm.timer * 100f) / 100f);
            }
        }
        Assert.Equal(new[] { down, up }, pressed);
        Assert.Equal(6f, shadow.GetComponent<Rigidbody2D>().velocity.x, 3);
    }

    [Fact]
    public void LevelSelectKeysSetOrDeleteTheSavedLevel()
    {
        Key(KeyCode.Alpha3);
        Assert.Equal(3, PlayerPrefs.GetInt("l"));
        Key(KeyCode.G);
        Assert.Equal(10, PlayerPrefs.GetInt("l"));
        Key(KeyCode.L);
        Assert.Equal(0, PlayerPrefs.GetInt("l"));
    }
}
