/*
 * Tests of saving and leaving. They cover the character file and player prefs across two Commands
 * on one folder, the autosave period, a missing time file, exit to menu or desktop, store links
 * and a timed level fade. Some tests step Host with Frame or Run directly to read values partway
 * through a transition.
 */
using System.IO;
using Syravia.Terrain.chunk;
using UnityEngine;
using Xunit;

public class SaveTests : Play
{
	[Fact]
	public void ASavedCharacterLoadsInTheNextRun()
	{
		// The level, bow damage and tilt mode set before saving return after a new Commands reads
		// the folder.
		Get<Experience>("Player").curLvl = 3;
		Get<SkillsModifier>("Tools").bowDamage = 7;
		Do("send InventoryScript TiltControl", "wait 1", "send Player SaveCharacterData");
		Assert.Contains("Notify: Saving...", Log);
		Assert.True(File.Exists(Path.Combine(folder, "character.txt")));
		game = new Commands(folder);
		Do("wait 0.1");
		Assert.Contains("Notify: Loading...", Log);
		Assert.Equal(3, Get<Experience>("Player").curLvl);
		Assert.Equal(7, Get<SkillsModifier>("Tools").bowDamage);
		Assert.True(Get<TouchControl>("Player").tiltRotation);
		Assert.True(Get<DayTimeManager>("Terrain").dayStart > 0);
		Do("send Player DeleteCharacterData");
		// Deleting the character data also clears the Tilt Rotation pref.
		Assert.False(PlayerPrefs.HasKey("Tilt Rotation"));
	}

	[Fact]
	public void AutosaveWaitsSaveEveryUnlessPlayerPrefsSayOtherwise()
	{
		Do("wait 59");
		// No autosave happens in the first 59 s. The log is cleared so the last check proves
		// another save within 10.1 s, the Save Every set here.
		Assert.DoesNotContain("Saving character data", Log);
		PlayerPrefs.SetFloat("Save Every", 10);
		Do("wait 1.1");
		Assert.Contains("Saving character data", Log);
		Log.Clear();
		Do("wait 10.1");
		Assert.Contains("Saving character data", Log);
	}

	[Fact]
	public void AMissingTimeFileLeavesTheDayAsItIs()
	{
		WorldPersistence persistence = Get<TerrainLoader>("Terrain").world.persistence;
		// LoadFloat throws for the missing file, and LoadTime leaves dayStart at 0.5 in that case.
		Assert.Throws<FileNotFoundException>(delegate { persistence.LoadFloat("time.dat"); });
		Get<DayTimeManager>("Terrain").dayStart = 0.5f;
		Get<PlayerStateSave>("Player").LoadTime();
		Assert.Equal(0.5f, Get<DayTimeManager>("Terrain").dayStart);
	}

	[Fact]
	public void ExitToMenuSavesFadesAndLoadsWithProgress()
	{
		Do("send InventoryScript ExitToMenu");
		string shown = null;
		// At most 600 frames, which is 10 s at 1/60 s each. The last label seen on the progress
		// bar must read 100%.
		for (int i = 0; i < 600 && Application.loadedLevelName != "Menu"; i++)
		{
			Host.Frame();
			GameObject bar = GameObject.Find("ProgressBar(Clone)");
			if (bar != null)
			{
				shown = bar.GetComponent<LoadWithProgress>().lable.text;
			}
		}
		Assert.Equal("100%", shown);
		Assert.True(Get("Player") == null);
		Assert.True(File.Exists(Path.Combine(folder, "character.txt")));
		game = new Commands(folder);
		// ExitToDesctop reaches the Exit level within 4 s.
		Do("send InventoryScript ExitToDesctop", "wait 4");
		Assert.Equal("Exit", Application.loadedLevelName);
	}

	[Fact]
	public void StoreButtonsOpenTheirAddresses()
	{
		foreach (string store in new string[] { "RateApp", "ByFull", "RateAppAmazon", "ByFullAmazon", "RateAppApple", "ByFullApple" })
		{
			Do("send InventoryScript " + store);
		}
		// Each of the six calls logs one OpenURL line. The Apple purchase, called last, logs its
		// message and then its link.
		Assert.Equal(6, Log.FindAll(delegate(string line) { return line.StartsWith("OpenURL "); }).Count);
		Assert.Equal("Sending to Apple for buy", Log[Log.Count - 2]);
		Assert.Equal("OpenURL itms-apps://itunes.com/apps/exampleapp", Log[Log.Count - 1]);
	}

	[Fact]
	public void ALevelLoadFadesOutAndBackIn()
	{
		LevelLoadFadeMenu.FadeAndLoadLevel("Next", Color.black, 1, null);
		LevelLoadFadeMenu fade = (LevelLoadFadeMenu)Object.FindObjectsOfType(typeof(LevelLoadFadeMenu))[0];
		// A 1 s fade to black has alpha near 0.5 at 0.5 s and full at 1.1 s. The level loads by
		// 1.3 s, and the fade is gone 1.2 s after that.
		Host.Run(0.5f);
		Assert.InRange(fade.guiTexture.color.a, 0.45f, 0.55f);
		Host.Run(0.6f);
		Assert.Equal(1, fade.guiTexture.color.a);
		Host.Run(0.2f);
		Assert.Equal("Next", Application.loadedLevelName);
		Assert.True(fade != null);
		Host.Run(1.2f);
		Assert.True(fade == null);
	}
}
