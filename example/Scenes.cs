// The host's scenes: each is built in code from just the objects, components and field values that
// its scripts read. Art and sound are blank named placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Load runs each builder, then activates the components it added that are active in the
/// hierarchy and not yet awoken, so fields set after AddComponent here are in place for those.
/// </summary>
public static class Scenes
{
    /// <summary>The truck body's material, shared by the shop and the levels.</summary>
    public static Material Body;

    /// <summary>A fresh run: the stand-in reset and the scenes added in build order.</summary>
    public static void Register()
    {
        // Reset clears the scene list too, so a second Register rebuilds it rather than appending
        // another ten scenes.
        Engine.Reset();
        // A new Material is made each run, and every builder that sets bodyMaterial hands out this
        // same instance, so the shop's ColorManager and each truck's BodyColorManager hold one
        // material.
        Body = new Material("truckBody");
        // Call order is build order: splash is index 0, the scene Program loads first, and
        // freeDrive is 9.
        Engine.AddScene("splash", Splash);
        Engine.AddScene("startMenu", StartMenu);
        Engine.AddScene("shop", Shop);
        Engine.AddScene("vehicleSelection", VehicleSelection);
        Engine.AddScene("levelSelection", () =>
        {
            // Nine buttons, Level2 to Level10, sit under the Levels object.
            var levels = Add<LevelLockManager>("Levels");
            levels.buttons = LockButtons("Level", levels.gameObject);
        });
        // The same layout, with Challenge2 to Challenge10.
        Engine.AddScene("clevelSelection", () =>
        {
            var challenges = Add<ChallangeLockManager>("Challenges");
            challenges.buttons = LockButtons("Challenge", challenges.gameObject);
        });
        Engine.AddScene("newLoading", NewLoading);
        Engine.AddScene("myOffroad", CareerLevel);
        Engine.AddScene("chanllageMode", ChallengeLevel);
        Engine.AddScene("freeDrive", FreeDrive);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        // With active false the object is inactive from the start, so Engine.Load does not
        // activate its components.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// Names run from prefix1 to prefixN. Only the first can start active, and only with
    /// firstActive: Many("Vehicle", 3, x, true) gives Vehicle1 active and Vehicle2 and Vehicle3
    /// inactive. Without firstActive, all of them start inactive.
    /// </summary>
    static GameObject[] Many(string prefix, int count, GameObject parent, bool firstActive = false) =>
        Enumerable.Range(1, count).Select(i => Make(prefix + i, parent, firstActive && i == 1)).ToArray();

    static AudioClip[] Clips(string prefix, int count) => Enumerable.Range(1, count).Select(i => new AudioClip(prefix + i)).ToArray();

    static AudioSource Sound(GameObject go, string clip, bool playOnAwake = false)
    {
        // playOnAwake defaults to false, so only the menu music and the two objective sources are
        // set to start by themselves.
        var source = go.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip);
        source.playOnAwake = playOnAwake;
        return source;
    }

    /// <summary>Buttons numbered from 2, each with a label and, second, a lock.</summary>
    static GameObject[] LockButtons(string prefix, GameObject parent, int first = 2, int count = 9) => Enumerable.Range(first, count).Select(i =>
        {
            // Label is the first child and Lock the second. The defaults give numbers 2 to 10, and
            // the shop passes 1 and 6 for Color1 to Color6.
            var button = Make(prefix + i, parent);
            button.AddComponent<Button>();
            Make("Label", button);
            Make("Lock", button);
            return button;
        }).ToArray();

    static void Splash()
    {
        var ads = Add<Kaizen>("Ads");
        ads.UnityID = "unity-game-id";
        ads.AppID = "admob-app-id";
        ads.BannerID = "admob-banner-unit";
        ads.InterstialID = "admob-interstitial-unit";
        ads.RewaredVideoID = "admob-rewarded-unit";
        ads.appID = "adcolony-app-id";
        ads.zoneId = "adcolony-zone";
        ads.vungleAppID = "vungle-app-id";
        ads.placementID = "vungle-placement";
        ads.isWithBanner = true;
        // RamManager's Awake sets the static highEnd here, in the first scene, so the value is
        // already set when later scenes load.
        Add<RamManager>("Ram");
        Add<SplashManager>("Splash");
    }

    static void StartMenu()
    {
        var menu = Add<SocailManager>("Menu");
        // Loading, Environments and Modes are children of Menu, and all start active.
        menu.loading = Make("Loading", menu.gameObject);
        menu.envSelection = Make("Environments", menu.gameObject);
        Add<Button>("FreeDrive", menu.envSelection);
        menu.ModeSelectionMenu = Make("Modes", menu.gameObject);
        Add<Button>("Career", menu.ModeSelectionMenu);
        Add<Button>("Challenge", menu.ModeSelectionMenu);
        Sound(Add<MusicManager>("Music").gameObject, "menuMusic", true);
        // The three points are three corners of a 100 by 100 square at height 10, moving from (0,
        // 100) to (100, 100) to (100, 0) in x and z.
        var path = Add<WaypointCam>("Waypoints");
        Make("Point1", path.gameObject).transform.position = new Vector3(0, 10, 100);
        Make("Point2", path.gameObject).transform.position = new Vector3(100, 10, 100);
        Make("Point3", path.gameObject).transform.position = new Vector3(100, 10, 0);
        var fly = Add<FlyCam>("FlyCam");
        fly.gameObject.AddComponent<Camera>();
        // FlyCam starts 50 units behind the origin on z, at the same height as the points.
        fly.transform.position = new Vector3(0, 10, -50);
    }

    static void Shop()
    {
        var shop = Add<ColorManager>("Shop");
        // The six colours are white, red, blue, green, yellow and black.
        shop.colors = new[] { Color.white, new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 1, 0), new Color(0, 0, 0) };
        shop.colorHolder = Make("Colors", shop.gameObject);
        shop.rimHolder = Make("Rims", shop.gameObject);
        shop.bodyMaterial = Body;
        shop.loading = Make("Loading", shop.gameObject);
        // Locks is a separate root object. Its buttons live under Shop/Colors, and its dialogs
        // under Locks.
        var locks = Add<ColorLockManager>("Locks");
        locks.colorBTN = LockButtons("Color", shop.colorHolder, 1, 6);
        locks.watchAdDailog = Make("WatchAd", locks.gameObject);
        locks.noInternet = Make("NoInternet", locks.gameObject);
    }

    static void VehicleSelection()
    {
        var selection = Add<SelectionManager>("Vehicles");
        // Vehicle1 and About1 start active, and the other two of each start inactive.
        selection.vehicles = Many("Vehicle", 3, selection.gameObject, true);
        selection.descriptions = Many("About", 3, selection.gameObject, true);
        // This must match a registered scene name; levelSelection is index 4.
        selection.levelName = "levelSelection";
    }

    static void NewLoading()
    {
        var loading = Add<LoadingManager>("Loading");
        // The text starts as Loading, and the slider gets no value here.
        loading.loadingText = Add<Text>("LoadingText", loading.gameObject);
        loading.loadingText.text = "Loading";
        loading.loadingSlider = Add<Slider>("Slider", loading.gameObject);
    }

    /// <summary>The parts a level scene shares with the environment.</summary>
    class Drive
    {
        /// <summary>
        /// destination stays null in free drive, which has no DestinationManager.
        /// </summary>
        public GameObject holder, truck, carCam, destination;
        public WheelCollider wheel;
    }

    static Drive Truck()
    {
        var d = new Drive { holder = Make("Player") };
        d.truck = Make("Truck", d.holder);
        // The Player tag is the value that DestinationManager.Tag is set to in the level scenes.
        d.truck.tag = "Player";
        d.truck.AddComponent<Rigidbody>();
        d.truck.AddComponent<Collider>();
        // Model1 to Model3 all start inactive. TruckSwitchManager.Awake then shows only the one at
        // SELECTED_TRUCK, so its default of 0 shows Model1.
        d.truck.AddComponent<TruckSwitchManager>().trucks = Many("Model", 3, d.truck);
        d.truck.AddComponent<BodyColorManager>().bodyMaterial = Body;
        d.wheel = Add<WheelCollider>("Wheel", d.truck);
        // The position is local to Truck: 1 along x, 0.5 down and 1.5 along z.
        d.wheel.transform.localPosition = new Vector3(1, -0.5f, 1.5f);
        // The mesh object is given the WheelCollider's GameObject, not the collider itself.
        Add<CymeVoeSuspension>("WheelMesh", d.truck).wheel = d.wheel.gameObject;
        d.carCam = Make("CarCam", d.holder);
        d.carCam.AddComponent<Camera>();
        return d;
    }

    static void WaterAndCheckpoints(Drive d)
    {
        var water = Add<WaterManager>("Water");
        water.lowWater = Make("LowWater", water.gameObject);
        water.highWater = Make("HighWater", water.gameObject);
        water.trees = Make("Trees", water.gameObject);
        water.crows = Make("Birds", water.gameObject);
        water.BigBoat = Make("BigBoat", water.gameObject);
        water.fisingBoat = Make("FishingBoat", water.gameObject);
        water.rock = Make("Rock", water.gameObject);
        // hailCam is the truck's own car camera.
        water.hailCam = d.carCam.GetComponent<Camera>();
        var first = Add<CheckPointManager>("Check1");
        var second = Add<CheckPointManager>("Check2");
        // Check2 starts inactive. The chain runs from Check1 to Check2 to the destination.
        second.gameObject.SetActive(false);
        first.nextChecpoint = second.gameObject;
        // With no destination, as in free drive, Check2 points to itself.
        second.nextChecpoint = d.destination ?? second.gameObject;
        first.mAudioSource = Sound(first.gameObject, "checkpoint");
        second.mAudioSource = Sound(second.gameObject, "checkpoint");
    }

    /// <summary>
    /// Free drive gets only the truck, the water and the checkpoints: no weather, timer, positions
    /// or game manager.
    /// </summary>
    static void FreeDrive() => WaterAndCheckpoints(Truck());

    /// <summary>Everything of a level but its manager, which fills the returned parts' gaps.</summary>
    static Drive Level(bool challenge, out WeatherManager weather, out TimeManager timer, out PlayerPositionManager positions)
    {
        // One asset covers ten levels, each with a time of 120 and its own objective text. In the
        // career scene, the timer and the GameManager share it.
        var asset = ScriptableObject.CreateInstance<ZenviNia>();
        asset.levelTimes = Enumerable.Repeat(120, 10).ToArray();
        asset.levelObjectives = Enumerable.Range(1, 10).Select(i => "Level " + i + ": drive the load to the destination").ToArray();
        var d = Truck();
        weather = Add<WeatherManager>("Weather");
        // The single WheelCollider is the only wheel that WeatherManager gets.
        weather.wheelsCollders = new[] { d.wheel };
        weather.dayTimeColor = new Color(1f, 0.95f, 0.85f);
        weather.crows = Make("Crows", weather.gameObject);
        weather.Rain = Make("Rain", weather.gameObject);
        weather.DaySkyBox = new Material("daySky");
        weather.NightSkyBox = new Material("nightSky");
        weather.RainSkyBox = new Material("rainSky");
        weather.DirectionLight = Add<Light>("Sun", weather.gameObject);
        timer = Add<TimeManager>("Timer");
        timer.mCymeVo = asset;
        timer.isChallangeMode = challenge;
        // The Text goes on Timer's own object.
        timer.timeText = timer.gameObject.AddComponent<Text>();
        positions = Add<PlayerPositionManager>("Positions");
        // Logs, Boxes and Extra start inactive.
        positions.logs = Make("Logs", positions.gameObject, false);
        positions.boxes = Make("Boxes", positions.gameObject, false);
        positions.extra = Make("Extra", positions.gameObject, false);
        // Start1 to Start10 all start inactive and sit 100 apart on x: Start1 at 0 and Start10 at
        // 900.
        positions.playerPositions = Many("Start", 10, positions.gameObject);
        for (int i = 0; i < positions.playerPositions.Length; i++) positions.playerPositions[i].transform.position = new Vector3(i * 100, 0, 0);
        positions.levelItems = Many("Items", 10, positions.gameObject);
        // PlayerPositionManager gets the Player root, not the Truck inside it.
        positions.playerHolder = d.holder;
        positions.blockOut = Make("BlockOut", positions.gameObject);
        var destination = Add<DestinationManager>("Destination");
        destination.isChallageMode = challenge;
        destination.carCamra = d.carCam;
        destination.DestinationCamra = Make("FinishCam", destination.gameObject);
        destination.Tag = "Player";
        destination.player = d.truck;
        // This must be set before WaterAndCheckpoints, so that Check2 leads to the destination
        // instead of to itself.
        d.destination = destination.gameObject;
        WaterAndCheckpoints(d);
        return d;
    }

    static void CareerLevel()
    {
        var d = Level(false, out var weather, out var timer, out var positions);
        var game = Add<GameManager>("Game");
        // The career scene wires the GameManager into both the timer and the positions manager.
        timer.mGameManager = positions.mGameManager = game;
        game.mWeatherManager = weather;
        game.mTimeManager = timer;
        game.mPlayerPosManager = positions;
        // This is the same asset the timer was given in Level.
        game.mCymeVo = timer.mCymeVo;
        game.carCamra = d.carCam;
        // There are ten intros of 5 each and ten objective clips, one per level.
        game.levelAnim = Many("Intro", 10, game.gameObject);
        game.levelAnimTime = Enumerable.Repeat(5f, 10).ToArray();
        game.levelSounds = Clips("objective", 10);
        game.mAudioSource = Sound(game.gameObject, "levelMusic");
        game.bgMusic = game.mAudioSource.clip;
        game.levelCompleteSound = new AudioClip("levelComplete");
        game.startBTNCanves = Make("StartButton", game.gameObject);
        game.carCanves = Make("Controls", game.gameObject);
        game.pauseMenu = Make("Pause", game.gameObject);
        game.levelFailedMenu = Make("Failed", game.gameObject);
        game.timesUp = Make("TimesUp", game.gameObject);
        // Objective starts inactive, so its source and text, though made here, are not activated
        // when the scene loads.
        game.objectiveMenu = Make("Objective", game.gameObject, false);
        game.objSouce = Sound(game.objectiveMenu, "objective", true);
        game.objText = Add<Text>("ObjectiveText", game.objectiveMenu);
        game.levelCompleteMenu = Make("Complete", game.gameObject);
        // Star1 to Star3 all start inactive under Complete.
        game.onStars = Many("Star", 3, game.levelCompleteMenu);
        game.cashEarn = Add<Text>("Cash", game.levelCompleteMenu);
    }

    static void ChallengeLevel()
    {
        var d = Level(true, out var weather, out var timer, out var positions);
        // ChallangeManager is wired into the timer only.
        var game = Add<ChallangeManager>("Game");
        timer.mChallangeManager = game;
        game.mWeatherManager = weather;
        game.mTimeManager = timer;
        game.mPlayerPosManager = positions;
        // Here mCymeVo holds ten plain objective strings rather than the level asset.
        game.mCymeVo = Enumerable.Range(1, 10).Select(i => "Challenge " + i + ": reach the destination before the opponent").ToArray();
        game.carCamra = d.carCam;
        // There are six intros with six times, but ten sound clips.
        game.levelAnim = Many("Intro", 6, game.gameObject);
        game.levelAnimTime = Enumerable.Repeat(5f, 6).ToArray();
        game.levelSounds = Clips("challenge", 10);
        game.mAudioSource = Sound(game.gameObject, "levelMusic");
        game.bgMusic = game.mAudioSource.clip;
        game.levelCompleteSound = new AudioClip("levelComplete");
        game.startBTNCanves = Make("StartButton", game.gameObject);
        game.carCanves = Make("Controls", game.gameObject);
        game.pauseMenu = Make("Pause", game.gameObject);
        game.levelFailedMenu = Make("Failed", game.gameObject);
        // Only the challenge scene has an OpponentWon menu.
        game.opponotWonMenu = Make("OpponentWon", game.gameObject);
        game.timesUp = Make("TimesUp", game.gameObject);
        game.levelCompleteMenu = Make("Complete", game.gameObject);
        game.objectiveMenu = Make("Objective", game.gameObject, false);
        game.objSouce = Sound(game.objectiveMenu, "objective", true);
        game.objText = Add<Text>("ObjectiveText", game.objectiveMenu);
        // Opponent is a root object tagged ford with a kinematic Rigidbody. Its child
        // OpponentFront, tagged Oppo, carries the collider, so hit or enter with OpponentFront as
        // OTHER passes that collider on.
        var opponent = Make("Opponent");
        opponent.tag = "ford";
        opponent.AddComponent<Rigidbody>().isKinematic = true;
        var front = Make("OpponentFront", opponent);
        front.tag = "Oppo";
        front.AddComponent<Collider>();
    }
}
