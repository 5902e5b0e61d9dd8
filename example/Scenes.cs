// The host's part: builds the game's two scenes as Unity would load them from its scene files,
// with the objects that the scripts find and the inspector fields that their code needs.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>A UI button: click calls what the scene wired to it.</summary>
public class ClickAction : Component
{
    /// <summary>
    /// Scenes.Button fills this with the code the button runs, and Host's click command calls it
    /// directly.
    /// </summary>
    public Action onClick;
}

public static class Scenes
{
    /// <summary>
    /// Both builders are stored under the names that LoadScene takes: "Menu" from Host.Start and
    /// "Game" from the menu's button. Nothing is built until a load.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Menu", Menu);
        Engine.RegisterScene("Game", Game);
    }

    /// <summary>
    /// The parent is set first and the local position after it, so x, y and z count from the
    /// parent: a zone at (0, 2, 5) under ZoneManager at the origin lands at world (0, 2, 5).
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// The box is centred on the object and sized in metres. With trigger set it reports the
    /// player's overlap rather than being solid.
    /// </summary>
    static GameObject Box(GameObject go, float sx, float sy, float sz, bool trigger = false)
    {
        Collider c = go.AddComponent<Collider>();
        c.size = new Vector3(sx, sy, sz);
        c.isTrigger = trigger;
        return go;
    }

    /// <summary>
    /// Each label is its own child object under the parent, holding a Text.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// The button's label is a child named after the button with "Text" appended, such as
    /// NewGameText, and it starts empty.
    /// </summary>
    static void Button(string name, GameObject parent, Action onClick)
    {
        GameObject button = Obj(name, parent);
        button.AddComponent<Image>();
        button.AddComponent<ClickAction>().onClick = onClick;
        Label(name + "Text", button);
    }

    /// <summary>
    /// The Awakes of these scripts run after this builder returns, because LoadScene holds them
    /// until the scene stands.
    /// </summary>
    static void Menu()
    {
        Console.WriteLine("scene Menu");
        GameObject loader = Obj("SceneLoader", null);
        // The image starts fully transparent, alpha 0, matching Fading's starting alpha of 0.
        loader.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        loader.AddComponent<Fading>();
        GameObject canvas = Obj("MenuCanvas", null);
        ButtonManager buttons = canvas.AddComponent<ButtonManager>();
        // The lambda captures this ButtonManager, so a click reaches that instance and passes it
        // the name of the scene to open.
        Button("NewGame", canvas, () => buttons.NewGameBtn("Game"));
    }

    /// <summary>
    /// Each zone is a trigger box 4 m tall resting on the floor, its centre at y 2. It holds an
    /// IndividualZoneScript and sits on layer 2, like the OutsideSounds box.
    /// </summary>
    static void Zone(string name, GameObject zones, float x, float z, float sx, float sz)
    {
        GameObject zone = Box(Obj(name, zones, x, 2, z), sx, 4, sz, true);
        zone.layer = 2;
        zone.AddComponent<IndividualZoneScript>();
    }

    static GameObject Door(string name, float x, float y, float z, float sx, float sy, float sz)
    {
        // A door is a solid, non-trigger box with a DoorInteraction.
        GameObject door = Box(Obj(name, null, x, y, z), sx, sy, sz);
        door.AddComponent<DoorInteraction>();
        return door;
    }

    static Material Mat(string name, Color emission)
    {
        // The name tells the materials apart. The glow colour goes under the _EmissionColor
        // property, and the TV's materials get an all-zero one.
        Material m = new Material(Shader.Find("Standard")) { name = name };
        m.SetColor("_EmissionColor", emission);
        return m;
    }

    static void LightSwitch(string name, float x, float z)
    {
        // The switch sits at 1.2 m. Its lamp and shade children are 1.3 and 1.4 m above it, at 2.5
        // and 2.6 m from the floor.
        GameObject lightSwitch = Box(Obj(name, null, x, 1.2f, z), 0.2f, 0.2f, 0.2f);
        Obj(name + "Lamp", lightSwitch, 0, 1.3f, 0).AddComponent<Light>();
        Obj(name + "Shade", lightSwitch, 0, 1.4f, 0).AddComponent<Renderer>().sharedMaterials = new[] { Mat("mat_lampGlow", new Color(1, 0.9f, 0.6f)) };
        lightSwitch.AddComponent<LightInteraction>();
    }

    static void Fridge(char flat, float x, float z)
    {
        // The names are built from the flat's digit: '1' gives obj_ap1_køleskab and its door
        // obj_ap1_køleskabLåge.
        Box(Obj("obj_ap" + flat + "_køleskab", null, x, 1, z), 1, 2, 1).AddComponent<Refrigerator>();
        // The 1 m body spans 0.5 m on either side of its centre, so the 0.1 m door placed 0.55 m
        // along x covers 0.5 to 0.6 m, against its side face.
        Door("obj_ap" + flat + "_køleskabLåge", x + 0.55f, 1, z, 0.1f, 2, 1);
    }

    /// <summary>A computer whose screen holds the login field and the desktop image.</summary>
    static void Computer(char flat, float x, float z, float turn)
    {
        string ap = "obj_ap" + flat;
        GameObject computer = Box(Obj(ap + "_computer", null, x, 1, z), 0.8f, 0.6f, 0.8f);
        // The chain computer, _computerScreen, _ComputerInteractionComponents is built from the
        // inside out: the inner Obj call makes the parent first.
        GameObject components = Obj(ap + "_ComputerInteractionComponents", Obj(ap + "_computerScreen", computer));
        // Only the interaction parts are turned, by turn degrees about the vertical. The canvas,
        // login screen and desktop image below them inherit the turn.
        components.transform.rotation = Quaternion.Euler(0, turn, 0);
        GameObject canvas = Obj(ap + "_ComputerCanvas", components);
        GameObject field = Obj(ap + "_loginInputField", Obj(ap + "_loginScreen", canvas));
        field.AddComponent<InputField>();
        // Resources.Load's result is cast with as, so anything that is not an AudioClip leaves the
        // clip null.
        field.AddComponent<AudioSource>().clip = Resources.Load("Sounds/ComputerError") as AudioClip;
        // The desktop image starts inactive, while the login screen beside it stays active.
        Obj(ap + "_ComputerbaggrundImage", canvas).AddComponent<Image>().gameObject.SetActive(false);
        computer.AddComponent<ComputerInteraction>();
    }

    static void Game()
    {
        Console.WriteLine("scene Game");

        // Managers: GameManager's Awake runs before AdminManager's, which uses its time manager.
        GameObject gameManager = Obj("GameManager", null);
        // LoadScene runs pending Awakes in the order the components were added, so adding
        // GameManager first is what puts its Awake ahead of AdminManager's.
        gameManager.AddComponent<GameManager>();
        gameManager.AddComponent<AdminManager>();
        GameObject zones = Obj("ZoneManager", gameManager);
        zones.AddComponent<ZoneManager>();
        // Victoria's zone, centred at x 0, z 5 and sized 10 by 10, covers x -5..5, z 0..10, her
        // flat exactly. The next two zones shift by 10 m in x each.
        Zone("ZoneVictoria", zones, 0, 5, 10, 10);
        Zone("ZoneJohanna", zones, 10, 5, 10, 10);
        Zone("ZoneTamara", zones, 20, 5, 10, 10);
        // The hallway zone covers x -5..25, z -4..0, and the outside zone covers z 10..13, the
        // balconies.
        Zone("ZoneHallway", zones, 10, -2, 30, 4);
        Zone("ZoneOutside", zones, 10, 11.5f, 30, 3);
        // The toilet zones are 3 m squares inside the flats' zones. Johanna's covers x 12..15, z
        // 0..3, behind her bathroom door at x 12.
        Zone("ZoneJohannaToilet", zones, 13.5f, 1.5f, 3, 3);
        Zone("ZoneTamaraToilet", zones, 23.5f, 1.5f, 3, 3);
        // Its collider, off until Tamara is home, bars her balcony door.
        GameObject timeManager = Box(Obj("TimeManager", gameManager, 20, 1, 9.7f), 2, 2, 0.2f);
        // A disabled collider is not Active, so it is neither touched nor hit until a script
        // enables it.
        timeManager.GetComponent<Collider>().enabled = false;
        timeManager.AddComponent<TimeManager>();
        Obj("AnimationManager", gameManager).AddComponent<AnimationManager>();

        // The player: Victoria's flat is ap1 (x -5..5), Johanna's ap2 (5..15), Tamara's ap3
        // (15..25), z 0..10; the hallway ap4 runs along z -4..0 and the balconies along z 10..13.
        GameObject player = Box(Obj("FPSController", null, 0, 1, 3), 0.5f, 2, 0.5f);
        // The player's 0.5 by 2 m box starts at (0, 1, 3), inside Victoria's zone. The engine
        // sends trigger messages only for a collider whose object has a FirstPersonController, as
        // this one does.
        player.tag = "Player";
        player.AddComponent<FirstPersonController>();
        // The camera sits 0.6 m above the player's centre, at an eye height of 1.6 m, which
        // Host.Move uses when it aims the view.
        GameObject view = Obj("FirstPersonCharacter", player, 0, 0.6f, 0);
        // The MainCamera tag makes this the camera that Camera.main returns while it is enabled
        // and active.
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
        // Raycasting reaches 3 m, twice the 1.5 m at which Host's look command places the player.
        view.AddComponent<Raycasting>().distanceToSee = 3;
        view.AddComponent<PlayerController>();
        Obj("FlashLight1", view).AddComponent<Light>().type = LightType.Spot;
        Obj("FlashLight2", view).AddComponent<Light>().type = LightType.Spot;
        GameObject mobileCamera = Obj("MobileCamera", view);
        mobileCamera.AddComponent<Camera>();
        // The phone hangs 0.2 m to the side, 0.2 m down and 0.5 m forward of the mobile camera in
        // its local axes, so it moves with the view.
        GameObject mobile = Obj("obj_ap4_mobile", mobileCamera, 0.2f, -0.2f, 0.5f);
        GameObject mobileCanvas = Obj("Canvas", mobile);
        Label("SMSTime", Obj("SMSPanel", mobileCanvas, 0, 0, 0));
        Label("EndTime", Obj("EndPanel", mobileCanvas, 0, 0, 0));
        Label("TimeText", mobileCanvas);
        Obj("MobileLight", mobile).AddComponent<Light>().intensity = 2;
        mobileCamera.AddComponent<PlayerMobile>();

        // Screen overlays.
        GameObject hud = Obj("HUD", null);
        GameObject trykT = Obj("TrykT", hud);
        // TrykT is a white image at half alpha, 0.5, carrying AlphaFlashing.
        trykT.AddComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        trykT.AddComponent<AlphaFlashing>();
        Obj("HelpDot", hud).AddComponent<Image>();
        Obj("CurrentTimeInputField", hud).AddComponent<InputField>();
        GameObject intro = Obj("Intro", null);
        intro.AddComponent<CanvasGroup>();
        Label("Text", intro).gameObject.AddComponent<TextScroll>();
        GameObject trykE = Obj("TrykE", intro);
        trykE.tag = "TrykE";
        trykE.AddComponent<Image>();
        GameObject ending = Obj("EndingFadeScreen", null);
        ending.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        Label("EndingText", ending, "Tiden er gået.").gameObject.AddComponent<CheckIfPArentIsShow>();
        GameObject dialogue = Obj("DialogueController", null);
        dialogue.tag = "DialogueController";
        GameObject gui = Obj("DialogueGUI", dialogue);
        Label("Title", gui);
        Label("MessageText", gui);
        // The controller is made before the response buttons so their lambdas can capture it. The
        // three buttons pass the zero-based choices 0, 1 and 2.
        DialogueController controller = dialogue.AddComponent<DialogueController>();
        Button("Response1", gui, () => controller.ResponseChoice(0));
        Button("Response2", gui, () => controller.ResponseChoice(1));
        Button("Response3", gui, () => controller.ResponseChoice(2));

        // Victoria's flat.
        Door("obj_ap4_frontdoorAp1", 0, 1, 0, 1, 2, 0.2f);
        Door("obj_ap1_bathroomDoor", -4.9f, 1, 3, 0.2f, 2, 1);
        Door("obj_ap1_altandør", 0, 1, 10, 1, 2, 0.2f);
        LightSwitch("obj_ap1_lightSwitch", 4.8f, 1);
        Fridge('1', -4.4f, 8);
        Computer('1', 3, 0.5f, 180);
        Box(Obj("obj_ap1_højttaler", null, -4.5f, 1, 5), 0.5f, 1, 0.5f).AddComponent<SpeakerSystem>();
        Box(Obj("obj_ap1_globus", null, -2, 1, 2), 0.5f, 0.5f, 0.5f).AddComponent<GlobusInteraction>();
        // Only two items get an InteractableItem: this cup, as Glass, and Victoria's phone, as
        // Default.
        Box(Obj("obj_ap1_cuplow", null, 2, 1, 8), 0.2f, 0.2f, 0.2f).AddComponent<InteractableItem>().itemType = InteractableItem.ItemType.Glass;
        GameObject phone = Box(Obj("obj_ap1_victoriaMobil", null, -2, 1, 6), 0.2f, 0.1f, 0.3f);
        GameObject phoneScreen = Obj("MobileScreen", phone);
        GameObject pin = Obj("Picture_PinScreen", phoneScreen);
        Label("Text_WrongPin", pin, "Forkert pinkode");
        // Four pin marks, Mark_MobilePin1 to Mark_MobilePin4, each an Image, sit beside the
        // wrong-pin label under the pin screen.
        for (int i = 1; i <= 4; i++) Obj("Mark_MobilePin" + i, pin).AddComponent<Image>();
        pin.AddComponent<MobilePinScript>();
        Obj("Picture_SMSScreen", phoneScreen).AddComponent<Image>();
        phone.AddComponent<InteractableItem>().itemType = InteractableItem.ItemType.Default;

        // Johanna's flat.
        Door("obj_ap4_frontdoorAp2", 10, 1, 0, 1, 2, 0.2f);
        Door("obj_ap2_bathroomDoor", 12, 1, 1.5f, 0.2f, 2, 1);
        Door("obj_ap2_altandør", 10, 1, 10, 1, 2, 0.2f);
        LightSwitch("obj_ap2_lightSwitch", 5.2f, 1);
        Fridge('2', 14, 8);
        // Johanna's collider starts disabled, so she is neither touched nor hit until a script
        // enables it.
        GameObject johanna = Box(Obj("Johanna", null, 10, 1, 2), 0.5f, 2, 0.5f);
        johanna.GetComponent<Collider>().enabled = false;
        johanna.AddComponent<Animator>();
        johanna.AddComponent<Dialogue>().npcType = Dialogue.NPC.Johanna;
        johanna.AddComponent<JohannaController>();
        // The coffee machine has only a collider and no script.
        Box(Obj("obj_ap2_kaffemaskine", null, 13, 1, 9), 0.3f, 0.4f, 0.3f);
        Box(Obj("obj_ap2_radio", null, 6, 1, 8), 0.4f, 0.3f, 0.2f).AddComponent<JohannaRadio>();
        GameObject tv = Box(Obj("obj_ap2_tv", null, 6, 1, 5), 0.2f, 0.6f, 1);
        // The TV carries two shared materials, frame then screen, both with all-zero emission.
        tv.AddComponent<Renderer>().sharedMaterials = new[] { Mat("mat_ap2_tvFrame", new Color(0, 0, 0, 0)), Mat("mat_ap2_tvScreen", new Color(0, 0, 0, 0)) };
        tv.AddComponent<TVSound>();
        Box(Obj("obj_ap2_toilet", null, 14, 0.5f, 1), 0.5f, 0.8f, 0.7f).AddComponent<ToiletFlushJohanna>();

        // Tamara's flat; Tamara herself waits in the hallway until she comes home.
        Door("obj_ap4_frontdoorAp3", 20, 1, 0, 1, 2, 0.2f);
        Door("obj_ap3_bathroomDoor", 22, 1, 1.5f, 0.2f, 2, 1);
        Door("obj_ap3_altandør", 20, 1, 10, 1, 2, 0.2f);
        Door("obj_ap3_medicinskabLaage", 24.9f, 1.6f, 2.5f, 0.1f, 0.5f, 0.5f);
        LightSwitch("obj_ap3_lightSwitch", 15.2f, 1);
        Computer('3', 24.5f, 6, 90);
        GameObject answeringMachine = Box(Obj("obj_ap3_telefonsvarer", null, 16, 1, 5), 0.3f, 0.1f, 0.2f);
        Label("Text", Obj("TelefonSvareCanvas", answeringMachine, 0, 0.3f, 0));
        answeringMachine.AddComponent<InteractTelefonSvare>();
        Box(Obj("obj_ap3_toilet", null, 24, 0.5f, 1), 0.5f, 0.8f, 0.7f).AddComponent<ToiletFlushTamara>();
        GameObject tap = Box(Obj("obj_ap3_vandhane", null, 23, 1, 2.8f), 0.2f, 0.2f, 0.2f);
        tap.AddComponent<ParticleSystem>();
        tap.AddComponent<ForcetInteraction>();
        // Tamara starts at (18, 0, -2), inside the hallway's z -4..0 band, and her top object has
        // no collider of its own.
        GameObject tamara = Obj("Tamara", null, 18, 0, -2);
        tamara.AddComponent<Animator>();
        // Her collider and Dialogue sit on a root object two levels down and 1 m up, so a hit
        // lands on that child rather than on Tamara's top object.
        Box(Obj("root", Obj("skeleton_Grp", tamara), 0, 1, 0), 0.5f, 2, 0.5f).AddComponent<Dialogue>().npcType = Dialogue.NPC.Tamara;

        // Outside: the balcony path from Victoria's balcony over Johanna's to Tamara's.
        GameObject path = Obj("path_JohannaTamara", null, 10, 1, 11.5f);
        MovementPath movementPath = path.AddComponent<MovementPath>();
        // The three points lie at world x 0, 10 and 20, z 11.5, 1 m up, one in front of each
        // balcony door.
        movementPath.PathSequence = new[] { Obj("Point0", path, -10, 0, 0).transform, Obj("Point1", path, 0, 0, 0).transform, Obj("Point2", path, 10, 0, 0).transform };
        // This thin collider lies 1.4 m further out, at z 12.9, and spans x 0..20, between the
        // first and last point.
        Box(Obj("path_JohannaTamara_Collider", path, 0, 0, 1.4f), 20, 1, 0.2f).AddComponent<BalconyInteraction>();
        // The wind and waves fade out while the player is in the hallway.
        GameObject outside = Box(Obj("OutsideSounds", null, 10, 2, -2), 30, 4, 4, true);
        outside.layer = 2;
        outside.AddComponent<OutsideSoundsScript>();
        // The ending box at the hallway's west end covers x -4.75..-4.25, z -3..-1, and is solid
        // rather than a trigger.
        Box(Obj("EndingCollider", null, -4.5f, 1, -2), 0.5f, 2, 2).AddComponent<EndingInteract>();
    }
}
