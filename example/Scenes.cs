// The engine's part: the six scenes in build order, each built with the objects and the fields
// that the editor's scene files would hold.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The order of these calls is the build index: Engine.Start loads index 0, splash, and
    /// Application.LoadLevel(int) counts in this order, so inserting a scene shifts every later
    /// index.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("splash", Splash);
        Engine.AddScene("startMenu", () => Add<SocailManager>("Social manager"));
        Engine.AddScene("shop", Shop);
        Engine.AddScene("levelSelect", LevelSelect);
        Engine.AddScene("loading", Loading);
        Engine.AddScene("level", Level);
    }

    /// <summary>
    /// Positions are world positions even under a parent. During a scene build SetActive(false)
    /// skips Engine.Activated, so the object just starts inactive and its scripts wake when it is
    /// first activated.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, Vector3 at = default(Vector3))
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.transform.position = at;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// While a scene is being built, AddComponent does not wake the new script; Load calls Awake
    /// only after the whole build method returns, so every field assigned below is already set when
    /// Awake runs.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static void Splash()
    {
        Add<AdManager>("Ad manager");
        Add<SplashManager>("Splash");
    }

    static void Shop()
    {
        var shop = Add<vehicleLockManager>("Shop");
        shop.truckHolder = Make("Trucks");
        shop.outOfCash = Make("Out of cash menu");
        shop.plyerCash = Add<Text>("Cash");
        shop.priceTextHolder = Make("Price holder");
        shop.priceText = Add<Text>("Price", shop.priceTextHolder);
        shop.buyBTN = Make("Buy button");
        shop.playBTN = Make("Play button");
        shop.speedSlider = Add<Slider>("Speed");
        shop.powerSlider = Add<Slider>("Power");
        shop.handlingSlider = Add<Slider>("Handling");
        shop.levelName = "levelSelect";
        // The first truck costs 0, the others 5000 and 12000; each CarObject is made under
        // truckHolder, so deactivating that holder hides all three.
        shop.cars = new[]
        {
            new Vehicle { Name = "Hauler", CarObject = Make("Hauler", shop.truckHolder), price = 0, speed = 60, power = 50, handeling = 70 },
            new Vehicle { Name = "Tipper", CarObject = Make("Tipper", shop.truckHolder), price = 5000, speed = 70, power = 80, handeling = 60 },
            new Vehicle { Name = "Tanker", CarObject = Make("Tanker", shop.truckHolder), price = 12000, speed = 90, power = 90, handeling = 50 }
        };
    }

    static void LevelSelect()
    {
        var select = Add<LevelLockManager>("Level select");
        select.moveSlider = Add<Scrollbar>("Scrollbar");
        // Ten level buttons; Show in Program reads each locked button's number from the second
        // word of its name.
        select.buttons = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            select.buttons[i] = Make("Level " + (i + 1));
            select.buttons[i].AddComponent<Button>();
            // The lock starts inactive, so FindObjectsOfType and GetComponentInChildren skip it
            // until it is activated.
            Make("Lock", select.buttons[i], false);
        }
    }

    static void Loading()
    {
        var loading = Add<LoadingManager>("Loading");
        loading.loadingText = Add<Text>("Loading text");
        loading.loadingText.text = "Loading...";
        loading.loadingSlider = Add<Slider>("Progress");
        loading.LevelName = "level";
    }

    static void Level()
    {
        // Show lists any active object whose name ends in "menu", as every menu under this canvas
        // does.
        var ui = Make("UI canvas");
        var rccCanvas = Make("RCC canvas");
        var map = Make("Map");
        var miniMap = map.AddComponent<bl_MiniMap>();
        Add<Canvas>("Map canvas", map);
        var carCamera = Add<RCC_Camera>("Car camera").gameObject;

        var gameSim = Add<GameSimStudio>("Game sim");
        var game = Add<GameManager>("Game manager");
        game.mGameSim = gameSim;
        game.mAudioSource = game.gameObject.AddComponent<AudioSource>();
        game.bgMusic = new AudioClip { name = "Background music" };
        game.levelCompleteSound = new AudioClip { name = "Level complete sound" };
        game.cashEarn = Add<Text>("Cash earned", ui);
        game.pauseMenu = Make("Pause menu", ui);
        game.levelFailedMenu = Make("Level failed menu", ui);
        game.levelCompleteMenu = Make("Level complete menu", ui);
        game.timesUp = Make("Times up menu", ui);
        game.objectiveMenu = Make("Objective menu", ui);
        game.objText = Add<Text>("Objective", game.objectiveMenu);

        var time = game.mTimeManager = Add<TimeManager>("Time manager");
        time.mGameSim = gameSim;
        time.mGameManager = game;
        time.timeText = Add<Text>("Timer", ui);

        var holder = Make("Player holder");
        var trucks = Add<TruckSwitchManager>("Truck switch manager");
        trucks.CarCam = carCamera;
        trucks.playerCars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // All three trucks start inactive under the holder at z -50, far from every pick-up
            // and drop point, so none touches a trigger before it is moved.
            GameObject truck = trucks.playerCars[i] = Make("Truck " + (i + 1), holder, false, new Vector3(0, 0, -50));
            truck.tag = "Player";
            truck.AddComponent<Rigidbody>();
            truck.AddComponent<RCC_CarControllerV3>();
            truck.AddComponent<BoxCollider>();
            truck.AddComponent<TriggerController>();
        }

        var blackout = Make("Blackout", null, false);
        blackout.AddComponent<Image>();
        blackout.AddComponent<Blackout>();

        // Made inactive, so the Pickup on its Cargo child, though that child is itself active, is
        // not woken until this animation object is activated.
        var pickupAnim = Make("Pick-up animation", null, false).AddComponent<PickupAnim>();
        pickupAnim.RCCCam = carCamera;
        pickupAnim.map = map;
        pickupAnim.uiCanvas = ui;
        pickupAnim.RCCCanvas = rccCanvas;
        var cargo = Add<Pickup>("Cargo", pickupAnim.gameObject);
        cargo.target = Make("Crane hook", pickupAnim.gameObject, true, new Vector3(0, 5, 20)).transform;
        cargo.speed = 2;
        cargo.yOffset = 1;

        var dropAnim = Make("Drop animation", null, false).AddComponent<DropAnim>();
        dropAnim.RCCCam = carCamera;
        dropAnim.map = map;

        var positions = game.mPlayerPosManager = Add<PlayerPositionManager>("Player position manager");
        positions.miniMap = miniMap;
        positions.mGameManager = game;
        positions.playerHolder = holder;
        positions.playerPositions = new GameObject[10];
        positions.levelItems = new GameObject[10];
        // Level i+1 has its spawn at x = 100i with the pick-up at z 20 and drop at z 40: level 3
        // gives (200,0,0), (200,0,20) and (200,0,40), far beyond the touching distance of 1.
        for (int i = 0; i < 10; i++)
        {
            positions.playerPositions[i] = Make("Spawn point " + (i + 1), null, true, new Vector3(100 * i, 0, 0));
            // Each level's items start inactive, and the drop point inside is inactive too, so
            // activating the items shows only the pick-up point.
            var items = positions.levelItems[i] = Make("Level " + (i + 1) + " items", null, false);

            var drop = Make("Drop point", items, false, new Vector3(100 * i, 0, 40));
            drop.AddComponent<MeshRenderer>();
            // A trigger collider makes the contact an OnTriggerEnter sent to both sides rather
            // than OnCollisionEnter.
            drop.AddComponent<BoxCollider>().isTrigger = true;
            var dropTrigger = drop.AddComponent<DropTrigger>();
            dropTrigger.dropAnim = dropAnim.gameObject;
            dropTrigger.blackout = blackout;

            var pick = Make("Pick-up point", items, true, new Vector3(100 * i, 0, 20));
            pick.AddComponent<MeshRenderer>();
            pick.AddComponent<SphereCollider>().isTrigger = true;
            var pickTrigger = pick.AddComponent<PickTrigger>();
            pickTrigger.dropPoint = drop;
            pickTrigger.pickup = pickupAnim.gameObject;
            pickTrigger.blackout = blackout;
            Add<bl_MiniMapItem>("Map item", pick);
        }
    }
}
