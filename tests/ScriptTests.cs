/*
 * Drives each game script through xUnit facts in a freshly loaded scene. A fact builds only the
 * objects the script reads, wires its public fields by hand, then applies frames, timed runs, key
 * presses, pointer events or collision messages. It then asserts the animator flags, colours, body
 * types, active states and velocities the script leaves behind. Because xUnit makes a new instance
 * per fact, the constructor's scene reload runs before every fact.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each script with just the parts it uses, driven through the frame loop, the keys and SendMessage.
public class ScriptTests
{
    /// <summary>
    /// Opaque red, compared by value: released buttons are expected to turn exactly this colour.
    /// </summary>
    static readonly Color red = new Color(1, 0, 0, 1);

    /// <summary>
    /// Runs before each fact. The frame after the load runs before any fact adds its own objects.
    /// </summary>
    public ScriptTests()
    {
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>
    /// Returns the collider of a new solid with the given tag, which is what the scripts check.
    /// Untagged bodies serve as the negative case.
    /// </summary>
    static Collider2D Body(string name, string tag)
    {
        return Scene.Solid(name, tag).GetComponent<Collider2D>();
    }

    /// <summary>
    /// Fakes a contact by sending the named callback with a Collision2D whose collider is the other
    /// body. SendMessage runs the callback at once, inside the current frame, with no physics step.
    /// </summary>
    static void Touch(Component target, string message, Collider2D other)
    {
        target.gameObject.SendMessage(message, new Collision2D { collider = other });
    }

    [Fact]
    public void ButtonLv3PressesAfterASecondAndOnlyItsClaimerReleasesIt()
    {
        var button = Scene.Solid("ButtonLv3").AddComponent<ButtonLv3>();
        button.anim = button.gameObject.AddComponent<Animator>();
        var sprite = button.GetComponent<SpriteRenderer>();
        var player = Body("Player", "Player");
        var shadow = Body("Shadow player", "Player");
        Engine.Frame();
        Touch(button, "OnCollisionStay2D", player);
        Engine.Frame();
        // After one frame of contact the sprite is already white but the flag is still false. Only
        // the 1.1-second run below sets it.
        Assert.Equal(Color.white, sprite.color);
        Assert.False(button.anim.GetBool("pressed"));
        Engine.Run(1.1f);
        Assert.True(button.anim.GetBool("pressed"));
        Touch(button, "OnCollisionExit2D", player);
        Assert.False(button.anim.GetBool("pressed"));
        Assert.Equal(red, sprite.color);

        // Second round: the shadow touches first and claims the button. The player's exit then
        // leaves it pressed, and only the shadow's exit releases it.
        Touch(button, "OnCollisionStay2D", shadow);
        Touch(button, "OnCollisionStay2D", player);
        Engine.Run(1.1f);
        Touch(button, "OnCollisionExit2D", player);
        Assert.True(button.anim.GetBool("pressed"));
        Touch(button, "OnCollisionExit2D", shadow);
        Assert.False(button.anim.GetBool("pressed"));
    }

    [Fact]
    public void ButtonLv9IsTimedAndOnlyAPlayerTaggedExitReleasesIt()
    {
        var button = Scene.Solid("ButtonLv9").AddComponent<ButtonLv9>();
        button.anim = button.gameObject.AddComponent<Animator>();
        var player = Body("Player", "Player");
        Engine.Frame();
        Touch(button, "OnCollisionStay2D", player);
        // The contact lasts 0.5 + 0.6 = 1.1 seconds in all: still unpressed at 0.5, pressed after
        // the further 0.6.
        Engine.Run(0.5f);
        Assert.False(button.anim.GetBool("pressed"));
        Engine.Run(0.6f);
        Assert.True(button.anim.GetBool("pressed"));
        // An exit from an Untagged box is ignored. Only the Player-tagged exit releases the button
        // and turns it red.
        Touch(button, "OnCollisionExit2D", Body("Box", "Untagged"));
        Assert.True(button.anim.GetBool("pressed"));
        Touch(button, "OnCollisionExit2D", player);
        Assert.False(button.anim.GetBool("pressed"));
        Assert.Equal(red, button.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void ButtonQuickResponsePressesAtOnceAndRestoresItsColour()
    {
        var button = Scene.Solid("ButtonQuickResponse").AddComponent<ButtonQuickResponse>();
        button.anim = button.gameObject.AddComponent<Animator>();
        var player = Body("Player", "Player");
        Engine.Frame();
        // Enter rather than Stay: this button is pressed within the same message, with no frame or
        // timer in between.
        Touch(button, "OnCollisionEnter2D", player);
        Assert.True(button.anim.GetBool("pressed"));
        Assert.Equal(Color.white, button.GetComponent<SpriteRenderer>().color);
        Touch(button, "OnCollisionExit2D", player);
        Assert.False(button.anim.GetBool("pressed"));
        Assert.Equal(red, button.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void BottonLv9DropsItsBodyOnPlayerContact()
    {
        var button = Scene.Solid("BottonLv9").AddComponent<BottonLv9>();
        // The body to drop is a separate object's Rigidbody2D, reached through rb. It starts
        // Static so that the switch to Dynamic shows the contact took effect.
        button.rb = Scene.Add<Rigidbody2D>("DropPlatform");
        button.rb.bodyType = RigidbodyType2D.Static;
        Engine.Frame();
        Touch(button, "OnCollisionEnter2D", Body("Player", "Player"));
        Assert.Equal(RigidbodyType2D.Dynamic, button.rb.bodyType);
        Assert.Equal(Color.white, button.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void ChangeToDynamicFallsOnlyWhenThePlayerLeaves()
    {
        var platform = Scene.Solid("FallingPlatform").AddComponent<ChangeToDynamic>();
        var body = platform.gameObject.AddComponent<Rigidbody2D>();
        body.bodyType = RigidbodyType2D.Static;
        var player = Body("Player", "Player");
        Engine.Frame();
        // Enter and Stay alone must leave the body Static. Only the Exit message below turns it
        // Dynamic.
        Touch(platform, "OnCollisionEnter2D", player);
        Touch(platform, "OnCollisionStay2D", player);
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Touch(platform, "OnCollisionExit2D", player);
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
    }

    [Fact]
    public void AudioTriggerPlaysOnlyForThePlayer()
    {
        var trigger = Scene.Solid("AudioTrigger").AddComponent<AudioTrigger>();
        trigger.audio = trigger.gameObject.AddComponent<AudioSource>();
        // An untagged collider goes first, so the check shows the audio stays silent for anything
        // but the Player.
        Touch(trigger, "OnCollisionEnter2D", Body("Box", "Untagged"));
        Assert.False(trigger.audio.isPlaying);
        Touch(trigger, "OnCollisionEnter2D", Body("Player", "Player"));
        Assert.True(trigger.audio.isPlaying);
    }

    [Fact]
    public void AnimationToggleLandsOnGroundAndHidesItself()
    {
        var check = Scene.Solid("JumpCheck").AddComponent<AnimationToggle>();
        check.playerjumpanim = Scene.Add<Animator>("PlayerSprite");
        check.playerjumpanim.SetBool("jump", true);
        // Sent as a trigger callback, so the argument is the Collider2D itself rather than a
        // Collision2D. Note the lowercase ground tag.
        check.gameObject.SendMessage("OnTriggerEnter2D", Body("Ground", "ground"));
        Assert.False(check.playerjumpanim.GetBool("jump"));
        Assert.False(check.gameObject.activeSelf);
    }

    [Fact]
    public void ToggleSwapsItsObjectsOnX()
    {
        var toggle = Scene.Add<Toggle>("Toggle");
        // ch starts inactive and chr active, so each X press is expected to swap both.
        toggle.ch = Scene.New("ch", false);
        toggle.chr = Scene.New("chr");
        Input.Press(KeyCode.X);
        Engine.Frame();
        Assert.True(toggle.ch.activeSelf);
        Assert.False(toggle.chr.activeSelf);
        // X is released and a frame runs before the second press, so the key is not still held
        // when it is pressed again.
        Input.Release(KeyCode.X);
        Engine.Frame();
        Input.Press(KeyCode.X);
        Engine.Frame();
        Assert.False(toggle.ch.activeSelf);
        Assert.True(toggle.chr.activeSelf);
        Input.Release(KeyCode.X);
    }

    [Fact]
    public void CameraScriptSizesByResolutionAndShakes()
    {
        var camera = Scene.Add<Camera>("MainCamera");
        var script = camera.gameObject.AddComponent<CameraScript>();
        script.camera = camera;
        script.text = Scene.Add<Text>("ResolutionText");
        // Each tuple is width, height and the orthographic size expected for them. The text shows
        // width then size with no separator, so 1920 by 1080 gives 192049.
        foreach (var (width, height, size) in new[] { (1920, 1080, 49), (2400, 1200, 43), (1280, 606, 40), (1000, 1000, 48), (2340, 1000, 40) })
        {
            Screen.SetResolution(width, height);
            Engine.Frame();
            Engine.Frame();
            Assert.Equal(size, camera.orthographicSize);
            Assert.Equal(width + "" + size, script.text.text);
        }
        Assert.Equal(default, camera.transform.rotation);
        script.shake = true;
        Engine.Frame();
        Assert.NotEqual(default, camera.transform.rotation);
        // Restores 1920 by 1080, since the scene reload does not reset the resolution and the next
        // fact would inherit 2340 by 1000.
        Screen.SetResolution(1920, 1080);
    }

    /// <summary>
    /// A pointer event carrying only a screen position, which is all the joystick handlers are
    /// given here.
    /// </summary>
    static PointerEventData At(float x, float y)
    {
        return new PointerEventData { position = new Vector2(x, y) };
    }

    [Fact]
    public void FixedJoystickReadsTheFingerInRadiiWithinTheUnitCircle()
    {
        var stick = Scene.Stick<FixedJoystick>("FixedJoystick");
        Engine.Frame();
        stick.OnPointerDown(At(225, 200));
        Assert.Equal(0.5f, stick.Horizontal, 4);
        Assert.Equal(0f, stick.Vertical, 4);
        // 400,400 lies far past the rim, so only the length of the reading is checked, clamped to
        // 1.
        stick.OnDrag(At(400, 400));
        Assert.Equal(1f, new Vector2(stick.Horizontal, stick.Vertical).magnitude, 4);
        stick.OnPointerUp(At(400, 400));
        Assert.Equal(0f, stick.Horizontal);
    }

    [Fact]
    public void FloatingJoystickAppearsAtTheTouchAndHidesOnRelease()
    {
        var stick = Scene.Stick<FloatingJoystick>("FloatingJoystick");
        var background = Scene.objects["FloatingJoystickBackground"];
        Engine.Frame();
        Assert.False(background.activeSelf);
        stick.OnPointerDown(At(230, 180));
        Assert.True(background.activeSelf);
        // The anchored position equals the press point minus 200,200: 230 - 200 = 30 and 180 - 200
        // = -20.
        Assert.Equal(new Vector2(30, -20), background.GetComponent<RectTransform>().anchoredPosition);
        stick.OnPointerUp(At(230, 180));
        Assert.False(background.activeSelf);
    }

    [Fact]
    public void DynamicJoystickBackgroundFollowsPastItsThreshold()
    {
        var stick = Scene.Stick<DynamicJoystick>("DynamicJoystick");
        var background = Scene.objects["DynamicJoystickBackground"].GetComponent<RectTransform>();
        Engine.Frame();
        stick.OnPointerDown(At(200, 200));
        stick.OnDrag(At(275, 200));
        // A drag 75 units right of the press moves the background 25 units and holds Horizontal at
        // 1. Past the threshold the base follows the finger instead of the reading growing.
        Assert.Equal(new Vector2(25, 0), background.anchoredPosition);
        Assert.Equal(1f, stick.Horizontal, 4);
    }

    [Fact]
    public void JoystickPlayerExampleAcceleratesAlongTheHeldDirection()
    {
        var example = Scene.Add<JoystickPlayerExample>("JoystickPlayer");
        example.speed = 50;
        example.rb = example.gameObject.AddComponent<Rigidbody>();
        example.variableJoystick = Scene.Stick<VariableJoystick>("VariableJoystick");
        Engine.Frame();
        example.variableJoystick.OnPointerDown(At(300, 200));
        Engine.Run(0.1f);
        float x = example.rb.velocity.x;
        Engine.Run(0.1f);
        // x must rise between two 0.1-second runs while the stick is held right, and z must stay
        // zero while there is no vertical input.
        Assert.True(example.rb.velocity.x > x && x > 0);
        Assert.Equal(0f, example.rb.velocity.z);
        float held = example.rb.velocity.x;
        // Dragging straight up from 200,200 makes the input purely vertical. z must then grow
        // while x keeps exactly its held value.
        example.variableJoystick.OnDrag(At(200, 300));
        Engine.Run(0.1f);
        Assert.True(example.rb.velocity.z > 0);
        Assert.Equal(held, example.rb.velocity.x);
    }
}
