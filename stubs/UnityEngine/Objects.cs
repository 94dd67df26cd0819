// Stand-in of the game engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform. Instantiate copies a template with its children and
// components (public fields copied, references that lead inside the copy re-pointed), Destroy takes
// effect at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Instantiate hands the template's root object to Engine.CloneHierarchy and takes the copy out
	/// of the returned map. Each component's CloneFor makes its copy and Remap re-points that
	/// copy's fields. A GameObject keeps its Transform as its first component, and AddComponent
	/// swaps it for a RectTransform when asked.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		internal bool dying;

		public virtual string name { get; set; }

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject root = original is Component ? ((Component)(Object)original).gameObject : (GameObject)(Object)original;
			Dictionary<Object, Object> map = Engine.CloneHierarchy(root);
			return (T)map[original];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			Transform t = copy is Component ? ((Component)(Object)copy).transform : ((GameObject)(Object)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		/// <summary>The components of this type on the scene's objects, active ones only unless asked.</summary>
		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Component
		{
			return Engine.SceneObjects.Where(o => includeInactive || o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
		}

		public static void Destroy(Object obj)
		{
			if (obj is null) return;
			Engine.toDestroy.Add(obj);
			// A script whose object is to go gets no more messages, though the object stays until
			// the frame ends.
			obj.dying = true;
			if (obj is GameObject)
				foreach (GameObject g in Engine.Hierarchy((GameObject)obj))
					foreach (Component c in g.components) c.dying = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !(o is null) && !o.destroyed;
		}

		public override bool Equals(object other)
		{
			// Unity's Equals treats a destroyed object as equal to null, but here it compares
			// references only.
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isPrefab;
		string tagValue = "Untagged";

		public GameObject() : this("GameObject")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObjectValue = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get { return activeSelfValue && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public string tag
		{
			get { return tagValue; }
			// Any tag is kept here, while Unity throws for a tag that is not defined.
			set { tagValue = value; }
		}

		public bool CompareTag(string t)
		{
			return tagValue == t;
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			// Deactivating an object stops the coroutines of the scripts under it, as the engine does.
			if (!value) Engine.StopCoroutinesUnder(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) || type == typeof(Transform))
			{
				if (type == typeof(Transform) || transform is RectTransform) return transform;
				RectTransform rt = new RectTransform();
				rt.TakeOver(transform);
				components[0] = rt;
				return rt;
			}
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour) Engine.Awaken((MonoBehaviour)c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObjectValue = this;
			components.Add(c);
			if (c is MonoBehaviour && !isPrefab) Engine.behaviours.Add((MonoBehaviour)c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T) found.Add((T)(object)c);
			return found.ToArray();
		}

		/// <summary>The active objects of the scene that carry this tag, in creation order.</summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, while Unity throws.
			return Engine.objects.Where(o => !o.destroyed && o.tag == tag && o.activeInHierarchy).ToArray();
		}

		/// <summary>The first active object of the scene with this name.</summary>
		public static GameObject Find(string name)
		{
			// A name containing '/' is matched whole here, while Unity reads it as a path in the
			// hierarchy.
			return Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectValue;

		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue.transform; } }

		public override string name
		{
			get { return gameObjectValue.name; }
			set { gameObjectValue.name = value; }
		}

		public string tag
		{
			get { return gameObjectValue.tag; }
			set { gameObjectValue.tag = value; }
		}

		public bool CompareTag(string t)
		{
			return gameObjectValue.CompareTag(t);
		}

		public T GetComponent<T>()
		{
			return gameObjectValue.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObjectValue.GetComponent(type);
		}

		/// <summary>The copy of this component for the object go of a copied hierarchy.</summary>
		internal virtual Component CloneFor(GameObject go)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObjectValue = go;
			return c;
		}

		/// <summary>Points the copy's references into the copied hierarchy.</summary>
		internal virtual void Remap(Dictionary<Object, Object> map)
		{
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field here, so setting it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.PendingInvoke { owner = this, method = methodName, at = Time.timeValue + time });
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				if (t.Assembly == typeof(MonoBehaviour).Assembly) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly) yield return f;
			}
		}

		/// <summary>A script is copied as the engine copies it: a new instance, then its public fields.</summary>
		internal override Component CloneFor(GameObject go)
		{
			MonoBehaviour c = (MonoBehaviour)Activator.CreateInstance(GetType());
			c.gameObjectValue = go;
			c.enabled = enabled;
			// Only public fields are copied here, while Unity also copies private fields marked
			// SerializeField.
			foreach (FieldInfo f in SerializedFields(GetType()))
			{
				object v = f.GetValue(this);
				if (v is Array) v = ((Array)v).Clone();
				f.SetValue(c, v);
			}
			return c;
		}

		internal override void Remap(Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(GetType()))
			{
				object v = f.GetValue(this);
				if (v is Object && map.ContainsKey((Object)v)) f.SetValue(this, map[(Object)v]);
				Array a = v as Array;
				if (a != null)
					for (int i = 0; i < a.Length; i++)
						if (a.GetValue(i) is Object && map.ContainsKey((Object)a.GetValue(i))) a.SetValue(map[(Object)a.GetValue(i)], i);
			}
		}
	}

	public class Transform : Component
	{
		internal Transform parentValue;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void TakeOver(Transform old)
		{
			gameObjectValue = old.gameObjectValue;
			localPosition = old.localPosition;
			localRotation = old.localRotation;
			localScale = old.localScale;
			parentValue = old.parentValue;
			children = old.children;
			foreach (Transform c in children) c.parentValue = this;
			if (parentValue != null) parentValue.children[parentValue.children.IndexOf(old)] = this;
		}

		public Transform parent
		{
			get { return parentValue; }
			set { SetParent(value); }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Vector3 lossyScale
		{
			get { return parentValue is null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); }
		}

		public Quaternion rotation
		{
			get { return parentValue is null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue is null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 position
		{
			get { return parentValue is null ? localPosition : parentValue.position + parentValue.rotation * Vector3.Scale(parentValue.lossyScale, localPosition); }
			set
			{
				if (parentValue is null)
				{
					localPosition = value;
					return;
				}
				Vector3 local = Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
				Vector3 s = parentValue.lossyScale;
				localPosition = new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
			}
		}

		public Vector3 localEulerAngles
		{
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Keeps the world position, as the engine's SetParent does by default.</summary>
		public void SetParent(Transform p)
		{
			// Only position and rotation are kept here, while Unity also changes localScale to
			// keep the world scale.
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentValue != null) parentValue.children.Remove(this);
			parentValue = p;
			if (p != null) p.children.Add(this);
			position = pos;
			rotation = rot;
		}

		public void DetachChildren()
		{
			foreach (Transform c in children.ToArray()) c.SetParent(null);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	/// <summary>What StartCoroutine hands back; a coroutine may wait on another.</summary>
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double waitUntil;
		internal bool done;
		internal object waitingOn;
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
