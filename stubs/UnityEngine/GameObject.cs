// Stand-in for the Unity engine (UnityEngine): GameObject and Component (active state, components, find, messages). Not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>(); // scene objects, creation order
		internal readonly List<Component> components = new List<Component>();
		readonly Transform tf;
		bool selfActive = true;
		internal bool isAsset, liveActive, keep;

		/// <summary>
		/// Any string is accepted in this stub; Unity rejects tags that are not defined in the Tag
		/// Manager.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// Any int is kept in this stub; Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }
		public Transform transform { get { return tf; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && (tf.parent == null || tf.parent.gameObject.activeInHierarchy); } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { Refresh(); }
		internal GameObject(string name, bool asset) {
			this.name = name;
			isAsset = asset;
			tf = new Transform();
			tf.go = this;
			components.Add(tf);
			if (!asset) all.Add(this);
		}

		public void SetActive(bool value) {
			if (selfActive == value) return;
			selfActive = value;
			Refresh();
		}

		// Runs Awake/OnEnable or OnDisable when the object's live state changes, then does the same for its children.
		internal void Refresh() {
			bool now = !destroyed && !isAsset && activeInHierarchy;
			if (now == liveActive) return;
			liveActive = now;
			foreach (Component c in components.ToArray()) {
				if (liveActive != now || c.destroyed) continue;
				if (c is MonoBehaviour) { if (now) ((MonoBehaviour)c).Activate(); else ((MonoBehaviour)c).Deactivate(); }
				else c.OnLive(now);
			}
			foreach (Transform child in tf.children.ToArray()) child.gameObject.Refresh();
		}

		internal void SetAsset(bool asset) {
			if (isAsset != asset) { isAsset = asset; if (asset) all.Remove(this); else all.Add(this); }
			foreach (Transform child in tf.children) child.gameObject.SetAsset(asset);
		}

		internal override void DestroyNow() {
			if (destroyed) return;
			if (tf.parent != null) tf.parent.children.Remove(tf);
			tf.parentT = null;
			DestroyTree();
		}
		void DestroyTree() {
			bool wasLive = liveActive;
			liveActive = false;
			foreach (Component c in components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) { if (wasLive) mb.Deactivate(); else mb.StopAllCoroutines(); }
			}
			foreach (Transform child in tf.children.ToArray()) child.gameObject.DestroyTree();
			foreach (Component c in components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && !mb.destroyed) mb.Call("OnDestroy");
				c.destroyed = true;
			}
			destroyed = true;
			all.Remove(this);
		}

		internal GameObject CloneTree(Dictionary<object, object> map, Transform parent) {
			GameObject c = new GameObject(name, false);
			c.tag = tag; c.layer = layer; c.selfActive = selfActive;
			map[this] = c; map[tf] = c.tf;
			c.tf.localPosition = tf.localPosition; c.tf.localRotation = tf.localRotation; c.tf.localScale = tf.localScale;
			if (parent != null) { c.tf.parentT = parent; parent.children.Add(c.tf); }
			foreach (Component comp in components) {
				if (comp is Transform || comp.destroyed) continue;
				Component cc = (Component)comp.CloneRaw();
				cc.go = c;
				c.components.Add(cc);
				map[comp] = cc;
			}
			foreach (Transform child in tf.children) child.gameObject.CloneTree(map, c.tf);
			return c;
		}

		// Components
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			if (destroyed || type == typeof(Transform) || type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) {
				Debug.LogError("AddComponent: cannot add " + type.Name + " to " + name);
				return null;
			}
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (liveActive) { if (c is MonoBehaviour) ((MonoBehaviour)c).Activate(); else c.OnLive(true); }
			return c;
		}
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type) {
			foreach (Component c in components) if ((c.GetType().Name == type || c.GetType().FullName == type) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return Collect<T>(typeof(T), true, false, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive = false) { Component[] r = Collect<Component>(type, includeInactive, true, true); return r.Length > 0 ? r[0] : null; }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Collect<T>(typeof(T), includeInactive, true, false); }

		T[] Collect<T>(Type type, bool includeInactive, bool children, bool firstOnly) {
			List<Component> found = new List<Component>();
			Collect(type, includeInactive, children, firstOnly, found);
			T[] r = new T[found.Count];
			for (int i = 0; i < r.Length; i++) r[i] = (T)(object)found[i];
			return r;
		}
		void Collect(Type type, bool includeInactive, bool children, bool firstOnly, List<Component> found) {
			if (children && !includeInactive && !activeInHierarchy) return;
			foreach (Component c in components) {
				if (!type.IsInstanceOfType(c) || c.destroyed) continue;
				found.Add(c);
				if (firstOnly) return;
			}
			if (!children) return;
			foreach (Transform child in tf.children) {
				child.gameObject.Collect(type, includeInactive, true, firstOnly, found);
				if (firstOnly && found.Count > 0) return;
			}
		}

		// Find: active scene objects.
		public static GameObject Find(string name) {
			// A name containing '/' is matched as a whole in this stub; Unity treats it as a path
			// through the hierarchy.
			foreach (GameObject go in all) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in all) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		// Messages: every MonoBehaviour of the object (disabled ones too), not to inactive objects.
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver) NoReceiver(methodName);
		}
		void NoReceiver(string methodName) { Debug.LogError("SendMessage " + methodName + " has no receiver!"); }
		bool Deliver(string methodName, object value) {
			if (!liveActive) return false;
			bool any = false;
			foreach (Component c in components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed) any |= mb.Message(methodName, value);
			}
			return any;
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go == null ? null : go.transform; } }
		public override string name { get { return go == null ? base.name : go.name; } }
		internal virtual void OnLive(bool live) { }

		internal override void DestroyNow() {
			if (destroyed) return;
			if (this is Transform) { Debug.LogError("Destroying the Transform component is not allowed."); return; }
			MonoBehaviour mb = this as MonoBehaviour;
			if (mb != null) {
				mb.Deactivate();
				if (mb.awoken) mb.Call("OnDestroy");
			}
			if (go != null) go.components.Remove(this);
			destroyed = true;
		}

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	}
}
