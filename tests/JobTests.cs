using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

// The stand-in's scene and input are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, each in a scene of its own, built with the start's own methods.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts in a new empty scene named
    /// "test", with nothing left over from the one before.
    /// </summary>
    public JobTests() => SceneManager.LoadScene("test");

    /// <summary>
    /// SendMessage returns early for an object outside the active scene, so the trigger must belong
    /// to the scene that is loaded when this is called.
    /// </summary>
    static void Enter(Component trigger, string tag) => trigger.gameObject.SendMessage("OnTriggerEnter2D", Part<Collider2D>(tag));

    [Fact]
    public void MoveFacesByTheInputsSignAndKeepsFacingWithout()
    {
        var player = Player();
        Input.Press("Horizontal", -1);
        Frame();
        // The float position is compared to four decimal places, which absorbs float rounding.
        Assert.Equal(-0.18, player.transform.position.x, 4);
        Assert.True(player.transform.localScale.x < 0);
        // Nothing is pressed again before this frame, and the player must still face left.
        Frame();
        Assert.True(player.transform.localScale.x < 0);
        Input.Press("Horizontal", 1);
        Frame();
        Assert.True(player.transform.localScale.x > 0);
    }

    [Fact]
    public void JumpLiftsAndFlapsUntilGroundTouched()
    {
        var player = Player();
        Input.Press("Jump");
        Frame();
        // One Jump frame sets the upward velocity to exactly 6 and plays the player's own flap
        // clip.
        Assert.Equal(6f, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("flap", player.GetComponent<AudioSource>().clip.name);
        // A wall hit must leave the jump flag set; only a Ground-tagged hit clears it.
        player.gameObject.SendMessage("OnCollisionEnter2D", Hit(Part<Collider2D>("Wall")));
        Assert.True(player.animator.GetBool("isJumping"));
        player.gameObject.SendMessage("OnCollisionEnter2D", Hit(Part<Collider2D>("Ground")));
        Assert.False(player.animator.GetBool("isJumping"));
    }

    [Fact]
    public void DashHoldsFromShiftDownToShiftUp()
    {
        var player = Player();
        Input.Press(KeyCode.LeftShift);
        Frame(fixedStep: false);
        // The dash state is read a frame after the shift frame; the release goes into Input's up
        // set, which GetKeyUp reads.
        Frame();
        Assert.True(player.animator.GetBool("isDashing"));
        Input.Release(KeyCode.LeftShift);
        Frame(fixedStep: false);
        Frame();
        Assert.False(player.animator.GetBool("isDashing"));
    }

    [Fact]
    public void StartBlockLoadsLevel1ForThePlayerOnly()
    {
        var block = Make<StartGame>();
        block.gameObject.SendMessage("OnCollisionEnter2D", Hit(Part<Collider2D>("Ground")));
        // LoadScene swaps in a new scene of the given name, so the name shows whether a load
        // happened.
        Assert.Equal("test", SceneManager.GetActiveScene().name);
        block.gameObject.SendMessage("OnCollisionEnter2D", Hit(Part<Collider2D>("Player")));
        Assert.Equal("level1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ChangeSceneLoadsTheNamedScene()
    {
        Make<sceneController>().ChangeScene("level2");
        Assert.Equal("level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BossSpawnsOnceAtTheSpawner()
    {
        // Made while "test" is active, the boss stays outside the "boss" scene, like a prefab, so
        // only spawned copies appear among that scene's root objects.
        var spiderBoss = Part<spiderWalk>().gameObject;
        SceneManager.LoadScene("boss");
        var trigger = BossTrigger(spiderBoss, new Vector3(4, 2, 0));
        Enter(trigger, "Ground");
        Enter(trigger, "Player");
        var objects = SceneManager.GetActiveScene().GetRootGameObjects();
        Assert.DoesNotContain(trigger.gameObject, objects);
        // Single proves that the Ground entry spawned nothing and the Player entry spawned exactly
        // one boss, at the given place, while the trigger removed itself.
        var boss = Assert.Single(objects, o => o.GetComponent<spiderWalk>() != null);
        Assert.Equal(4f, boss.transform.position.x);
        Assert.Equal(2f, boss.transform.position.y);
    }

    [Fact]
    public void SunGoesOnAnyCollision()
    {
        Make<sunMovement>().gameObject.SendMessage("OnCollisionEnter2D", Hit(Part<Collider2D>("Ground")));
        // Destroy takes the object out of the scene, so the search comes back null.
        Assert.Null(Object.FindObjectOfType<sunMovement>());
    }

    [Fact]
    public void BatSignShowsWhileThePlayerIsInside()
    {
        var image = Part<Image>();
        var sign = Sign(image);
        Assert.False(image.enabled);
        Enter(sign, "Ground");
        // An entry by anything but the player must neither show the image nor play the sound.
        Assert.False(image.enabled || sign.GetComponent<AudioSource>().isPlaying);
        Enter(sign, "Player");
        Assert.True(image.enabled && sign.GetComponent<AudioSource>().isPlaying);
        sign.gameObject.SendMessage("OnTriggerExit2D", Part<Collider2D>("Player"));
        Assert.False(image.enabled);
    }

    [Fact]
    public void TriggerSoundsPlayOnAPlayerEntry()
    {
        var audio = Audio();
        var voice = Make<playVoice>();
        Enter(voice, "Ground");
        Assert.False(Playing(audio, "backOff"));
        Enter(voice, "Player");
        Enter(Make<windGustSound>(), "Player");
        Assert.True(Playing(audio, "backOff") && Playing(audio, "windGust"));
    }

    [Fact]
    public void CaveThemeGivesWayToHorrorAmbience()
    {
        var audio = Audio();
        // The cave theme must already be playing before stopCaveMusic exists; making that object
        // alone swaps it for the horror ambience.
        Assert.True(Playing(audio, "caveTheme"));
        Make<stopCaveMusic>();
        Assert.False(Playing(audio, "caveTheme"));
        Assert.True(Playing(audio, "horrorAmbience"));
    }

    [Fact]
    public void WooshPlaysOnFire1()
    {
        var woosh = Make<wooshSound>(w => Set(w, "wooshSoundClip", Clip("woosh")));
        Frame();
        // Without Fire1 the source stays silent.
        Assert.False(woosh.GetComponent<AudioSource>().isPlaying);
        Input.Press("Fire1");
        Frame();
        Assert.True(woosh.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("woosh", woosh.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void CounterCountsJumpsAndTheBubbleResetsIt()
    {
        var counter = Counter();
        var bubble = Bubble(counter);
        Input.Press("Jump");
        Frame();
        // This frame presses nothing, so only two of the three frames count: 0, 1, 2, shown as
        // "2".
        Frame();
        Input.Press("Jump");
        Frame();
        Assert.Equal((2, "2"), (counter.jumps, counter.jumpText.text));
        Enter(bubble, "Ground");
        Assert.Equal(2, counter.jumps);
        Enter(bubble, "Player");
        Assert.Equal((0, "0"), (counter.jumps, counter.jumpText.text));
        Assert.Equal("bubble", bubble.GetComponent<AudioSource>().clip.name);
        Assert.True(bubble.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void DropdownShowsBothValuesOrAnErrorWithoutSelection()
    {
        var text = Part<TextMeshProUGUI>();
        var without = Part<TMP_Dropdown>();
        var with = Part<TMP_Dropdown>();
        var sample = Dropdowns(text, without, with);
        without.value = 2;
        sample.OnButtonClick();
        // The dropdown without a placeholder reads 2 and the other reads its default 0, giving "2
        // - 0".
        Assert.Equal("Selected values:\n2 - 0", text.text);
        with.value = -1;
        // A value of -1 on the dropdown with a placeholder means no selection, so the error
        // replaces the values.
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
    }

    [Fact]
    public void PhoneValidatorFormatsDigitsAndRejectsOthers()
    {
        Assert.Equal("(555) 123-4567", Type("5551234567"));
        // An eleventh digit is rejected, so the text stays the same as for ten.
        Assert.Equal("(555) 123-4567", Type("55512345678"));
        string text = "(555";
        int pos = 4;
        Assert.Equal('1', new TMP_PhoneNumberValidator().Validate(ref text, ref pos, '1'));
        // The validator inserts ") " itself and moves the caret past it and the digit: from 4 to
        // 7.
        Assert.Equal(("(555) 1", 7), (text, pos));
        // A non-digit returns (char)0, the rejection, and leaves both text and caret unchanged.
        Assert.Equal('\0', new TMP_PhoneNumberValidator().Validate(ref text, ref pos, 'x'));
        Assert.Equal("(555) 1", text);
    }
}
