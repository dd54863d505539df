// The game's scene, built in code as the editor would have saved it: every field the scripts use
// is set, textures, clips and sprites are blank placeholders.
using OnePF;
using UnityEngine;

public class GameScene
{
	/// <summary>
	/// Sizes both iab.skuArray and store.btnImages, so index i pairs SKU "no_ads_i" with button
	/// image i.
	/// </summary>
	public const int SkuCount = 6;

	public readonly GameManager gm;
	public readonly Character player;
	public readonly PathManager path;
	public readonly Camera camera;
	public readonly IABStore store;
	public readonly OpenIABUtil iab;
	public readonly GameObject iabEvents;
	/// <summary>
	/// The scene's top-level objects. EngineLoop.Load reaches children through their transforms, so
	/// a node with a parent needs no entry here.
	/// </summary>
	readonly GameObject[] roots;

	static T Add<T>(GameObject g) where T : Component, new() { return g.AddComponent<T>(); }

	/// <summary>
	/// With a parent, the node is attached through its transform, so it moves with the parent and
	/// is registered along with it.
	/// </summary>
	static GameObject Node(string name, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Textures default to 64x64; only the names matter to Show's output.
	/// </summary>
	static Texture2D Tex(string name, int width = 64, int height = 64) { return new Texture2D(width, height) { name = name }; }

	static AudioSource Audio(GameObject g, string clip)
	{
		AudioSource a = Add<AudioSource>(g);
		a.clip = new AudioClip { name = clip };
		return a;
	}

	/// <summary>
	/// layout holds screen fractions that Gui_Layout.Init multiplies by Screen.width and height. to
	/// and speed are the alpha target and rate, and from keeps Gui_Layout's default of 0.
	/// </summary>
	static Gui_Layout Layout(GameObject g, float x, float y, float w, float h, float to = 1f, float speed = 4f)
	{
		Gui_Layout l = Add<Gui_Layout>(g);
		l.layout = new Rect(x, y, w, h);
		l.to = to;
		l.speed = speed;
		return l;
	}

	static GUITexture Picture(GameObject g, string texture)
	{
		GUITexture t = Add<GUITexture>(g);
		t.texture = Tex(texture);
		return t;
	}

	static GUIText Text(GameObject g, string text)
	{
		GUIText t = Add<GUIText>(g);
		t.text = text;
		return t;
	}

	static void Button(GameObject g, GameObject target, string method)
	{
		ButtonEvent e = Add<ButtonEvent>(g);
		e.target = target;
		e.methodName = method;
	}

	/// <summary>
	/// The collider sits on a child node, so its world box is the parent's position plus offset,
	/// with size centred on that point.
	/// </summary>
	static BoxCollider2D Box(GameObject parent, string name, float x, float y, float w, float h)
	{
		GameObject g = Node(name, parent);
		BoxCollider2D box = Add<BoxCollider2D>(g);
		box.offset = new Vector2(x, y);
		box.size = new Vector2(w, h);
		return box;
	}

	/// <summary>A course piece 16 units high: a floor, side walls, and "path" triggers where the course starts and turns.</summary>
	static GameObject Segment(string name, params float[] triggers)
	{
		// The walls are centred at x ±5.5 and are 1 wide, so their inner faces are at ±5. Each
		// trigger is 10 wide, exactly spanning the gap, and 0.5 high, centred at its given y
		// within the 0..16 height.
		GameObject seg = Node(name);
		// This root SpriteRenderer, with colliders in its children, is what Commands.Show uses to
		// list the object as course.
		Add<SpriteRenderer>(seg);
		Add<SpriteRenderer>(Box(seg, "LeftWall", -5.5f, 8, 1, 16).gameObject);
		Add<SpriteRenderer>(Box(seg, "RightWall", 5.5f, 8, 1, 16).gameObject);
		foreach (float y in triggers)
		{
			GameObject t = Node("PathTrigger", seg);
			t.tag = "path";
			// A plain Collider2D with isTrigger makes EngineLoop send OnTriggerEnter2D to both
			// objects on overlap, not collision messages.
			Collider2D c = Add<Collider2D>(t);
			c.isTrigger = true;
			c.offset = new Vector2(0, y);
			c.size = new Vector2(10, 0.5f);
		}
		return seg;
	}

	public GameScene()
	{
		// iabEvents is also first in roots, so its OpenIABEventManager is added before every other
		// object.
		iabEvents = Node("OpenIABEventManager");
		Add<OpenIABEventManager>(iabEvents);

		GameObject cam = Node("Main Camera");
		camera = Add<Camera>(cam);
		CameraMove mover = Add<CameraMove>(cam);
		mover.CurrentCamera = camera;
		mover.OriginCameraSize = 8;
		mover.LargeCameraSize = 10;
		mover.xLargeCameraSize = 12;
		// screen edges: the character bounces off them in revival mode
		Box(cam, "LeftEdge", -11, 0, 1, 40);
		Box(cam, "RightEdge", 11, 0, 1, 40);

		GameObject bgA = Node("BackgroundA"), bgB = Node("BackgroundB");
		// BackgroundB sits 16 units above BackgroundA, the same height as one course segment.
		bgB.transform.position = new Vector3(0, 16, 0);
		Add<SpriteRenderer>(bgA);
		Add<SpriteRenderer>(bgB);
		GameObject bg = Node("Background");
		BGManager bManager = Add<BGManager>(bg);
		bManager.A_Zone = bgA;
		bManager.B_Zone = bgB;

		// The start segment has no triggers.
		GameObject startPath = Segment("StartPath");
		GameObject pathObject = Node("PathManager");
		path = Add<PathManager>(pathObject);
		path.Start_Path = startPath;
		// These segments are left out of roots, so EngineLoop never registers them; they are
		// reached only through PatternPrefab. Their triggers sit at the start (0.25) and at the
		// turn points, for example 5.5 and 11 for the double turns.
		path.PatternPrefab = new[] {
			Segment("Straight", 0.25f), Segment("RightTurn", 0.25f, 8), Segment("LeftTurn", 0.25f, 8),
			Segment("LeftRight", 0.25f, 5.5f, 11), Segment("RightLeft", 0.25f, 5.5f, 11) };

		GameObject managerObject = Node("GameManager");
		gm = Add<GameManager>(managerObject);

		GameObject tapSpeaker = Node("TapSpeaker");
		Add<Sound>(tapSpeaker).AudioPlayer = Audio(tapSpeaker, "tap");

		GameObject playerObject = Node("Player");
		player = Add<Character>(playerObject);
		player.PlayerRenderer = Add<SpriteRenderer>(playerObject);
		Add<BoxCollider2D>(playerObject);
		player.animator = Add<Animator>(playerObject);
		// In the Animator here, setting "death" sends OnAnimationFinished to the player object 1.5
		// s later, and "revival" sends RevivalModeOff after 3 s; a newer trigger cancels the
		// pending message.
		player.animator.clipEvents.Add(("death", 1.5f, "OnAnimationFinished"));
		player.animator.clipEvents.Add(("revival", 3f, "RevivalModeOff"));
		player.particles = Add<ParticleSystem>(playerObject);
		player.AudioPlayer = Audio(playerObject, "game_over");
		player.sound = new[] { new AudioClip { name = "game_over" }, new AudioClip { name = "speed_up" } };
		player.CameraMover = mover;
		player.pManager = path;
		player.gm = gm;
		player.anotherSpeaker = tapSpeaker;

		GameObject bgm = Node("BGM");
		GameObject splash = Node("Splash");
		Picture(splash, "splash");
		Add<SplashManager>(splash);

		GameObject startBack = Node("StartBack");
		Picture(startBack, "start_back");
		// The sound button's GUITexture is added further down, where gm.SoundButton is assigned.
		GameObject soundButton = Node("SoundButton", startBack);
		Button(soundButton, managerObject, "SoundToggle");
		Button(Picture(Node("RankButton", startBack), "rank").gameObject, managerObject, "Rank");
		Button(Picture(Node("NoAdsButton", startBack), "no_ads").gameObject, managerObject, "NoAds");

		GameObject nonGameBg = Node("NonGameBg");
		// Starts at alpha 0.6 with a layout animation whose target is also 0.6.
		Picture(nonGameBg, "non_game_bg").color = new Color(0, 0, 0, 0.6f);
		Layout(nonGameBg, 0, 0, 1, 1, 0.6f);
		GameObject startLabel = Node("StartLabel");
		Text(startLabel, "TAP TO START");
		Button(startLabel, managerObject, "StartGame");
		// Its GUIText is added further down, as gm.resultMeter.
		GameObject resultMeter = Node("ResultMeter");
		Layout(resultMeter, 0.5f, 0.85f, 0, 0);

		GameObject finalGUI = Node("FinalGUI");
		GameObject bestMeter = Node("BestMeter", finalGUI);
		GameObject continueButton = Node("ContinueButton", finalGUI);
		Picture(continueButton, "continue");
		Button(continueButton, managerObject, "Continue");
		GameObject retryButton = Node("RetryButton", finalGUI);
		Picture(retryButton, "retry");
		Button(retryButton, managerObject, "Play");

		GameObject speedPop = Node("SpeedPop");
		Text(speedPop, "");
		// Inactive at start, so Show skips it and "click SpeedPop" finds nothing until a script
		// activates it.
		speedPop.SetActive(false);

		GameObject storeObject = Node("IABStore");
		store = Add<IABStore>(storeObject);
		GameObject iabObject = Node("OpenIABUtil");
		iab = Add<OpenIABUtil>(iabObject);
		iab.googlePublicKey = "YOUR_GOOGLE_PUBLIC_KEY";
		iab.gm = gm;
		iab.skuArray = new string[SkuCount];
		store.btnImages = new Texture2D[SkuCount];
		for (int i = 0; i < SkuCount; i++)
		{
			iab.skuArray[i] = "no_ads_" + i;
			store.btnImages[i] = Tex("store_button_" + i, 1040, 168);
		}
		store.iabUtil = iab;
		store.background = Tex("store_background", 1080, 1920);
		store.navigationBar = Tex("store_navigation_bar", 1080, 180);
		store.navBackButton = Tex("store_back", 180, 180);
		store.logo = Tex("store_logo", 540, 180);
		// The chained assignment sets all four margins to 20.
		store.marginLeft = store.marginRight = store.marginTop = store.marginBottom = 20;

		gm.speed = 4f;
		gm.startBack = startBack;
		gm.NonGameBg = nonGameBg;
		gm.StartLabel = startLabel;
		gm.ContinueButton = continueButton;
		gm.SoundButton = Add<GUITexture>(soundButton);
		gm.finalGUI = finalGUI;
		gm.splashObject = splash;
		gm.resultMeter = Add<GUIText>(resultMeter);
		gm.bestMeter = Text(bestMeter, "");
		// The three animations are listed in this order: best meter, continue button, retry
		// button.
		gm.finalLayoutAnims = new[] { Layout(bestMeter, 0.5f, 0.6f, 0, 0), Layout(continueButton, 0.3f, 0.35f, 0.4f, 0.08f), Layout(retryButton, 0.3f, 0.25f, 0.4f, 0.08f) };
		gm.speedPop = speedPop;
		gm.speedPopup = Layout(speedPop, 0.5f, 0.5f, 0, 0);
		gm.SoundOn = Tex("sound_on");
		gm.SoundOff = Tex("sound_off");
		gm.pManager = path;
		gm.player = player;
		gm.bManager = bManager;
		gm.BGMPlayer = Audio(bgm, "bgm");
		gm.iabStore = store;

		roots = new[] { iabEvents, cam, bgA, bgB, bg, startPath, pathObject, tapSpeaker, playerObject, bgm, splash,
			startBack, nonGameBg, startLabel, resultMeter, finalGUI, speedPop, storeObject, iabObject, managerObject };
	}

	/// <summary>Starts the player on this scene.</summary>
	public void Load()
	{
		// Load deactivates the objects of any earlier run and resets frame count, time, focus, the
		// quit flag, ad initialisation and Social.Active before adding these roots.
		EngineLoop.Load(roots);
	}
}
