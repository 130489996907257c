/*
 * Checks single rules behind the job tests on a quiet main scene: fever exclusion and spawn rate,
 * click and arrow movement, and SoundManager.Play's results.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Play {

	/// <summary>
	/// Counts live clones whose name begins with the prefix.
	/// </summary>
	static int Spawned (string prefix) {
		return Engine.Objects.Count (g => g.name.StartsWith (prefix) && g.name.EndsWith ("(Clone)"));
	}

	[Fact]
	public void FeversRunOneAtATimeCancelEachOtherAndRaiseTheSpawnRate () {
		Load ("main");
		var generator = Quiet ();
		// A running fever is not replaced by a later set, and starting one fever clears the other.
		generator.itemFever = 2;
		generator.itemFever = 5;
		Assert.Equal (2, generator.itemFever);
		generator.stoneFever = 1;
		Assert.Equal (0, generator.itemFever);
		generator.enabled = true;
		// One every 12 frames: stones at frames 12 and 24, then items at 36 and 48.
		Run ("wait 30");
		Assert.Equal (2, Spawned ("Stone"));
		Assert.Equal (0, Spawned ("Item"));
		generator.itemFever = 1;
		Assert.Equal (0, generator.stoneFever);
		Run ("wait 30");
		Assert.Equal (2, Spawned ("Item"));
	}

	[Fact]
	public void ThePlayerStopsAtTheClickedPointAndArrowsWinOverIt () {
		Load ("main");
		Quiet ();
		var player = Find<Isiatama> ().transform;
		// Clicking at screen (240, 120) walks the player to near world x 81. An arrow press after
		// a new click cancels that target and removes its marker.
		Run ("click 240 120", "wait 60");
		Assert.InRange (player.position.x, 79, 83);
		Run ("click 0 120", "wait 10", "right 10", "wait 1");
		float x = player.position.x;
		Run ("wait 20");
		Assert.Equal (x, player.position.x);
		Assert.Null (GameObject.Find ("TargetMarker"));
	}

	[Fact]
	public void SoundManagerPlaysNothingForAnIndexOutOfRange () {
		Load ("main");
		Assert.Equal (-1, SoundManager.instance.Play (1));
		Assert.Equal (-1, SoundManager.instance.Play (-1));
		Assert.Equal (2, SoundManager.instance.Play (0, 0.5f));
	}
}
