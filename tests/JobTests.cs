/*
 * Drives whole scenes through Play's text commands and checks what the game shows, the "play"
 * sound lines it prints and its component fields after each step. Each test begins at the menu
 * through Play.NewGame, which by default also plays through the intro. Objects are reached by name
 * through Play.Obj, and time passes only through wait commands, so the seconds written in each
 * test are the game's timings.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, played as a player plays it.</summary>
public class JobTests
{
    [Fact]
    public void NewGameFadesOutAndLoadsGame()
    {
        Play.NewGame(false);
        // NewGame already ran; start again to watch the fade itself.
        Host.Start();
        Play.Run("click NewGame", "wait 0.5");
        // Half a second into the fade, both the Fading value and the Image's own alpha must sit
        // near 0.5, so the fade is expected to drive the overlay's colour as well as its field.
        // With the scene change after another half second, this pins the fade to about one second.
        Assert.InRange(Play.Get<Fading>("SceneLoader").alpha, 0.4f, 0.6f);
        Assert.InRange(Play.Get<Image>("SceneLoader").color.a, 0.4f, 0.6f);
        string output = Play.Run("wait 0.5");
        Assert.Contains("scene Game", output);
        // The loader object is expected not to survive into the new scene.
        Assert.Null(Play.Obj("SceneLoader"));
    }

    [Fact]
    public void IntroRingsTypesTheCallAndGivesControlBackOnE()
    {
        // NewGame(false) stops after the menu click and 1.2 seconds, so the ring and the frozen
        // player are seen while the intro is still running.
        string output = Play.NewGame(false);
        Assert.Contains("play phoneRing", output);
        Assert.NotNull(GameManager.timeManager);
        Assert.False(Play.Obj("HelpDot").activeSelf);
        Assert.False(Play.CanMove);
        // Thirty seconds gives the typed call time to appear; only its opening words are checked.
        Play.Run("wait 30");
        Assert.StartsWith("“Hr Løvenskjold har betalt os", Play.Text("Text"));
        // The Victoria zone stays off during the intro and is switched on only once E has closed
        // the intro and 1.5 seconds have passed.
        Assert.False(GameManager.zoneManager.GetZone(ZoneManager.Zone.Victoria));
        Play.Run("press e", "wait 1.5");
        Assert.Null(GameObject.Find("Intro"));
        Assert.True(Play.CanMove);
        Assert.True(GameManager.zoneManager.GetZone(ZoneManager.Zone.Victoria));
    }

    [Fact]
    public void PromptShowsOnAnInteractableAndECallsIt()
    {
        Play.NewGame();
        // The coffee machine brings up no prompt, so it is not interactable. The prompt is a
        // spawned copy and is found by its (Clone) name.
        Play.Run("look obj_ap2_kaffemaskine");
        Assert.False(GameObject.Find("CanvasForPressEToInteract(Clone)") != null);
        Play.Run("look obj_ap1_globus");
        Assert.NotNull(GameObject.Find("CanvasForPressEToInteract(Clone)"));
        Play.Run("press e");
        // Pressing E on the globe is expected to add a RotationScript to it.
        Assert.NotNull(Play.Get<RotationScript>("obj_ap1_globus"));
    }

    [Fact]
    public void DoorsOpenCloseAndSoundLocked()
    {
        Play.NewGame();
        string output = Play.Run("look obj_ap1_altandør", "press e");
        Assert.True(GameManager.altanDoorVictoria.GetOpen());
        output += Play.Run("press e");
        Assert.False(GameManager.altanDoorVictoria.GetOpen());
        // Keeping only the output lines that start with play checks that each press made exactly
        // one door sound and that the sounds came in open-then-close order.
        Assert.Equal(new[] { "play DoorOpen", "play DoorClose" }, output.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("play")));
        // The bathroom door only sounds locked and stays shut.
        Assert.Contains("play DoorLocked", Play.Run("look obj_ap1_bathroomDoor", "press e"));
        Assert.False(Play.Get<DoorInteraction>("obj_ap1_bathroomDoor").GetOpen());
        // The fridge and the medicine cupboard use their own opening and closing sounds instead of
        // the door ones.
        Assert.Contains("play FridgeDoorOpening", Play.Run("look obj_ap1_køleskabLåge", "press e"));
        Assert.Contains("play FridgeDoorClosing", Play.Run("press e"));
        Assert.Contains("play CupboardOpening", Play.Run("look obj_ap3_medicinskabLaage", "press e"));
        Assert.Contains("play CupboardClosing", Play.Run("press e"));
    }

    [Fact]
    public void JohannaLetsThePlayerInTalksInsideAndLocksUpAfter()
    {
        Play.NewGame();
        // The knock sounds at once; ten seconds later the door is expected to be open, with
        // Johanna's greeting shown.
        Assert.Contains("play DoorKnock", Play.Run("look obj_ap4_frontdoorAp2", "press e", "wait 0.5"));
        Play.Run("wait 10");
        DoorInteraction door = Play.Get<DoorInteraction>("obj_ap4_frontdoorAp2");
        Assert.True(door.GetOpen());
        Assert.Equal("Hej, er i her nu igen?", Play.Text("MessageText"));
        // Threatening her with the station lets the player in (ENTRE).
        Play.Run("click Response3", "click Response2", "click Response1");
        // After the third answer the dialogue window closes, while the door stays open for the
        // player.
        Assert.False(Play.Obj("DialogueGUI").activeSelf);
        Assert.True(door.GetOpen());
        // Eleven seconds lets her go inside; walking to the TV and pressing E on her opens the
        // indoor dialogue.
        Play.Run("wait 11", "go obj_ap2_tv", "look Johanna", "press e");
        Assert.StartsWith("Det tog lidt længere tid", Play.Text("MessageText"));
        Play.Run("click Response1", "wait 1.5", "look Johanna", "press e");
        // A second talk gives her closing line instead of the opening one.
        Assert.Equal("Jeg har fortalt dig alt hvad jeg ved.", Play.Text("MessageText"));
        Play.Run("click Response1", "wait 1.5", "go obj_ap1_globus", "wait 0.1");
        // Walking away to the globe is expected to shut the door and lock it, so pressing E on it
        // again gives only the locked sound.
        Assert.False(door.GetOpen());
        Assert.Contains("play DoorLocked", Play.Run("look obj_ap4_frontdoorAp2", "press e"));
    }

    [Fact]
    public void TamaraComesHomeAtHalfTimeAndTalksWhenKnocked()
    {
        Play.NewGame();
        // Her balcony door is opened first so that it can be seen shut again when she comes home.
        Play.Run("look obj_ap3_altandør", "press e");
        // 445 plus the five-second wait reaches 450, half of the 900-second game, and the SMS
        // arrives then.
        Play.SetClock(445);
        string output = Play.Run("wait 5");
        Assert.Contains("play SMS", output);
        Assert.True(Play.Obj("SMSPanel").activeSelf);
        Assert.False(GameManager.altanDoorTamara.GetOpen());
        DoorInteraction front = Play.Get<DoorInteraction>("obj_ap4_frontdoorAp3");
        // Thirteen seconds later her front door is open; two seconds after that it is shut and her
        // lamp is on.
        Play.Run("wait 13");
        Assert.True(front.GetOpen());
        Play.Run("wait 2");
        Assert.False(front.GetOpen());
        Assert.True(Play.Get<Light>("obj_ap3_lightSwitchLamp").enabled);
        // Knocking two seconds later and waiting ten gives her greeting, with her name in the
        // title.
        Play.Run("wait 2", "look obj_ap4_frontdoorAp3", "press e", "wait 10");
        Assert.Equal("Hej. Hvad vil du?", Play.Text("MessageText"));
        Assert.Equal("Tamara", Play.Text("Title"));
    }

    [Fact]
    public void DialogueShowsAnswersFollowsTargetsAndMovesTheSecondCamera()
    {
        Play.NewGame();
        Play.Run("look obj_ap4_frontdoorAp2", "press e", "wait 1.5");
        Vector3 door = Play.Obj("obj_ap4_frontdoorAp2").transform.position;
        // newCamera is read by reflection through Play.Field and holds the camera that the
        // dialogue adds.
        Camera second = Play.Field<Camera>(PlayerController.secondCameraController, "newCamera");
        Assert.NotNull(second);
        // The camera is expected one unit to the left, half a unit up and 0.88 back from the door,
        // to within a hundredth.
        Assert.True((second.transform.position - new Vector3(door.x - 1, door.y + 0.5f, door.z - 0.88f)).magnitude < 0.01f);
        Play.Run("wait 9");
        // Nine more seconds let the greeting finish and all three answers appear; the reply to the
        // second answer offers only two.
        Assert.True(Play.Obj("Response3").activeSelf);
        Play.Run("click Response2");
        Assert.StartsWith("Hmm, nej det kan godt ske", Play.Text("MessageText"));
        Assert.False(Play.Obj("Response3").activeSelf);
        // Asking to search her flat sends the player away (END).
        Play.Run("click Response1", "click Response1");
        Assert.Equal("Nej, du skal blive udenfor!", Play.Text("MessageText"));
        Play.Run("click Response1");
        // The second camera still exists right after the last answer and is expected to be gone
        // 1.1 seconds later. By then the controller no longer reports a second camera and the
        // player is free.
        Assert.True(second);
        Play.Run("wait 1.1");
        Assert.False(second);
        Assert.False(PlayerController.secondCameraController.AlreadySecondCamera());
        Assert.True(Play.CanMove);
    }

    [Fact]
    public void ClockShowsMinutesAndTheGameEndsAtTheLastSecond()
    {
        Play.NewGame();
        // The clock starts at 19:13 and shows whole minutes.
        Assert.Equal("19:13", Play.Text("TimeText"));
        // 895 plus five seconds reaches 900, the end of the game. 900 seconds is 15 minutes, so
        // 19:13 becomes 19:28.
        Play.SetClock(895);
        Assert.False(Play.Obj("EndPanel").activeSelf);
        Play.Run("wait 5");
        Assert.Equal("19:28", Play.Text("EndTime"));
        Assert.True(Play.Obj("EndingCollider").activeSelf);
        // After the end, the exit stays available for 30 seconds before the fade screen appears
        // and the player stops; the ending text follows three seconds later.
        Play.Run("wait 30");
        Assert.True(Play.Obj("EndingFadeScreen").activeSelf);
        Assert.False(Play.CanMove);
        Play.Run("wait 3");
        Assert.True(Play.Get<Text>("EndingText").enabled);
    }

    [Fact]
    public void PhoneSlidesWithTAndVictoriasPinOpensHerMessages()
    {
        Play.NewGame();
        // The first T and one second slide the phone away, turning its light off and hiding the T
        // hint, so the phone starts shown after the intro. A second T brings it back with its
        // light near 2.
        Play.Run("press t", "wait 1");
        Assert.False(GameManager.playerMobile.GetVisibility());
        Assert.Equal(0, Play.Get<Light>("MobileLight").intensity);
        Assert.False(Play.Obj("TrykT").activeSelf);
        Play.Run("press t", "wait 1");
        Assert.True(GameManager.playerMobile.GetVisibility());
        Assert.InRange(Play.Get<Light>("MobileLight").intensity, 2, 2.1f);
        // Entering the right four-digit PIN on Victoria's phone is expected to open her SMS screen
        // within 0.1 seconds; the screen is found by its path under the spawned copy.
        Play.Run("look obj_ap1_victoriaMobil", "press e", "press alpha0", "press alpha6", "press alpha0", "press alpha6", "wait 0.1");
        Assert.True(GameObject.Find("obj_ap1_victoriaMobil(Clone)/MobileScreen/Picture_SMSScreen") != null);
    }

    [Fact]
    public void LightSwitchesToggleLightsAndGlow()
    {
        Play.NewGame();
        Light lamp = Play.Get<Light>("obj_ap1_lightSwitchLamp");
        // The shade's first material carries the glow; its emission red goes from 0 to 1 together
        // with the lamp.
        Material glow = Play.Get<Renderer>("obj_ap1_lightSwitchShade").materials[0];
        Assert.False(lamp.enabled);
        Assert.Equal(0, glow.GetColor("_EmissionColor").r);
        Assert.Contains("play LightSwitch", Play.Run("look obj_ap1_lightSwitch", "press e"));
        Assert.True(lamp.enabled);
        Assert.Equal(1, glow.GetColor("_EmissionColor").r);
        Play.Run("press e");
        Assert.False(lamp.enabled);
        // Switching this lamp off leaves the other flat's lamp, which is already on, untouched.
        Assert.True(Play.Get<Light>("obj_ap2_lightSwitchLamp").enabled);
    }

    [Fact]
    public void ItemsArePickedUpTurnedResetAndPutBack()
    {
        Play.NewGame();
        // Picking up the low-detail cup spawns a copy of the high-detail one on layer 8, hides the
        // original and freezes the player.
        string output = Play.Run("look obj_ap1_cuplow", "press e", "wait 0.1");
        Assert.Contains("play Glass", output);
        GameObject copy = GameObject.Find("obj_ap1_cuphigh(Clone)");
        Assert.Equal(8, copy.layer);
        Assert.False(Play.Obj("obj_ap1_cuplow").activeSelf);
        Assert.False(Play.CanMove);
        // The copy is turned through its parent, which serves as the pivot.
        Transform pivot = copy.transform.parent;
        Quaternion start = pivot.rotation;
        Vector3 up = Camera.main.transform.up;
        Play.Run("mouse 10 0");
        // A mouse move of 10 along x is expected to turn the pivot by -0.5 radians, about -28.6
        // degrees, around the camera's up axis. Only the forward direction is compared, to within
        // a thousandth.
        Vector3 expected = Quaternion.AngleAxis(-0.5f * 180f / (float)System.Math.PI, up) * start * Vector3.forward;
        Assert.True((expected - pivot.rotation * Vector3.forward).magnitude < 0.001f);
        // R after D is expected to return the pivot to its starting rotation.
        Play.Run("press d", "press r");
        Assert.True((start * Vector3.forward - pivot.rotation * Vector3.forward).magnitude < 0.001f);
        // Escape puts the item back: the original reappears, the copy is destroyed and the player
        // can move.
        Play.Run("press escape", "wait 0.1");
        Assert.True(Play.Obj("obj_ap1_cuplow").activeSelf);
        Assert.False(copy);
        Assert.True(Play.CanMove);
    }

    [Fact]
    public void BalconyPathCarriesThePlayerOverAndBack()
    {
        Play.NewGame();
        Transform player = Play.Obj("FPSController").transform;
        // Using the path plays its sound and freezes the player for the trip.
        Assert.Contains("play BalconyMovement", Play.Run("look path_JohannaTamara_Collider", "press e"));
        Assert.False(Play.CanMove);
        Play.Run("wait 8");
        // After eight seconds the player is within 0.11 of Point2 and counted as at Tamara's; the
        // same use then carries them back to Point0.
        Assert.True((player.position - Play.Obj("Point2").transform.position).magnitude < 0.11f);
        Assert.True(Play.Get<BalconyInteraction>("path_JohannaTamara_Collider").GetAtTamara());
        Assert.True(Play.CanMove);
        Play.Run("look path_JohannaTamara_Collider", "press e", "wait 8");
        Assert.True((player.position - Play.Obj("Point0").transform.position).magnitude < 0.11f);
    }

    [Fact]
    public void ComputerTakesTheTypedPasswordAndLetsThePlayerLeave()
    {
        Play.NewGame();
        // Lowercase key presses appear as capitals in the login field.
        Play.Run("look obj_ap1_computer", "press e", "press m", "press i", "press s");
        Assert.Equal("MIS", Play.Get<InputField>("obj_ap1_loginInputField").text);
        Assert.Contains("play ComputerError", Play.Run("press return"));
        // Three backspaces clear the wrong entry; the right password and return then show the
        // desktop image and hide the login screen.
        Play.Run("press backspace", "press backspace", "press backspace", "press m", "press i", "press t", "press s", "press y", "press return");
        Assert.True(Play.Obj("obj_ap1_ComputerbaggrundImage").activeSelf);
        Assert.False(Play.Obj("obj_ap1_loginScreen").activeSelf);
        // Escape and 1.1 seconds give movement back. The light switch then answers E, so E no
        // longer goes to the computer.
        Play.Run("press escape", "wait 1.1");
        Assert.True(Play.CanMove);
        Assert.Contains("play LightSwitch", Play.Run("look obj_ap1_lightSwitch", "press e"));
    }

    [Fact]
    public void AnsweringMachineTypesItsMessageAndGoesAfterTenSeconds()
    {
        Play.NewGame();
        // Three seconds after the press, the message canvas is up with its text typed to the end.
        Play.Run("look obj_ap3_telefonsvarer", "press e", "wait 3");
        GameObject canvas = Play.Obj("TelefonSvareCanvas");
        Assert.True(canvas.activeSelf);
        Assert.EndsWith("han har været sammen med en anden”", canvas.GetComponentInChildren<Text>().text);
        Camera overlay = Play.Get<TelefonSvare>("TelefonSvareCanvas").secondCamera;
        // 768 is 256 plus 512, so the overlay camera draws only layers 8 and 9.
        Assert.Equal(768, overlay.cullingMask);
        // 7.1 more seconds make just over ten in all; after that the canvas is hidden and the
        // overlay camera destroyed.
        Play.Run("wait 7.1");
        Assert.False(canvas.activeSelf);
        Assert.False(overlay);
    }

    [Fact]
    public void SwitchesStartAndStopTheirSounds()
    {
        Play.NewGame();
        Play.Run("look obj_ap2_radio");
        Assert.NotNull(GameObject.Find("CanvasForPressEToInteract(Clone)"));
        // The first E turns the radio off, so its first AudioSource drops to 0. A second E turns
        // it back on, and from beside the TV its volume reads 0.2.
        Assert.Contains("play Button", Play.Run("press e"));
        Assert.Equal(0, Play.Obj("obj_ap2_radio").GetComponents<AudioSource>()[0].volume);
        Play.Run("press e", "go obj_ap2_tv");
        Assert.Equal(0.2f, Play.Obj("obj_ap2_radio").GetComponents<AudioSource>()[0].volume);
        string output = Play.Run("look obj_ap2_tv", "press e");
        Assert.Contains("play TVOn", output);
        // The TV screen is the second material; its colour turns white when the TV is on and has
        // red 0 when it is off.
        Material screen = Play.Get<Renderer>("obj_ap2_tv").materials[1];
        Assert.Equal(Color.white.r, screen.color.r);
        Assert.Contains("play TVOff", Play.Run("press e"));
        Assert.Equal(0, screen.color.r);
        // The speaker, the toilet and the tap each play their own sound, and the tap also starts
        // its particle system.
        Assert.Contains("play Music", Play.Run("look obj_ap1_højttaler", "press e"));
        Assert.Contains("play ToiletFlush", Play.Run("look obj_ap2_toilet", "press e"));
        Assert.Contains("play WaterFlow", Play.Run("look obj_ap3_vandhane", "press e"));
        Assert.True(Play.Get<ParticleSystem>("obj_ap3_vandhane").isPlaying);
    }

    [Fact]
    public void SoundsFollowThePlayersZone()
    {
        Play.NewGame();
        AudioSource waves = Play.Get<AudioSource>("OutsideSounds");
        AudioSource fridge = Play.Obj("obj_ap1_køleskab").GetComponents<AudioSource>()[0];
        Assert.Equal(0.5f, fridge.volume);
        // Opening the balcony door and waiting 1.5 seconds brings the outside waves to full
        // volume.
        Play.Run("look obj_ap1_altandør", "press e", "wait 1.5");
        Assert.Equal(1, waves.volume);
        // At Tamara's the waves and the fridge fall silent and the radio drops to 0.05, below the
        // 0.2 heard beside it in the switch test.
        Play.Run("go Tamara", "wait 1.5");
        Assert.Equal(0, waves.volume);
        Assert.Equal(0, fridge.volume);
        Assert.Equal(0.05f, Play.Obj("obj_ap2_radio").GetComponents<AudioSource>()[0].volume);
    }

    [Fact]
    public void GlobeSpinsSlowsAndStops()
    {
        Play.NewGame();
        // Five presses leave four RotationScripts on the globe, so the count is expected to stay
        // below the number of presses.
        Play.Run("look obj_ap1_globus", "press e", "press e", "press e", "press e", "press e");
        GameObject globe = Play.Obj("obj_ap1_globus");
        Assert.Equal(4, globe.GetComponents<RotationScript>().Length);
        Quaternion before = globe.transform.rotation;
        Play.Run("wait 1");
        // One second in, the globe has turned; by six seconds every RotationScript has been
        // removed as the spin ran out.
        Assert.NotEqual(before.eulerAngles, globe.transform.rotation.eulerAngles);
        Play.Run("wait 5");
        Assert.Empty(globe.GetComponents<RotationScript>());
    }

    [Fact]
    public void AdminKeysSetTheClockAndToggleTheHelpDot()
    {
        Play.NewGame();
        Play.Run("press l i m");
        Assert.True(Play.Obj("CurrentTimeInputField").activeSelf);
        Assert.True(GameManager.timeManager.GetCurrentTimePause());
        Assert.False(Play.CanMove);
        // The paused clock holds the typed 100 through the two-second wait, and the same keys then
        // close the field and free the player.
        Play.Run("type CurrentTimeInputField 100", "wait 2", "press l i m");
        Assert.Equal(100, GameManager.timeManager.GetCurrentTime());
        Assert.False(Play.Obj("CurrentTimeInputField").activeSelf);
        Assert.True(Play.CanMove);
        // F1 shows the help dot, which the intro test shows hidden at the start.
        Play.Run("press f1");
        Assert.True(Play.Obj("HelpDot").activeSelf);
    }
}
