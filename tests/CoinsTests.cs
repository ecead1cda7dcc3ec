/*
 * Checks that only coins near the car stay active: after driving from the start to z 300, the
 * first coin turns off and the sixth coin, at z 300, turns on.
 */
using UnityEngine;
using Xunit;

public class CoinsTests : Play {
	[Fact]
	public void OnlyCoinsNearTheCarAreActive () {
		Race ("DesertScene");
		Run (2);
		Transform coins = GameObject.Find ("Coins").transform;
		GameObject at50 = coins.GetChild (0).gameObject, at300 = coins.GetChild (5).gameObject;
		Assert.Equal (300, at300.transform.position.z);
		Assert.True (at50.activeSelf);
		Assert.False (at300.activeSelf);
		Drive (300);
		Run (1);
		Assert.True (at300.activeSelf);
		Assert.False (at50.activeSelf);
	}
}
