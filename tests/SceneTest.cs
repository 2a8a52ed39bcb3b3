using System;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene and one clock, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the editor's part: each test starts in an empty scene and builds its objects there.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Application.LoadLevel (0);
	}

	protected static GameObject Inactive (string name)
	{
		GameObject inactive = new GameObject (name);
		inactive.SetActive (false);
		return inactive;
	}

	/// <summary>
	/// Adds the script to a new inactive object, sets its fields as the editor would, then
	/// activates the object, which runs OnEnable.
	/// </summary>
	protected static MonoBehaviour Enable (Type script, params (string field, object value)[] fields)
	{
		GameObject holder = Inactive (script.Name);
		MonoBehaviour behaviour = (MonoBehaviour)typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (script).Invoke (holder, null);
		foreach ((string field, object value) in fields)
			script.GetField (field).SetValue (behaviour, value);
		holder.SetActive (true);
		return behaviour;
	}
}
