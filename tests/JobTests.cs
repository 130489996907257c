/*
 * Plays the game's scenes end to end, one test per job. Each test loads a scene through Play.Load,
 * which quits the old scene, points PlayerPrefs at a fresh file, seeds Random with 1 and sets the
 * frame to 0. Most tests then call Quiet, so only the stones and items the test drops will fall.
 * Typed commands such as "wait n", "space", "right n", "click x y" and "hold x y n" drive Host
 * frame by frame. The checks read named UI texts, Engine.Objects, component fields and saved
 * scores, and shared hooks a test sets are put back before it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NendUnityPlugin.AD;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, played through the scenes as the host builds them.</summary>
public class JobTests : Play {

	[Fact]
	public void TitleAddsTheTutorialThenLoadsMainOnceTheClickSoundHasEnded () {
		Load ("title");
		Assert.False (Has ("Tutorial"));
		Run ("space");
		Assert.Equal ("PC用テキスト", Text ("Tutorial"));
		// The main scene is still absent 25 frames after the second press and present 10 frames
		// later, so the load falls between those counts.
		Run ("space", "wait 25");
		Assert.Null (Find<GameController> ());
		Run ("wait 10");
		Assert.False (Find<GameController> ().uraFlag);
	}

	[Fact]
	public void TitleSwitchesModeOnlyOnceUnlockedAndShowsTheSavedScore () {
		Load ("title", ("high_score", 1234));
		// Without ura_released, neither shift nor a 61-frame hold at (10, 10) switches the mode,
		// and the unlock sign stays hidden.
		Run ("shift", "hold 10 10 61");
		Assert.False (Find<TitleController> ().uraFlag);
		Assert.Null (GameObject.Find ("OmoteUraSign"));
		// The stored best of 1234 is shown in full-width digits.
		Assert.Equal ("ハイスコア １２３４", Text ("HighScore"));
		Load ("title", ("ura_released", 1), ("low_score", 56));
		Run ("shift");
		Assert.True (Find<TitleController> ().uraFlag);
		// Once unlocked, the reverse mode shows the saved low score of 56 with a full-width minus
		// sign, as ー５６.
		Assert.Equal ("ロゥスコア　ー５６", Text ("HighScore"));
		int loads = 0;
		// Counting loads shows that a 100-frame hold starts exactly one scene load; the hook is
		// cleared right after, so later loads count nothing.
		Engine.onLoad = scene => loads++;
		Run ("hold 10 10 100");
		Engine.onLoad = null;
		Assert.Equal (1, loads);
		// The title found after that load starts in the normal mode and, being unlocked, shows the
		// sign.
		Assert.False (Find<TitleController> ().uraFlag);
		Assert.NotNull (GameObject.Find ("OmoteUraSign"));
	}

	[Fact]
	public void StonesExplodeOnTheHeadForPointsAndOnTheGround () {
		Load ("main");
		var generator = Quiet ();
		// The stone at x 0 lands on the player and the one at x 100 on the ground; both explode,
		// but only the first scores, so the score is 100 rather than 200.
		Drop (generator.stone, 0, 0);
		Drop (generator.stone, 100, 0);
		Run ("wait 60");
		Assert.Equal ("スコア１００", Text ("Score"));
		Assert.Equal ("ハイスコア１００", Text ("HighScore"));
		Assert.False (Has ("Stone(Clone)"));
		Assert.Equal (2, Engine.Objects.Count (g => g.name == "Explosion(Clone)"));
		Run ("wait 30");
		Assert.False (Has ("Explosion(Clone)"));
	}

	[Fact]
	public void StonesPiledOnTheBodyUpToTheTopWallEndTheGame () {
		Load ("main");
		var generator = Quiet ();
		Run ("wait 1");
		// Stones go at x -18 every 5 frames, each 16 units higher: -79, -63 and on to 113 at i =
		// 12, then the cap of 120 from i = 13. The loop stops at the first check after the
		// game-over sentence appears.
		for (int i = 0; i < 16 && Text ("Siin") == null; i++) {
			Drop (generator.stone, -18, Math.Min (-79 + 16 * i, 120));
			Run ("wait 5");
		}
		Assert.Equal ("いわが おおすぎて\u3000あっしした", Text ("Siin"));
		Assert.Equal (15, Engine.Objects.Count (g => g.name == "Stone(Clone)"));
	}

	[Fact]
	public void EachItemShowsItsNameAndDoesItsEffect () {
		// Each entry is the one State line an item changes, with its value after the catch. Scales
		// print through the stub Vector3.ToString with one decimal, as (2.0, 2.0, 1.0), and bald
		// and undressed count Animator triggers.
		var effects = new Dictionary<string, string> {
			["ItemA"] = "head (2.0, 2.0, 1.0)", ["ItemKa"] = "body (2.0, 2.0, 1.0)",
			["ItemDe"] = "player (2.0, 2.0, 1.0)", ["ItemTi"] = "player (0.5, 0.5, 1.0)",
			["ItemHu"] = "player (2.0, 1.0, 1.0)", ["ItemHo"] = "player (0.5, 1.0, 1.0)",
			["ItemNo"] = "player (1.0, 2.0, 1.0)", ["ItemHa"] = "bald 1", ["ItemNu"] = "undressed 1",
			["ItemTo"] = "head off True", ["ItemFi"] = "item fever True", ["ItemI"] = "stone fever True",
		};
		foreach (var (name, effect) in effects) {
			Load ("main");
			Quiet ();
			// The lines are copied before the drop because State yields lazily from live objects.
			var before = State ().ToList ();
			Drop (Prefab (name), 0, -40);
			Run ("wait 30");
			// Except keeps only the lines that are new after the catch, so an item that changes
			// two things, or none, fails here.
			Assert.Equal (effect, string.Join (", ", State ().Except (before)));
			Assert.Equal (name, Text ("ItemName"));
			Assert.NotNull (GameObject.Find ("Shuchusen"));
		}
		// 150 frames after the loop's last catch, the item name is gone.
		Run ("wait 120");
		Assert.Null (Text ("ItemName"));
		// An item dropped away from the player at x 100 is still there after 295 frames and gone
		// 10 frames later.
		Drop (Prefab ("ItemA"), 100, 0);
		Run ("wait 295");
		Assert.True (Has ("ItemA(Clone)"));
		Run ("wait 10");
		Assert.False (Has ("ItemA(Clone)"));
	}

	/// <summary>
	/// Gives one line per observable effect, each with its own prefix so Except can tell them
	/// apart. GetValueOrDefault gives 0 for a trigger never fired, and the head counts as off when
	/// its transform has no parent.
	/// </summary>
	static IEnumerable<string> State () {
		var isiatama = Find<Isiatama> ();
		var generator = Find<StoneGenerator> ();
		yield return "player " + isiatama.transform.localScale;
		yield return "head " + isiatama.head.transform.localScale;
		yield return "body " + isiatama.body.transform.localScale;
		yield return "bald " + isiatama.head.GetComponent<Animator> ().triggers.GetValueOrDefault ("hage_trigger");
		yield return "undressed " + isiatama.body.GetComponent<Animator> ().triggers.GetValueOrDefault ("nuge_trigger");
		yield return "head off " + (isiatama.head.transform.parent == null);
		yield return "item fever " + (generator.itemFever > 0);
		yield return "stone fever " + (generator.stoneFever > 0);
	}

	[Fact]
	public void ADetachedHeadFallingToTheGroundEndsTheGame () {
		Load ("main");
		Quiet ();
		// The item detaches the head. Walking right for 40 frames after the catch ends nothing
		// yet, and the sentence comes within the next 30 frames.
		Drop (Prefab ("ItemTo"), 0, -40);
		Run ("wait 30", "right 40");
		Assert.Null (Text ("Siin"));
		Run ("wait 30");
		Assert.Equal ("せっていされてぬ", Text ("Siin"));
	}

	[Fact]
	public void EachShapeOutOfBoundsEndsTheGameWithItsSentence () {
		// Each entry sets the player's x and y scale and the sentence expected two frames later. A
		// width of -5 gives the same sentence as the 5 used in the game-over test, so the sign is
		// ignored. A 5 by 0.2 shape ends nothing.
		var deaths = new (float, float, string)[] {
			(-5, 1, "ふとすぎて　しんだ"), (1, 5, "のびすぎて　しんだ"), (5, 5, "でかすぎて　つぶれた"),
			(0.2f, 1, "ほそすぎで　つぶれた"), (1, 0.2f, "ひらべったすぎて　つぶれた"),
			(0.2f, 0.2f, "ちっちゃすぎて　みえない"), (5, 0.2f, null),
		};
		foreach (var (x, y, sentence) in deaths) {
			Load ("main");
			Quiet ();
			Find<Isiatama> ().transform.localScale = new Vector3 (x, y, 1);
			Run ("wait 2");
			Assert.Equal (sentence, Text ("Siin"));
		}
	}

	[Fact]
	public void NoItemBaldnessUndressingAndLeavingTheScreenEndTheGame () {
		Load ("main");
		Quiet ();
		// With no catch, the game runs through 900 frames and ends by the 902nd.
		Run ("wait 900");
		Assert.Null (Text ("Siin"));
		Run ("wait 2");
		Assert.Equal ("アイテームをとらなさすぎて　きんだんしょうじょうに　くるしむあまり　しんだ", Text ("Siin"));
		foreach (var (limit, sentence) in new (Action<Isiatama>, string)[] {
			(i => i.Hagaru (), "はげすぎて　あたまをきにするあまり　しんだ"),
			(i => i.Nugeru (), "ふくがぬげすぎて　はずかしさのあまり　しんだ") }) {
			Load ("main");
			Quiet ();
			Run ("wait 1");
			// Nineteen calls from outside, n = 1 to 19, leave the game running, and the 20th call
			// ends it with that limit's sentence.
			for (int n = 1; n < 20; n++)
				limit (Find<Isiatama> ());
			Assert.Null (Text ("Siin"));
			limit (Find<Isiatama> ());
			Assert.Equal (sentence, Text ("Siin"));
		}
		Load ("main");
		Quiet ();
		// Walking right for 130 frames takes the player off the screen.
		Run ("right 130");
		Assert.Equal ("がめんがいに　でてしまった", Text ("Siin"));
	}

	[Fact]
	public void ReverseGameScoresItemsAndAStoneOnTheHeadKills () {
		Load ("main_ura");
		var generator = Quiet ();
		// In the reverse game the caught item subtracts 100 points, shown as ー１００, and names
		// itself by itemNameUra. It also starts a stone fever where the normal game starts an item
		// fever.
		Drop (Prefab ("ItemFi"), 0, -40);
		Run ("wait 30");
		Assert.Equal ("スコア　ー１００", Text ("Score"));
		Assert.Equal (Prefab ("ItemFi").GetComponent<Item> ().itemNameUra, Text ("ItemName"));
		Assert.True (generator.stoneFever > 0);
		Drop (generator.stone, 0, -40);
		Run ("wait 30");
		Assert.Equal ("らくせきを　あたまでうけとめて　しんだ……", Text ("Siin"));
		Assert.Null (GameObject.Find ("Head"));
		// Back on the title the reverse mode stays chosen; the run is saved as a low score of 100,
		// positive although shown negative, and the high score stays 0.
		Run ("space", "wait 125");
		Assert.True (Find<TitleController> ().uraFlag);
		Assert.Equal (100, PlayerPrefs.GetInt ("low_score"));
		Assert.Equal (0, PlayerPrefs.GetInt ("high_score"));
		Load ("main_ura");
		Quiet ();
		// Leaving the screen to the left in the reverse game has its own sentence.
		Run ("left 130");
		Assert.Equal ("おうちに\u3000かえって\u3000しまった……", Text ("Siin"));
	}

	[Fact]
	public void GameOverShowsTheFirstReasonStopsAndReturnsToTheTitle () {
		int ads = 0;
		// NendAdInterstitial.Instance outlives each test, so the counting handler is removed in
		// the finally block.
		EventHandler<NendAdInterstitialShowEventArgs> count = (sender, args) => ads++;
		NendAdInterstitial.Instance.AdShown += count;
		try {
			Load ("main");
			var generator = Quiet ();
			// A second SoundManager goes as a duplicate and leaves the first one in place.
			UnityEngine.Object.Instantiate (SoundManager.instance.gameObject, new Vector3 (), new Quaternion ());
			Drop (generator.stone, 0, 0);
			Run ("wait 60");
			// The generator is switched back on so the test can see game over switch it off again.
			generator.enabled = true;
			Find<Isiatama> ().transform.localScale = new Vector3 (5, 1, 1);
			Run ("wait 1");
			// This later reason changes neither the sentence from the width of 5 nor the ad count.
			// Game over has also stopped the BGM source.
			GameController.GameOvered ("second");
			Assert.Equal ("ふとすぎて　しんだ", Text ("Siin"));
			Assert.Equal ("１００", Text ("GameOverScore"));
			Assert.False (generator.enabled);
			Assert.False (GameObject.Find ("BGM").GetComponent<AudioSource> ().isPlaying);
			Assert.Equal (1, ads);
			// The title is absent 50 frames after the press and present 15 frames later, with 100
			// stored as the best.
			Run ("space", "wait 50");
			Assert.Null (Find<TitleController> ());
			Run ("wait 15");
			Assert.False (Find<TitleController> ().uraFlag);
			Assert.Equal (100, PlayerPrefs.GetInt ("high_score"));
		} finally {
			NendAdInterstitial.Instance.AdShown -= count;
		}
	}

	[Fact]
	public void ABestOf10000UnlocksTheReverseModeOnce () {
		// The stored best is already 10000 while this run scores nothing, so the unlock rests on
		// the saved best.
		Load ("main", ("high_score", 10000));
		Quiet ();
		Run ("right 130", "space", "wait 2");
		Assert.Equal (1, PlayerPrefs.GetInt ("ura_released"));
		Assert.True (Has ("Omake"));
		// A second run ended the same way stays in the main scene without Omake, so the unlock
		// screen appears only once.
		Run ("space", "wait 65", "space", "space", "wait 35", "right 130", "space", "wait 2");
		Assert.NotNull (Find<GameController> ());
		Assert.False (Has ("Omake"));
	}

	[Fact]
	public void ScreenEffectsPulseCycleAndLetterbox () {
		Load ("title");
		var prompt = GameObject.Find ("Prompt").GetComponent<Text> ();
		// The prompt's alpha is near 0 at frame 30 and near 1 at frame 60.
		Run ("wait 30");
		Assert.InRange (prompt.color.a, 0, 0.01f);
		Run ("wait 30");
		Assert.InRange (prompt.color.a, 0.99f, 1);
		Load ("omake_released");
		var colours = new List<Color> ();
		// The Omake text, sampled every 10 frames, steps through red, green and blue.
		for (int i = 0; i < 3; i++) {
			Run ("wait 10");
			colours.Add (GameObject.Find ("Omake").GetComponent<Text> ().color);
		}
		Assert.Equal (new[] { Color.red, Color.green, Color.blue }, colours);
		Load ("main");
		Quiet ();
		Find<Isiatama> ().transform.localScale = new Vector3 (5, 1, 1);
		Run ("wait 1");
		var pulse = "";
		// After game over, the Shuchusen scale holds 1 for four frames and then 1.25 for the next
		// four.
		for (int i = 0; i < 8; i++) {
			Run ("wait 1");
			pulse += GameObject.Find ("Shuchusen").transform.localScale.x + " ";
		}
		Assert.Equal ("1 1 1 1 1.25 1.25 1.25 1.25 ", pulse);
		try {
			// Each case letterboxes a 4:3 view. At 640 by 240, the width used is 320 / 640 = 0.5,
			// centred at x 0.25. At 320 by 480, the height used is 240 / 480 = 0.5, at y 0.25. The
			// orthographic size stays 120 in both cases.
			foreach (var (width, height, rect, size) in new[] { (640, 240, "0.25 0 0.5 1", 120), (320, 480, "0 0.25 1 0.5", 120) }) {
				(Screen.width, Screen.height) = (width, height);
				Load ("title");
				Run ("wait 1");
				var camera = Camera.main;
				Assert.Equal (rect, $"{camera.rect.x} {camera.rect.y} {camera.rect.width} {camera.rect.height}");
				Assert.Equal (size, camera.orthographicSize);
			}
		} finally {
			(Screen.width, Screen.height) = (320, 240);
		}
	}

	[Fact]
	public void AdTestScreenCountsClicksAndReportsTheAdEvents () {
		// By its first frame the ad test scene reports the load event, and a click both counts and
		// raises the show event.
		Load ("test");
		Run ("wait 1");
		Assert.Equal ("0", Text ("Count"));
		Assert.Equal ("広告のロード完了イベントを受け取りました。", Text ("Comment"));
		Run ("click 10 10");
		Assert.Equal ("1", Text ("Count"));
		Assert.Equal ("広告の表示イベントを受け取りました。", Text ("Comment"));
	}
}
