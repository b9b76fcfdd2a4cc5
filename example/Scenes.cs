// The host's part of Unity's scene files: builds each scene that the scripts load by name from the
// game's own classes, joining their public fields to the scene's objects. The art is blank placeholders.
using System;
using System.Linq;
using Invector;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Makes a named object with the given component types and tag, puts it under parent when one
    /// is given, and sets whether it starts active.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", params Type[] types)
    {
        GameObject g = new GameObject(name, types) { tag = tag };
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// A new object holding one component of type T; the component, not the object, is returned.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component => Obj(name, parent, true, tag).AddComponent<T>();

    static AudioSource Sound(GameObject parent, string name = "ButtonSound") => Add<AudioSource>(name, parent);

    /// <summary>
    /// Numbers the objects from 1; when allActive is false only the first starts active, so
    /// Many("Hero", 4, p, false) leaves Hero2 to Hero4 inactive.
    /// </summary>
    static GameObject[] Many(string name, int count, GameObject parent, bool allActive = true) =>
        Enumerable.Range(1, count).Select(i => Obj(name + i, parent, allActive || i == 1)).ToArray();

    /// <summary>
    /// A new texture on every call, 10 by 10 pixels by default, with the sprite's rect covering all
    /// of it.
    /// </summary>
    static Sprite Blank(int size = 10) => new Sprite { name = "Blank", texture = new Texture2D(size, size) { name = "Blank" }, rect = new Rect(0, 0, size, size) };

    static Material Skin(string name) => new Material(Shader.Find("Standard")) { name = name };

    /// <summary>
    /// Runs through SceneManager.sceneBuilder on each load; an unknown name logs an error and
    /// builds nothing.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "MainMenu": MainMenu(); break;
            case "VehicleSelection": VehicleSelection(); break;
            case "LevelSelection": LevelSelection(); break;
            case "GamePlay": GamePlay(); break;
            default: Debug.LogError("no scene " + scene); break;
        }
    }

    static void MainMenu()
    {
        GameObject ads = Obj("Ads");
        TsAdsManager manager = ads.AddComponent<TsAdsManager>();
        manager.PSBannerID = "banner-id";
        manager.PSInterstitialID = "interstitial-id";
        manager.PSUnityID = "unity-game-id";
        manager.BannerPosition = AMPosition.Top;
        manager.GameGenre = GameType.Game3D;
        GoogleAdsControl adsControl = ads.AddComponent<GoogleAdsControl>();
        adsControl.interstitialID = "menu-interstitial-id";

        // The menu gets the same GoogleAdsControl, which loads its interstitial in Awake unless
        // ads are removed.
        MainMenu menu = Add<MainMenu>("MainMenu");
        menu.adsControl = adsControl;
        menu.btnSound = Sound(menu.gameObject);
        menu.exitPanel = Obj("ExitPanel", menu.gameObject, false);
        menu.removeAdsBtn = Obj("RemoveAdsButton", menu.gameObject);

        // Background music object; no script field points at it.
        Obj("BgSound", null, true, "Untagged", typeof(BgSoundController), typeof(AudioSource));

        Marketing marketing = Add<Marketing>("Marketing");
        // Three buttons, each given an Image, matched by index to the three icons and three links
        // below.
        marketing.buttons = Enumerable.Range(1, 3).Select(i => Add<Button>("MarketingButton" + i, marketing.gameObject)).ToArray();
        foreach (Button b in marketing.buttons) b.gameObject.AddComponent<Image>();
        marketing.icons = new[] { Blank(), Blank(), Blank() };
        marketing.links = new[] { "com.example.app1", "com.example.app2", "com.example.app3" };
    }

    static void VehicleSelection()
    {
        // All three characters start active; the lock, select and unlock buttons are shown, while
        // loading, dialog and both panels start hidden.
        CharacterSelection selection = Add<CharacterSelection>("CharacterSelection");
        GameObject g = selection.gameObject;
        selection.btnSound = Sound(g);
        selection.loading = Obj("Loading", g, false);
        selection.characters = Many("Character", 3, g);
        selection.lockImg = Obj("Lock", g);
        selection.dialog = Obj("Dialog", g, false);
        // The dialog's Text sits on the hidden Dialog object itself.
        selection.dialogTxt = selection.dialog.AddComponent<Text>();
        selection.selectBtn = Obj("SelectButton", g);
        selection.unlockBtn = Obj("UnlockButton", g);
        selection.confirmationPanel = Obj("ConfirmationPanel", g, false);
        selection.completionPanel = Obj("CompletionPanel", g, false);

        // Three child sliders, one for each colour channel.
        ColorPickerBySliders picker = Add<ColorPickerBySliders>("ColorPicker");
        picker.redSlider = Add<Slider>("RedSlider", picker.gameObject);
        picker.greenSlider = Add<Slider>("GreenSlider", picker.gameObject);
        picker.blueSlider = Add<Slider>("BlueSlider", picker.gameObject);
    }

    static void LevelSelection()
    {
        LevelSelection selection = Add<LevelSelection>("LevelSelection");
        GameObject g = selection.gameObject;
        selection.btnSound = Sound(g);
        selection.loading = Obj("Loading", g, false);
        selection.levelLockedPanel = Obj("LevelLockedPanel", g, false);
        selection.storePanel = Obj("StorePanel", g, false);
        selection.selectBtn = Obj("SelectButton", g);

        // A list centred on the content's pivot: Level1 at local y 450 down to Level10 at -450.
        GameObject list = Obj("LevelList", null, true, "Untagged", typeof(RectTransform), typeof(ScrollRect), typeof(AutoScrollVertical));
        ScrollRect scroll = list.GetComponent<ScrollRect>();
        // The viewport is 200 by 400 and the content 200 by 1000, both centred on their pivots, so
        // the content is taller than the view and can scroll.
        scroll.viewport = (RectTransform)Obj("Viewport", list, true, "Untagged", typeof(RectTransform)).transform;
        scroll.viewport.rect = new Rect(-100, -200, 200, 400);
        scroll.content = (RectTransform)Obj("Content", scroll.viewport.gameObject, true, "Untagged", typeof(RectTransform)).transform;
        scroll.content.rect = new Rect(-100, -500, 200, 1000);
        // (0, 1) starts the list scrolled to its top.
        scroll.normalizedPosition = new Vector2(0, 1);
        // locks[i - 1] holds Lock i, each a child of its own level.
        selection.locks = new GameObject[10];
        GameObject level1 = null;
        for (int i = 1; i <= 10; i++)
        {
            GameObject level = Obj("Level" + i, scroll.content.gameObject, true, "Untagged", typeof(RectTransform), typeof(Image), typeof(Button));
            RectTransform rect = (RectTransform)level.transform;
            // Each level is 100 high, so the ten centres from 450 to -450 tile the content's 1000
            // exactly, Level1 covering 400 to 500 and Level10 -500 to -400.
            rect.rect = new Rect(-100, -50, 200, 100);
            rect.localPosition = new Vector3(0, 550 - 100 * i, 0);
            level.GetComponent<Image>().sprite = Blank();
            selection.locks[i - 1] = Obj("Lock" + i, level);
            level1 = level1 ?? level;
        }

        // Level1's button art: opaque, with transparent 3-pixel corners.
        Texture2D texture = level1.GetComponent<Image>().sprite.texture;
        // Alpha is 0 only where x and y both fall in 0 to 2 or 7 to 9, giving four 3 by 3
        // transparent corners; every other pixel is opaque.
        for (int x = 0; x < 10; x++)
            for (int y = 0; y < 10; y++)
                texture.SetPixel(x, y, new Color(1, 1, 1, (x < 3 || x > 6) && (y < 3 || y > 6) ? 0 : 1));
        // Only Level1 gets the mask, and because Blank made each level its own texture, only
        // Level1's art was painted.
        level1.AddComponent<AlphaButtonClickMask>();
    }

    static void GamePlay()
    {
        // The arrow is a child of the manager at height 2 and gets MyLookAt, which turns nothing
        // until its target is set, and none is set here.
        GamePlayManager gpm = Add<GamePlayManager>("GamePlayManager");
        gpm.arrow = Obj("Arrow", gpm.gameObject);
        gpm.arrow.AddComponent<MyLookAt>();
        gpm.arrow.transform.position = new Vector3(0, 2, 0);
        gpm.explosion = Sound(gpm.gameObject, "ExplosionSound");

        DialogScript dialog = Add<DialogScript>("Dialog");
        dialog.gpm = gpm;
        dialog.dialogText = dialog.gameObject.AddComponent<Text>();
        Add<Animator>("DialogBox", dialog.gameObject);

        // Tagged Player and given a Collider, so commands can pass it as the other object of a
        // trigger; its four heroes all start inactive.
        LoadPlayer player = Add<LoadPlayer>("Player", null, "Player");
        player.gameObject.AddComponent<Collider>();
        GameObject[] heroes = Many("Hero", 4, player.gameObject, false);
        player.firstObj = heroes[0];
        player.secondObj = heroes[1];
        player.thirdSObj = heroes[2];
        player.fourthObj = heroes[3];

        LoadPlayer body = Add<LoadPlayer>("PlayerBody");
        // The renderer holds Body then Skin1, so MaterialLayerNumber 1 is the index of the Skin1
        // slot.
        body.gameObject.AddComponent<SkinnedMeshRenderer>().materials = new[] { Skin("Body"), Skin("Skin1") };
        body.isMaterial = true;
        body.MaterialLayerNumber = 1;
        body.firstSkin = Skin("Skin1");
        body.secondSkin = Skin("Skin2");
        body.thirdSkin = Skin("Skin3");
        body.fourthSkin = Skin("Skin4");

        // The finish, the target car and the electric fire are objectives tagged Finish, Vehicle
        // and Fire at fixed points.
        Objective("Finish", "Finish", gpm, new Vector3(0, 0, 100));
        LookAtMe target = Add<LookAtMe>("Target");
        target.gpm = gpm;
        target.transform.position = new Vector3(50, 0, 50);
        ObjectivePosition targetCar = Objective("TargetCar", "Vehicle", gpm, new Vector3(-30, 0, 20));
        // The target car's explosion is a hidden child of it.
        targetCar.explosion = Obj("TargetCarExplosion", targetCar.gameObject, false);
        Objective("Electric", "Fire", gpm, new Vector3(20, 0, 40));

        // One Explosion object shared by all three cars.
        GameObject explosion = Obj("Explosion");
        for (int i = 1; i <= 3; i++)
        {
            // Cars are tagged Vehicle and placed 10 apart on x; onStart makes splineMove start its
            // tween in Start, and each car gets two wheels spinning 360 degrees a second about x.
            GameObject car = Obj("Car" + i, null, true, "Vehicle", typeof(Traffic), typeof(splineMove), typeof(Rigidbody), typeof(Collider));
            car.transform.position = new Vector3(10 * i, 0, 10);
            car.GetComponent<Traffic>().explosion = explosion;
            car.GetComponent<Traffic>().gpm = gpm;
            car.GetComponent<splineMove>().onStart = true;
            for (int w = 1; w <= 2; w++) Add<AutoMoveAndRotate>("Car" + i + "Wheel" + w, car).rotateDegreesPerSecond = new Vector3(360, 0, 0);
        }

        Obj("Robot", null, true, "Enemy", typeof(v_AIController), typeof(Animator), typeof(Collider));
        Obj("Gangster", null, true, "Enemy2", typeof(EnemyAI), typeof(Animator), typeof(Collider));

        SirenScript siren = Add<SirenScript>("PoliceCar");
        siren.siren = Many("Light", 4, siren.gameObject);

        GameObject wheel = Obj("Wheel", null, true, "Untagged", typeof(ExampleWheelController), typeof(Rigidbody), typeof(Renderer));
        wheel.GetComponent<Renderer>().material = Skin("MotionVectors");
        wheel.GetComponent<ExampleWheelController>().acceleration = 50;
        // The controller's renderer is the one on its own object, holding the MotionVectors
        // material.
        wheel.GetComponent<ExampleWheelController>().motionVectorRenderer = wheel.GetComponent<Renderer>();

        Obj("CameraRig", null, true, "Untagged", typeof(splineMove), typeof(CameraInputDemo));
    }

    /// <summary>
    /// Makes a root objective with a Collider at the given world position, tagged and linked to the
    /// manager.
    /// </summary>
    static ObjectivePosition Objective(string name, string tag, GamePlayManager gpm, Vector3 position)
    {
        ObjectivePosition objective = Add<ObjectivePosition>(name, null, tag);
        objective.gameObject.AddComponent<Collider>();
        objective.gameObject.transform.position = position;
        objective.gpm = gpm;
        return objective;
    }
}
