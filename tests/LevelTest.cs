using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on the example host's level, as Play loads it, and plays it with the host's input lines.
public class LevelTest {

	protected SpawnEnemies Spawner;
	protected GameObject Player;

	/// <summary>
	/// Each test reloads the level and clears the quit flag, so no state carries over between
	/// tests.
	/// </summary>
	public LevelTest () {
		Program.Setup();
		Engine.QuitRequested = false;
		Application.LoadLevel("Level");
		Spawner = Find<SpawnEnemies>("EnemySpawner");
		Player = GameObject.FindWithTag("Player");
	}

	protected static string Play (string line) {
		return Program.Run(line);
	}

	protected static T Find<T> (string name) {
		// Throws if no object has that name.
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static GameObject Spawn (GameObject prefab, float x, float z) {
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, 1, z), Quaternion.identity);
	}
}
