using System;
using UnityEngine;
using Xunit;

// The scripts keep game state in statics: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds the few objects a scene would hold and drives the engine stand-in, a fresh run per test.
/// </summary>
public abstract class Scene : IDisposable
{
	protected Scene ()
	{
		Engine.Reset ();
	}

	public void Dispose ()
	{
		Engine.Reset ();
	}

	/// <summary>An inactive object: add its scripts, fill their fields, then SetActive (true), as a
	/// scene load wakes them.</summary>
	protected static GameObject Obj (string name, string tag = "Untagged")
	{
		var g = new GameObject (name);
		g.SetActive (false);
		g.tag = tag;
		return g;
	}

	/// <summary>An object with a GUITexture over the screen pixels x..x+w, y..y+h.</summary>
	protected static GUITexture Gui (string name, float x, float y, float w = 40, float h = 40)
	{
		var g = new GameObject (name);
		g.transform.localScale = Vector3.zero;
		GUITexture t = g.AddComponent<GUITexture> ();
		t.pixelInset = new Rect (x, y, w, h);
		return t;
	}

	protected static Texture2D[] Textures (int count = 2)
	{
		var t = new Texture2D[count];
		for (int i = 0; i < count; i++)
			t [i] = new Texture2D (1, 1);
		return t;
	}

	protected static Touch Finger (TouchPhase phase, float x, float y, int id = 0, float dx = 0, float dy = 0)
	{
		return new Touch { fingerId = id, phase = phase, position = new Vector2 (x, y), deltaPosition = new Vector2 (dx, dy) };
	}

	/// <summary>A touch that begins and ends at the point, a frame each.</summary>
	protected static void Tap (float x, float y)
	{
		Input.SetTouches (Finger (TouchPhase.Began, x, y));
		Engine.Step ();
		Input.SetTouches (Finger (TouchPhase.Ended, x, y));
		Engine.Step ();
	}

	/// <summary>A key or named button held for one frame, then released.</summary>
	protected static void Press (string key)
	{
		Input.SetKey (key, true);
		Engine.Step ();
		Input.SetKey (key, false);
		Engine.Step ();
	}

	protected static void NoErrors ()
	{
		Assert.Empty (Engine.Errors);
	}
}
