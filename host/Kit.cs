// Host example: small helpers that the scene builders use to lay out objects as the editor would.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Kit
{
	/// <summary>
	/// Adds a RectTransform at creation, so every object built here carries one, including world
	/// objects. With a null parent the object stays at the scene root. The active flag goes to
	/// SetActive, so false builds the object already inactive.
	/// </summary>
	public static GameObject Go(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name, typeof(RectTransform));
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Runs the optional setter on the new component before returning it, so a builder can add and
	/// wire a component in one expression. With no setter, only the component is added.
	/// </summary>
	public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	public static GameObject CanvasGo(string name, GameObject parent = null, bool enabled = true)
	{
		GameObject go = Go(name, parent);
		Add<Canvas>(go).enabled = enabled;
		return go;
	}

	public static Text Label(string name, GameObject parent, string text = "", bool active = true)
	{
		return Add<Text>(Go(name, parent, active), t => t.text = text);
	}

	public static Button Btn(string name, GameObject parent, UnityAction click)
	{
		Button b = Add<Button>(Go(name, parent));
		b.onClick.AddListener(click);
		return b;
	}

	public static GameObject Sound(string name, GameObject parent = null)
	{
		GameObject go = Go(name, parent);
		Add<AudioSource>(go);
		return go;
	}

	public static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Sets the radius and trigger flag through Add's setter. With trigger left at false the
	/// collider is solid.
	/// </summary>
	public static T Collide<T>(GameObject go, float radius, bool trigger = false) where T : Collider
	{
		return Add<T>(go, c => { c.radius = radius; c.isTrigger = trigger; });
	}
}
