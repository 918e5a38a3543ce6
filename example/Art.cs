using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Placeholder art made in code: small named sprites and silent clips of a given length, one of each name.
public static class Art {
	static Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
	static Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	public static Sprite Sprite(string name) {
		Sprite sprite;
		if (!sprites.TryGetValue(name, out sprite) || sprite == null) {
			Texture2D texture = new Texture2D(4, 4);
			texture.name = name;
			sprite = UnityEngine.Sprite.Create(texture, new Rect(0, 0, 4, 4), new Vector2(.5f, .5f));
			sprite.name = name;
			sprites[name] = sprite;
		}
		return sprite;
	}

	// The length counts only when the name is first asked for.
	public static AudioClip Clip(string name, float seconds = 1f) {
		AudioClip clip;
		if (!clips.TryGetValue(name, out clip) || clip == null) {
			clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
			clips[name] = clip;
		}
		return clip;
	}

	public static Sprite[] Sprites(string prefix, int count) {
		Sprite[] list = new Sprite[count];
		for (int i = 0; i < count; i++)
			list[i] = Sprite(prefix + i);
		return list;
	}

	public static AudioClip[] Clips(string prefix, int count, float seconds = 1f) {
		AudioClip[] list = new AudioClip[count];
		for (int i = 0; i < count; i++)
			list[i] = Clip(prefix + i, seconds);
		return list;
	}

	// Every public Sprite or AudioClip field of the script that is still empty gets the art named
	// prefix + the field's name, as the inspector would have them dragged in.
	public static T Fill<T>(T script, string prefix) where T : Component {
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (field.GetValue(script) != null)
				continue;
			if (field.FieldType == typeof(Sprite))
				field.SetValue(script, Sprite(prefix + field.Name));
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, Clip(prefix + field.Name));
		}
		return script;
	}
}
