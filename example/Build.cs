// Small makers for the scene builders: objects, pictures, texts and buttons as a Unity scene holds them.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Build
{
	/// <summary>
	/// A new object under parent (or at the root), placed at x, y from the parent.
	/// </summary>
	public static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject obj = new GameObject (name);
		if (parent != null) {
			obj.transform.SetParent (parent.transform);
		}
		// World position is the parent's plus the offset: a parent at 100, 50 with x 10 gives 110,
		// 50; without a parent the offset is from the origin.
		obj.transform.position = (parent != null ? parent.transform.position : Vector3.zero) + new Vector3 (x, y, 0);
		obj.SetActive (active);
		return obj;
	}

	/// <summary>
	/// An object showing a picture; the art is a blank placeholder named like the object.
	/// </summary>
	public static Image Img (string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		Image image = Obj (name, parent, x, y, active).AddComponent<Image> ();
		image.sprite = Art (name);
		return image;
	}

	public static Text Txt (string name, GameObject parent, string text = "", bool active = true)
	{
		Text label = Obj (name, parent, 0, 0, active).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A picture with a Button whose listener is what the scene's inspector would give it.
	/// </summary>
	public static Button Btn (string name, GameObject parent, UnityAction onClick, float x = 0, float y = 0, bool active = true)
	{
		Button button = Img (name, parent, x, y, active).gameObject.AddComponent<Button> ();
		button.onClick.AddListener (onClick);
		return button;
	}

	public static T Add<T> (string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) where T : Component, new ()
	{
		return Obj (name, parent, x, y, active).AddComponent<T> ();
	}

	public static Sprite Art (string name)
	{
		return Resources.Load<Sprite> (name);
	}

	public static Sprite[] Arts (string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) {
			// Sprites are named "name 0" up to "name count-1", so Arts ("Sound", 2) loads "Sound
			// 0" and "Sound 1"; count 0 gives an empty array.
			sprites [i] = Art (name + " " + i);
		}
		return sprites;
	}
}
