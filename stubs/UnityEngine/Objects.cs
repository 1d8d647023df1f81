// Stand-in for the game engine's object model (UnityEngine): objects, game objects, components,
// behaviours and transforms, with messages by method name, Instantiate and deferred Destroy.
// Only the members the game's scripts and the console host call. The frame loop is in Engine.cs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model: destroyed objects compare equal to null, Instantiate copies a
	/// whole tree and points its references at the copy, Destroy is deferred, messages go by method
	/// name, and transforms are relative to their parent.
	/// </summary>
	public enum Space { World, Self }

	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && this == null; }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		/// <summary>Clones the whole tree of the original's game object; references inside the tree
		/// are pointed at the clone's parts, and the clone's behaviours get Awake.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.CopyTree(null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object part in map.Values.ToList())
				if (part is Component c && !(c is Transform)) Engine.Remap(c, map);
			foreach (Object part in map.Values.ToList())
				if (part is MonoBehaviour b) Engine.Call(b, "Awake");
			return map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = (copy as GameObject ?? ((Component)copy).gameObject).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) { Engine.pendingDestroy.Add(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live;
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		/// <summary>A game object in the live scene; with prefab true, or under a prefab parent, it is
		/// kept out of the scene and serves only as an original for Instantiate.</summary>
		public GameObject(string name, Transform parent = null, bool prefab = false)
		{
			this.name = name;
			live = parent != null ? parent.gameObject.live : !prefab;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (parent != null) transform.SetParent(parent);
			if (live) Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes here, while Unity also sends OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (live && c is MonoBehaviour b) Engine.Call(b, "Awake");
			return c;
		}

		public static GameObject Find(string name)
		{
			// The whole name must match here, while Unity also accepts a path of names joined by
			// '/'.
			return Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToList()) Engine.Call(c, methodName, value);
		}

		public void SendMessageUpwards(string methodName, object value = null)
		{
			for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value);
		}

		public void BroadcastMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			SendMessage(methodName, value);
			foreach (Transform child in transform.children.ToList()) child.gameObject.BroadcastMessage(methodName, value);
		}

		internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name, null);
			if (parent != null) copy.transform.SetParent(parent);
			copy.tag = tag;
			copy.active = active;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component clone = (Component)c.ShallowCopy();
				clone.gameObject = copy;
				if (clone is Behaviour b) b.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in transform.children) child.gameObject.CopyTree(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Time.time + time }); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Any(p => p.target == (object)this && p.method == methodName); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(p => p.target == (object)this && p.method == methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale;
				Vector3 p = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(x, y, z);
			else rotation = Quaternion.Euler(x, y, z) * rotation;
		}
		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
	}
}
