using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene that the scripts load by name: only the objects, components, prefabs and
/// Inspector values that the scripts look up or call. World units are screen pixels of the 320 x 240
/// view, with (0, 0) at its centre.
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.Register ("title", () => Title (false));
		Engine.Register ("title_ura", () => Title (true));
		Engine.Register ("tutorial", Tutorial);
		Engine.Register ("tutorial_ura", Tutorial);
		Engine.Register ("main", () => Game (false));
		Engine.Register ("main_ura", () => Game (true));
		Engine.Register ("omake_released", () => TextObject ("Omake").gameObject.AddComponent<RGBColorfulize> ());
		Engine.Register ("test", AdTest);
	}

	static void Camera () {
		var camera = new GameObject ("Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera> ();
		var fixer = camera.AddComponent<CameraResolutionFixer> ();
		fixer.width = 320;
		fixer.height = 240;
	}

	static Text TextObject (string name, Transform parent = null) {
		var g = new GameObject (name);
		g.transform.parent = parent;
		return g.AddComponent<Text> ();
	}

	static GameObject Box (string name, float x, float y, float width, float height, Transform parent = null) {
		var g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y);
		g.AddComponent<BoxCollider2D> ().size = new Vector3 (width, height);
		return g;
	}

	static AudioSource Audio (GameObject g, float length) {
		var audio = g.AddComponent<AudioSource> ();
		audio.clip = new AudioClip { length = length };
		return audio;
	}

	static void Title (bool ura) {
		Camera ();
		var title = new GameObject ("Title");
		Audio (title, 0.5f);
		title.AddComponent<TitleController> ().uraFlag = ura;
		TextObject ("HighScore").gameObject.AddComponent<HighScoreShower> ().lowScoreFlag = ura;
		new GameObject ("OmoteUraSign").AddComponent<OmoteUraMove> ();
		TextObject ("Prompt").gameObject.AddComponent<AlphaGradationize> ();
	}

	static void Tutorial () {
		TextObject ("Tutorial").gameObject.AddComponent<TextSwicherByPlatform> ();
	}

	static void Ads () {
		var ads = new GameObject ("Ads").AddComponent<AdvertisementShower> ();
		ads.androidAPIKey = ads.iOSAPIKey = "apikey";
		ads.androidSpotID = ads.iOSSpotID = "spotid";
	}

	static void AdTest () {
		Camera ();
		var screen = new GameObject ("Test").AddComponent<test> ();
		screen.count = TextObject ("Count");
		screen.comment = TextObject ("Comment");
		Ads ();
	}

	static void Game (bool ura) {
		Camera ();
		new GameObject ("GameController").AddComponent<GameController> ().uraFlag = ura;
		var sound = new GameObject ("SoundManager");
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundManager> ().sounds.Add (new AudioClip { length = 1 });
		Audio (new GameObject ("BGM"), 600).Play ();
		Ads ();

		var explosion = Engine.Prefab (new GameObject ("Explosion"));
		explosion.AddComponent<ParticleSystem> ().duration = 0.5f;
		explosion.AddComponent<DestroyOnParticleStop> ();
		var stone = Engine.Prefab (Box ("Stone", 0, 0, 16, 16));
		stone.AddComponent<Rigidbody2D> ();
		stone.AddComponent<Stone> ().explosion = explosion;
		var generator = new GameObject ("StoneGenerator").AddComponent<StoneGenerator> ();
		generator.uraFlag = ura;
		generator.stone = stone;
		AddItem<ItemA> (generator);
		AddItem<ItemDe> (generator);
		AddItem<ItemFi> (generator);
		AddItem<ItemHa> (generator);
		AddItem<ItemHo> (generator);
		AddItem<ItemHu> (generator);
		AddItem<ItemI> (generator);
		AddItem<ItemKa> (generator);
		AddItem<ItemNo> (generator);
		AddItem<ItemNu> (generator);
		AddItem<ItemTi> (generator);
		AddItem<ItemTo> (generator);

		var shuchusen = new GameObject ("Shuchusen").AddComponent<SHuchusen> ();
		var itemName = TextObject ("ItemName");
		itemName.gameObject.AddComponent<AudioSource> ();
		var effect = itemName.gameObject.AddComponent<ItemEffect> ();
		effect.shuchusen = shuchusen;

		// The player stands on the ground: a body 48 x 24 with a 16 x 16 head on top.
		var player = Box ("Player", 0, -100, 48, 24);
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<AudioSource> ();
		var head = Box ("Head", 0, 20, 16, 16, player.transform);
		head.AddComponent<Animator> ();
		head.AddComponent<Head> ().uraFlag = ura;
		var body = Box ("Body", 0, 0, 48, 24, player.transform);
		body.AddComponent<Animator> ();
		body.AddComponent<Body> ();
		if (ura) {
			player.AddComponent<Tohuatama> ().itemEffect = effect;
		} else {
			var isiatama = player.AddComponent<Isiatama> ();
			isiatama.itemEffect = effect;
			isiatama.upperLimitWidth = isiatama.upperLimitHeight = 4;
			isiatama.lowerLimitWidth = isiatama.lowerLimitHeight = 0.25f;
		}
		player.AddComponent<PlayerInputController> ().targetMarker = new GameObject ("TargetMarker");

		var ground = Box ("Ground", 0, -122, 640, 20);
		ground.AddComponent<CollisionStoneDestroyer> ();
		ground.AddComponent<CollisionHeadGameOver> ();
		Box ("TopWall", 0, 147, 640, 20).AddComponent<TopWall> ();
		var liveArea = Box ("LiveArea", 0, 0, 320, 240);
		liveArea.tag = "LiveArea";
		liveArea.GetComponent<BoxCollider2D> ().isTrigger = true;

		TextObject ("Score").gameObject.AddComponent<ScoreString> ().uraFlag = ura;
		TextObject ("HighScore").gameObject.AddComponent<HighScoreString> ().uraFlag = ura;
		var panel = new GameObject ("GameOverPanel").AddComponent<GameOverPanel> ();
		panel.siinString = TextObject ("Siin", panel.transform);
		panel.scoreString = TextObject ("GameOverScore", panel.transform);
		panel.shuchusen = shuchusen;
	}

	static void AddItem<T> (StoneGenerator generator) where T : Item, new() {
		var g = Engine.Prefab (Box (typeof (T).Name, 0, 0, 16, 16));
		g.AddComponent<Rigidbody2D> ();
		g.AddComponent<T> ().itemName = typeof (T).Name;
		generator.items.Add (g);
	}
}
