using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test begins an empty scene and plays the engine's part on it.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		GameObject.BeginScene();
	}

	protected static GameObject Add(string name, GameObject parent, Vector3 position, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent?.transform;
		go.transform.localPosition = position;
		return go;
	}

	protected static void Step(GameObject go, int steps)
	{
		for (int i = 0; i < steps; i++)
			go.SendMessage("FixedUpdate");
	}
}
