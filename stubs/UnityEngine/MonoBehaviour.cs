// Stand-in for the Unity engine (UnityEngine): Behaviour, MonoBehaviour (lifecycle by reflection, messages, coroutines) and yield instructions. Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Behaviour : Component {
		bool enabledFlag = true;
		public bool enabled {
			get { return enabledFlag; }
			set { if (enabledFlag != value) { enabledFlag = value; EnabledChanged(); } }
		}
		internal virtual void EnabledChanged() { }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, onEnabled;

		internal override void ResetClone() { awoken = started = onEnabled = false; go = null; }
		internal override void EnabledChanged() {
			if (go == null || !go.liveActive || !awoken || destroyed) return;
			if (enabled && !onEnabled) { onEnabled = true; Call("OnEnable"); }
			else if (!enabled && onEnabled) { onEnabled = false; Call("OnDisable"); }
		}
		internal void Activate() {
			if (!awoken) { awoken = true; Call("Awake"); }
			if (enabled && !onEnabled && go.liveActive && !destroyed) { onEnabled = true; Call("OnEnable"); }
		}
		internal void Deactivate() {
			if (onEnabled) { onEnabled = false; Call("OnDisable"); }
			StopAllCoroutines();
		}
		internal void RunStart() {
			started = true;
			IEnumerator routine = Call("Start") as IEnumerator;
			if (routine != null) StartCoroutine(routine);
		}

		// Magic methods and messages are found by name, private ones too, most derived first.
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, int parameters) {
			(Type, string, int) key = (type, name, parameters);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition) { found = m; break; }
			methods[key] = found;
			return found;
		}
		internal object Call(string name) {
			MethodInfo m = FindMethod(GetType(), name, 0);
			return m == null ? null : CallMethod(m, null);
		}
		object CallMethod(MethodInfo m, object[] args) {
			try { return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { FrameDriver.Report(e); return null; }
		}
		internal bool Message(string name, object value) {
			MethodInfo m = FindMethod(GetType(), name, value == null ? 0 : 1);
			if (m == null) return false;
			object[] args = null;
			if (m.GetParameters().Length == 1) {
				args = new object[] { value };
			}
			CallMethod(m, args);
			return true;
		}

		// Coroutines: run to the first yield at once, then resumed by the FrameDriver.
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
			if (go == null || !go.liveActive) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return StartRoutine(routine);
		}
		public Coroutine StartCoroutine(string methodName) {
			if (go == null || !go.liveActive) return StartCoroutine(Empty());
			MethodInfo m = FindMethod(GetType(), methodName, 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = (IEnumerator)CallMethod(m, null);
			return routine == null ? null : StartRoutine(routine);
		}
		static IEnumerator Empty() { yield break; }
		internal Coroutine StartRoutine(IEnumerator routine) {
			Coroutine c = new Coroutine(this, routine);
			FrameDriver.coroutines.Add(c);
			c.Advance();
			return c;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in FrameDriver.coroutines.ToArray()) if (c.owner == this) c.Stop(); }
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine {
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		object wait;
		int waitFrame;
		double waitUntil;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner; this.routine = routine;
		}

		/// <summary>
		/// Only WaitForSeconds and AsyncOperation hold a routine past the next frame in this stub;
		/// any other yielded value, a Coroutine included, resumes it one frame later, unlike Unity,
		/// which waits for a yielded Coroutine to finish first.
		/// </summary>
		internal bool Ready() {
			if (done) return false;
			if (Time.frameCount <= waitFrame) return false;
			if (wait is WaitForSeconds) return Time.now >= waitUntil - 1e-6;
			if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
			return true;
		}

		internal void Advance() {
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { FrameDriver.Report(e); more = false; }
			if (done) return;
			if (!more) { Finish(); return; }
			wait = routine.Current;
			waitFrame = Time.frameCount;
			if (wait is WaitForSeconds) waitUntil = Time.now + ((WaitForSeconds)wait).seconds;
		}

		void Finish() {
			done = true;
		}
		internal void Stop() {
			if (done) return;
			done = true;
		}
	}
}
