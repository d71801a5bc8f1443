using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Builds the game's one scene in code, wired as the inspector would; both scene indexes load it.
public static class Scene
{
    public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    public static GameObject New(string name, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(active);
        objects[name] = gameObject;
        return gameObject;
    }

    public static T Add<T>(string name, bool active = true) where T : Component, new()
    {
        return New(name, active).AddComponent<T>();
    }

    public static GameObject Solid(string name, string tag = "Untagged")
    {
        var gameObject = New(name);
        gameObject.tag = tag;
        gameObject.AddComponent<BoxCollider2D>();
        gameObject.AddComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
        return gameObject;
    }

    public static T Stick<T>(string name) where T : Joystick, new()
    {
        New(name).AddComponent<RectTransform>().anchoredPosition = new Vector2(200, 200);
        var background = Add<RectTransform>(name + "Background");
        background.sizeDelta = new Vector2(100, 100);
        var joystick = objects[name].AddComponent<T>();
        typeof(Joystick).GetField("background", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(joystick, background);
        return joystick;
    }

    static void Fill<T>(object script, Func<string, T> make)
    {
        foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(T)))
        {
            field.SetValue(script, make(field.Name));
        }
    }

    public static Dictionary<string, GameObject> Build()
    {
        objects = new Dictionary<string, GameObject>();
        var camera = Add<Camera>("MainCamera");
        var camerascript = camera.gameObject.AddComponent<CameraScript>();
        camerascript.camera = camera;
        camerascript.text = Add<Text>("ResolutionText");
        var image = Add<Image>("TimeBar");
        image.enabled = false;
        var levels = Enumerable.Range(0, 12).Select(i => New("Level" + i, i == 0)).ToArray();
        var ground = Solid("Ground", "ground");
        ground.layer = 8;
        ground.GetComponent<BoxCollider2D>().size = new Vector2(100, 2);

        var pm = Solid("Player", "Player").AddComponent<PlayerMovement>();
        pm.rb = pm.gameObject.AddComponent<Rigidbody2D>();
        pm.speed = 300;
        pm.jumpspeed = 20;
        pm.radius = pm.radius2 = 0.5f;
        pm.gravityscale = 0.1f;
        pm.tempos = pm.transform.position = new Vector3(0, 2, 0);
        pm.whatisground = pm.whatisground2 = new LayerMask { value = 1 << 8 };
        pm.playeranimation = Add<Animator>("PlayerSprite");
        pm.groundcheck = New("GroundCheck").transform;
        pm.groundcheck.position = new Vector3(0, 1, 0);
        pm.animatorcheck = Solid("JumpCheck").AddComponent<AnimationToggle>().gameObject;
        pm.animatorcheck.GetComponent<AnimationToggle>().playerjumpanim = pm.playeranimation;
        pm.shadowplayer = Solid("Shadow player", "Player").AddComponent<Rigidbody2D>();
        pm.shadowplayer.gameObject.SetActive(false);
        pm.shadowplayeranimator = Add<Animator>("ShadowSprite");
        pm.shadowplayerspritetransform = pm.shadowplayeranimator.transform;
        pm.groundcheck2 = New("ShadowGroundCheck").transform;
        pm.groundcheck2.position = pm.groundcheck.position;
        pm.shadowanimatorcheck = Solid("ShadowJumpCheck").AddComponent<AnimationToggle>().gameObject;
        pm.shadowanimatorcheck.GetComponent<AnimationToggle>().playerjumpanim = pm.shadowplayeranimator;
        pm.effect = New("Effect");
        Fill(pm, name => new float[200]);

        var f = Solid("LevelExit").AddComponent<Fade>();
        f.pm = pm;
        f.player = pm.gameObject;
        f.fadeanim = Add<Animator>("FadePanel");
        f.loadscreen = New("LoadScreen");
        f.loadanim = f.loadscreen.AddComponent<Animator>();
        f.buttons = New("Buttons");
        f.MainMenu = New("MainMenu");
        f.canvas = New("Canvas");
        f.jumpbutton = New("JumpButton");
        f.Levels = levels;
        f.prevlevel = levels[0];
        f.nextlevel = levels[1];
        f.finallevel = levels[10];
        f.levelprogress = f.image = image;
        f.hinttext = Add<TextMeshProUGUI>("HintText");
        f.text1 = Add<TextMeshProUGUI>("Text1", false);
        f.hinttexts = Enumerable.Range(1, 11).Select(i => "Hint " + i).ToArray();
        f.buttongameobject1 = New("PlayButton");
        f.buttongameobject2 = New("ExitButton");
        Fill(f, name => Add<AudioSource>(name));
        var final = Solid("FinalTrigger").AddComponent<FinalScene>();
        final.f = f;
        final.level9 = levels[8];
        f.finalleveltrigger = final.gameObject;

        var lm = Add<LevelManager>("LevelManager");
        lm.image = image;
        lm.f = f;
        lm.fadeanim = f.fadeanim;
        lm.camerascript = camerascript;
        lm.p1 = New("p1", false);
        lm.p2 = New("p2", false);
        lm.p3 = New("p3", false);
        lm.leftbutton = New("LeftButton");
        lm.rightbutton = New("RightButton");
        lm.jumpbutton = f.jumpbutton;

        Solid("ButtonLv3").AddComponent<ButtonLv3>().anim = objects["ButtonLv3"].AddComponent<Animator>();
        Solid("ButtonLv9").AddComponent<ButtonLv9>().anim = objects["ButtonLv9"].AddComponent<Animator>();
        Solid("ButtonQuickResponse").AddComponent<ButtonQuickResponse>().anim = objects["ButtonQuickResponse"].AddComponent<Animator>();
        Solid("BottonLv9").AddComponent<BottonLv9>().rb = Add<Rigidbody2D>("DropPlatform");
        objects["DropPlatform"].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        Solid("FallingPlatform").AddComponent<ChangeToDynamic>().gameObject.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        Solid("AudioTrigger").AddComponent<AudioTrigger>().audio = objects["AudioTrigger"].AddComponent<AudioSource>();
        var toggle = Add<Toggle>("Toggle");
        toggle.ch = New("ch", false);
        toggle.chr = New("chr");

        Stick<FixedJoystick>("FixedJoystick");
        Stick<FloatingJoystick>("FloatingJoystick");
        Stick<DynamicJoystick>("DynamicJoystick");
        var example = Add<JoystickPlayerExample>("JoystickPlayer");
        example.speed = 50;
        example.rb = example.gameObject.AddComponent<Rigidbody>();
        example.variableJoystick = Stick<VariableJoystick>("VariableJoystick");
        return objects;
    }
}
