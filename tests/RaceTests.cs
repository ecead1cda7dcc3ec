using UnityEngine;
using Xunit;

public class RaceTests : Play {
	[Fact]
	public void SinglePlayerStartsAtOnce () {
		Race ("DesertScene");
		WaitingforPlayer waiting = Find<WaitingforPlayer> ("Waiting");
		Run (1);
		Assert.True (WaitingforPlayer.RaceStarted);
		Assert.True (waiting.camera1.activeSelf);
		Assert.False (waiting.camera.activeSelf);
		Assert.False (waiting.waitingbar.activeSelf);
		Assert.True (waiting.fuellow.activeSelf);
		Assert.False (waiting.enabled);
	}
}
