using UnityEngine;
using Xunit;

public class GameTests : Play {

	[Fact]
	public void StoneOnTheHeadExplodesAndScores () {
		Load ("main");
		Run ("wait 1");
		var generator = Find<StoneGenerator> ();
		generator.enabled = false;
		Drop (generator.stone, 0, 0);
		Run ("wait 60");
		Assert.Equal ("スコア１００", Text ("Score"));
		Assert.True (Has ("Explosion(Clone)"));
	}
}
