/*
 * Tests of the player's health. They cover hits, the shield, death and respawn, falls,
 * earthquakes, sleep and per-second recovery. Most tests first wait 10 s of game time before
 * hurting the player.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
	[Fact]
	public void DamageDeathAndRespawn()
	{
		Get<Experience>("Player").curExp = 100;
		Do("wait 10", "call Player PlayerHealth Attacked -20 true");
		// A -20 hit leaves 85.
		Assert.Equal(85, Stat(0).Value);
		Do("call Player PlayerHealth Attacked -200 true", "wait 2");
		Assert.True(Get("DiePanel").active);
		Assert.Equal(1, Get<GUITexture>("Fade").color.a);
		// The player is moved away first, so the zero position after respawn shows it went back to
		// the origin.
		Do("move Player 5 0 5", "send RespawnButton OnClick", "call Player PlayerHealth Attacked -20 true");
		// Dying cost 5 experience (100 to 95). A hit straight after respawn leaves full health,
		// while the same hit after wait 10 takes 15 again.
		Assert.Equal(100, Stat(0).Value);
		Assert.Equal(Vector3.zero, Get("Player").transform.position);
		Assert.Equal(95, Get<Experience>("Player").curExp);
		Assert.False(Get("DiePanel").active);
		Do("wait 10", "call Player PlayerHealth Attacked -20 true");
		Assert.Equal(85, Stat(0).Value);
	}

	[Fact]
	public void EveryHitCostsAtLeastFiveAndAShieldTakesIt()
	{
		// A -3 hit still costs 5. With the shield on, a -20 hit costs nothing.
		Do("wait 10", "call Player PlayerHealth Attacked -3 true");
		Assert.Equal(95, Stat(0).Value);
		Do("on Shield", "call Player PlayerHealth Attacked -20 true");
		Assert.Equal(95, Stat(0).Value);
	}

	[Fact]
	public void ALongFallHurtsAndAShortOneDoesNot()
	{
		// A 25-unit drop lands at y 0 with health between 1 and 20. A 3-unit drop costs nothing.
		Do("wait 10", "move Player 0 25 0", "wait 3");
		Assert.Equal(0, Get("Player").transform.position.y);
		Assert.InRange(Stat(0).Value, 1, 20);
		Stat(0).Value = 100;
		Do("move Player 0 3 0", "wait 2");
		Assert.Equal(100, Stat(0).Value);
	}

	[Fact]
	public void FallTiersAddUp()
	{
		PlayerHealth player = Get<PlayerHealth>("Player");
		// HealthLevelUp 10000 gives 10100, room for the large falls. FallCheck(-29) costs 29,
		// leaving 10071. FallCheck(-34) costs 34 * (1 + 2 + 5) = 272, leaving 9799.
		Do("wait 10", "send Player HealthLevelUp 10000");
		player.FallCheck(-29);
		Assert.Equal(10100 - 29, Stat(0).Value);
		player.FallCheck(-34);
		Assert.Equal(10100 - 29 - 34 * (1 + 2 + 5), Stat(0).Value);
	}

	[Fact]
	public void EarthquakesShakeWarnAndHurt()
	{
		Do("item Body none");
		// With every recovery set to zero, any health loss below comes from the quake.
		foreach (RecoverStat recover in Get("Player").GetComponents<RecoverStat>())
		{
			recover.recoverSpeed = 0;
		}
		CameraEffect camera = Get<CameraEffect>("Main Camera");
		// Frames are stepped until a quake starts. It must begin between 60 and 120 s of game
		// time, which is Host.now in the stub.
		while (!camera.isEarthQuakeActive)
		{
			Host.Frame();
		}
		Assert.InRange(Time.time, 60, 120);
		Do("wait 0.1");
		// A camera moved off (0, 1.6, 0) shows it is shaking.
		Assert.NotEqual(new Vector3(0, 1.6f, 0), camera.transform.localPosition);
		Do("wait 8");
		Assert.Contains("Notify: Earthquake!", Log);
		Assert.True(Stat(0).Value < 100);
	}

	[Fact]
	public void SleepMovesTheDayOnAndRefills()
	{
		// Sleeping for 2.1 s moves dayStart to 0.33 and refills health from 50 to 100.
		Do("wait 10", "call Player PlayerHealth Attacked -50 true", "send Player Sleep", "wait 2.1");
		Assert.Equal(0.33f, Get<DayTimeManager>("Terrain").dayStart);
		Assert.Equal(100, Stat(0).Value);
		// Level-ups on full stats raise both health and mana to 110.
		Do("send Player HealthLevelUp 10", "send Player AddjustMaxMana 10");
		Assert.Equal(110, Stat(0).Value);
		Assert.Equal(110, Stat(2).Value);
	}

	[Fact]
	public void StatsRecoverEachSecondWithTheEquipmentBonus()
	{
		Do("wait 10", "call Player PlayerHealth Attacked -50 true");
		float before = Stat(0).Value;
		Do("wait 3");
		// Health rises by 1 + 1 = 2 each second, so 3 s add 6.
		Assert.Equal(before + 3 * (1 + 1), Stat(0).Value);
	}
}
