// Stand-in for the Unity engine (UnityEngine): Object (name, null when destroyed, Destroy, Instantiate, Find). Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objName = "";
		internal bool destroyed;
		internal static readonly List<Object> pendingDestroy = new List<Object>();

		public virtual string name { get { return objName; } set { objName = value; } }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other == null ? destroyed : other is Object && this == (Object)other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Destroy: at the end of the frame.
		public static void Destroy(Object obj) { if (!IsNull(obj) && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj); }
		internal virtual void DestroyNow() { destroyed = true; }
		internal static void FlushDestroyed() {
			while (pendingDestroy.Count > 0) {
				Object[] batch = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in batch) if (!IsNull(o)) o.DestroyNow();
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			go.keep = true;
		}

		// Live scene objects (active in hierarchy) in creation order; the array has the asked element type.
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.all) {
				if (!go.activeInHierarchy) continue;
				// Only components are gathered here, so asking for typeof(GameObject) gives an
				// empty array in this stub, unlike Unity, which returns the active GameObjects.
				foreach (Component c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result[i] = found[i];
			return result;
		}
		public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		// Instantiate: a GameObject is cloned with its children and a copy of each component's fields;
		// references into the cloned hierarchy point to the clones. A Component gives its clone's component.
		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation) {
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = src.CloneTree(map, null);
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Value is Component && !(pair.Value is Transform)) CopyFields(pair.Value, pair.Value.GetType(), map, 0);
			root.name = src.name + "(Clone)";
			if (place) { root.transform.position = position; root.transform.rotation = rotation; }
			root.Refresh();
			return (Object)map[original];
		}

		internal Object CloneRaw() {
			Object o = (Object)MemberwiseClone();
			o.destroyed = false;
			o.ResetClone();
			return o;
		}
		internal virtual void ResetClone() { }

		/// <summary>
		/// Every instance field of the component's own classes is copied here, private unmarked
		/// ones, dictionaries and delegates included, unlike Unity's Instantiate, which carries
		/// over only serialized fields and leaves the rest as a fresh instance would have them.
		/// </summary>
		static void CopyFields(object obj, Type type, Dictionary<object, object> map, int depth) {
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(obj, CopyValue(f.GetValue(obj), map, depth));
		}

		// Engine objects are remapped (or shared); arrays, lists, dictionaries and [Serializable] classes are copied.
		static object CopyValue(object v, Dictionary<object, object> map, int depth) {
			if (v == null) return null;
			object done;
			if (map.TryGetValue(v, out done)) return done;
			if (v is Object || depth > 10) return v;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string) return v;
			if (v is Delegate) {
				Delegate result = null;
				foreach (Delegate d in ((Delegate)v).GetInvocationList()) {
					object target;
					Delegate one = d.Target != null && map.TryGetValue(d.Target, out target) ? Delegate.CreateDelegate(d.GetType(), target, d.Method) : d;
					result = Delegate.Combine(result, one);
				}
				return result;
			}
			if (v is Array) {
				Array a = (Array)((Array)v).Clone();
				map[v] = a;
				if (a.Rank == 1) for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return a;
			}
			if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(List<>) || t.GetGenericTypeDefinition() == typeof(Dictionary<,>))) {
				object c = Activator.CreateInstance(t);
				map[v] = c;
				if (v is IList) foreach (object e in (IList)v) ((IList)c).Add(CopyValue(e, map, depth + 1));
				else foreach (DictionaryEntry e in (IDictionary)v) ((IDictionary)c)[e.Key] = CopyValue(e.Value, map, depth + 1);
				return c;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false)) {
				object c = t.IsValueType ? v : memberwiseClone.Invoke(v, null);
				if (!t.IsValueType) map[v] = c;
				CopyFields(c, t, map, depth + 1);
				return c;
			}
			return v;
		}
		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
	}
}
