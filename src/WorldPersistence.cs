/*
 * Reads and writes files in one folder. Single floats are stored as invariant round-trip text, and
 * the modified blocks as one "x y z type" line each in blocks.txt. Saving the blocks rewrites the
 * whole file, and the type is read back with Enum.Parse, which accepts a name or a number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Syravia.MathLib;

namespace Syravia.Terrain.chunk
{
	/// The world's files: single values and the modified blocks ("x y z type" lines).
	public class WorldPersistence
	{
		const string BlocksFile = "blocks.txt";

		string folder;

		public WorldPersistence(string folder)
		{
			this.folder = folder;
		}

		public void Save(string file, float value)
		{
			// The "R" format keeps every digit, so LoadFloat returns the identical float, and the
			// invariant culture always writes '.' as the separator.
			File.WriteAllText(Path.Combine(folder, file), value.ToString("R", CultureInfo.InvariantCulture));
		}

		public float LoadFloat(string file)
		{
			return float.Parse(File.ReadAllText(Path.Combine(folder, file)), CultureInfo.InvariantCulture);
		}

		public void SaveBlocks(Dictionary<Vector3i, Block> blocks)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<Vector3i, Block> pair in blocks)
			{
				lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", pair.Key.x, pair.Key.y, pair.Key.z, pair.Value.type));
			}
			File.WriteAllLines(Path.Combine(folder, BlocksFile), lines.ToArray());
		}

		public Dictionary<Vector3i, Block> LoadBlocks()
		{
			Dictionary<Vector3i, Block> blocks = new Dictionary<Vector3i, Block>(new Vector3iEqualityComparer());
			string path = Path.Combine(folder, BlocksFile);
			// If no file exists yet, there are no changes and the map is empty.
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					// Each line must hold four fields separated by single spaces; a line with
					// fewer throws.
					string[] parts = line.Split(' ');
					Vector3i pos = new Vector3i(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture), int.Parse(parts[2], CultureInfo.InvariantCulture));
					blocks[pos] = new Block((BlockTypes)Enum.Parse(typeof(BlockTypes), parts[3]));
				}
			}
			return blocks;
		}
	}
}
