// Stand-in of the game engine's rendering, sound and animation. Nothing is drawn or played: each
// part keeps what is set on it. Animation clips are registered by the scene (length, loop, events)
// and their events call the object's methods as the clip's time passes; a clip may leave its
// object at a scale when it ends (a panel shut or opened), and an object's default clip plays by
// itself when no script plays another.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(string name)
		{
			this.name = name;
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
			floats = new Dictionary<string, float>(source.floats);
		}

		public void SetFloat(string property, float value)
		{
			floats[property] = value;
		}

		public float GetFloat(string property)
		{
			float v;
			return floats.TryGetValue(property, out v) ? v : 0;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		Material instance;

		public Material sharedMaterial
		{
			get { return shared; }
			set
			{
				shared = value;
				instance = null;
			}
		}

		/// <summary>This renderer's own copy of its material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (instance == null)
				{
					instance = new Material(shared ?? new Material("Default"));
					shared = instance;
				}
				return instance;
			}
			set { sharedMaterial = value; }
		}

		internal override Component CloneFor(GameObject go)
		{
			Renderer r = (Renderer)base.CloneFor(go);
			r.instance = null;
			return r;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];

		public void RecalculateNormals()
		{
			normals = vertices.Select(v => v.normalized).ToArray();
		}

		public void RecalculateBounds()
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();

		internal override Component CloneFor(GameObject go)
		{
			MeshFilter f = (MeshFilter)base.CloneFor(go);
			f.mesh = new Mesh { vertices = (Vector3[])mesh.vertices.Clone(), normals = (Vector3[])mesh.normals.Clone() };
			return f;
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class AudioSettings
	{
		/// <summary>A stand-in output rate: no sound device here.</summary>
		public static int outputSampleRate = 48000;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float time;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		class Clip
		{
			public float length;
			public bool loop;
			public Vector3? pose;
			public List<(float time, string method)> events = new List<(float, string)>();
		}

		Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		bool played;

		/// <summary>The default clip: it plays by itself when no script has played another.</summary>
		public string clip;

		/// <summary>Registers a clip: its length in seconds, whether it loops, and its events as pairs of
		/// time and method name.</summary>
		public void AddClip(string name, float length, bool loop, params (float time, string method)[] events)
		{
			Clip c = new Clip { length = length, loop = loop };
			c.events.AddRange(events.OrderBy(e => e.time));
			clips[name] = c;
		}

		/// <summary>The scale that the clip leaves the object at when it ends (a panel's opening or closing).</summary>
		public void Pose(string name, Vector3 scale)
		{
			clips[name].pose = scale;
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		/// <summary>Plays the clip from its start and stops the others; a clip already playing goes on.</summary>
		public bool Play(string name)
		{
			AnimationState s = this[name];
			played = true;
			if (s.playing) return true;
			foreach (AnimationState o in states.Values) o.playing = false;
			s.playing = true;
			s.time = 0;
			Fire(name, -1, 0);
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) s.playing = false;
		}

		void Fire(string name, float from, float to)
		{
			Clip c;
			if (!clips.TryGetValue(name, out c)) return;
			foreach (var e in c.events.ToArray())
				if (e.time > from && e.time <= to && this[name].playing && !destroyed) Engine.SendMessage(gameObject, e.method);
		}

		internal void Advance(float dt)
		{
			if (!enabled) return;
			if (!played && clip != null) Play(clip);
			foreach (AnimationState s in states.Values.ToArray())
			{
				if (!s.playing) continue;
				Clip c;
				if (!clips.TryGetValue(s.name, out c)) c = new Clip { length = 1 };
				float from = s.time;
				s.time += dt * s.speed;
				if (s.time < c.length)
				{
					Fire(s.name, from, s.time);
					continue;
				}
				Fire(s.name, from, c.length);
				if (!c.loop || c.length <= 0)
				{
					s.playing = false;
					if (c.pose.HasValue) transform.localScale = c.pose.Value;
					continue;
				}
				s.time -= c.length;
				Fire(s.name, -1, s.time);
			}
		}

		internal override Component CloneFor(GameObject go)
		{
			Animation a = (Animation)base.CloneFor(go);
			a.clips = clips;
			a.states = new Dictionary<string, AnimationState>();
			a.played = false;
			return a;
		}
	}
}
