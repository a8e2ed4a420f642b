/*
 * Base class of the test classes. Each test gets a new Commands on its own folder, runs command
 * lines through Do and reads scene objects by name. Parallel runs are turned off for the assembly,
 * since static state such as TerrainLoader.Exploring and Host.log is shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene in a save folder of its own and drives it as a player would.
/// </summary>
public class Play : IDisposable
{
	/// <summary>
	/// Tests that build a second Commands on this folder read what the first one saved.
	/// </summary>
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
	protected Commands game;

	public Play()
	{
		// Exploring is static and a test may set it, so it is cleared before each scene is built.
		TerrainLoader.Exploring = false;
		game = new Commands(folder);
	}

	public void Dispose()
	{
		// Recursive delete removes every file written during the test.
		Directory.Delete(folder, true);
	}

	protected void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			game.Run(line);
		}
	}

	protected GameObject Get(string name)
	{
		return game.scene[name];
	}

	protected T Get<T>(string name) where T : Component
	{
		return game.scene[name].GetComponent<T>();
	}

	protected float Health(string name)
	{
		return Get<Health>(name).curHealth;
	}

	// 0 health, 1 breath, 2 mana.
	protected CharStat Stat(int index)
	{
		return Get("Player").GetComponents<CharStat>()[index];
	}

	protected int Count(string item)
	{
		return Get<InventoryCollector>("Inventory").Count(item);
	}

	protected static List<string> Log
	{
		get { return Host.log; }
	}
}
