// Stand-in for the Unity engine: sound, animation, rendering, UI and resources, reduced to the
// state the game's scripts set and read; what a player would see or hear is printed instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		float level = 1, end;

		public float volume
		{
			get => level;
			set
			{
				level = value;
				Engine.Print($"{gameObject.name} volume {value}");
			}
		}

		public bool isPlaying => Time.time < end;

		public void Play()
		{
			end = Time.time + clip.length;
			Engine.Print($"{gameObject.name} plays {clip}");
		}

		public void Stop()
		{
			if (isPlaying)
				Engine.Print(gameObject.name + " stops");
			end = 0;
		}
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

		public void SetBool(string name, bool value)
		{
			if (value != GetBool(name))
				Engine.Print($"{gameObject.name} {name} {value}");
			bools[name] = value;
		}
	}

	public class AnimationClip : Object { }

	public class Animation : Component
	{
		public AnimationClip clip;

		public void Play() => Play(clip.name);

		public void Play(string animation) => Engine.Print($"{gameObject.name} plays {animation}");
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Only prints the force. The body never moves, unlike Unity.
		/// </summary>
		public void AddForce(Vector3 force) => Engine.Print($"{gameObject.name} pushed by {force}");
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

		public static Color operator +(Color p, Color q) => new Color(p.r + q.r, p.g + q.g, p.b + q.b, p.a + q.a);
		public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
	}

	public class Material : Object
	{
		public Color color;
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
		public bool interactable, blocksRaycasts;
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>
		/// Reads Resources/&lt;path&gt;.* beside the running program; null where there is none.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			// Only text assets: any other T gives null here, where Unity would load that asset
			// type.
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("Log: " + message);
	}

	public static class Application
	{
		public static bool quit;

		public static void Quit()
		{
			quit = true;
			Engine.Print("Quit");
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		string shown;

		public string text
		{
			get => shown;
			set
			{
				if (value != shown)
					Engine.Print($"{gameObject.name}: {value}");
				shown = value;
			}
		}
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Image : Component
	{
		public Color color;
	}
}
