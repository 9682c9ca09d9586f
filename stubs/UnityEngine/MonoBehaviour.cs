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
		public bool isActiveAndEnabled { get { return enabledFlag && go != null && go.activeInHierarchy; } }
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
			MethodInfo m = FindMethod(GetType(), name, value == null ? 0 : 1) ?? FindMethod(GetType(), name, value == null ? 1 : 0);
			if (m == null) return false;
			object[] args = null;
			if (m.GetParameters().Length == 1) {
				Type p = m.GetParameters()[0].ParameterType;
				args = new object[] { value == null && p.IsValueType ? Activator.CreateInstance(p) : value };
			}
			IEnumerator routine = CallMethod(m, args) as IEnumerator;
			if (routine != null) StartCoroutine(routine);
			return true;
		}

		// Coroutines: run to the first yield at once, then resumed by the FrameDriver.
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
			if (go == null || !go.liveActive) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return StartRoutine(routine, null);
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			if (go == null || !go.liveActive) return StartCoroutine(Empty());
			MethodInfo m = FindMethod(GetType(), methodName, value == null ? 0 : 1);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = (IEnumerator)CallMethod(m, value == null ? null : new object[] { value });
			return routine == null ? null : StartRoutine(routine, methodName);
		}
		static IEnumerator Empty() { yield break; }
		internal Coroutine StartRoutine(IEnumerator routine, string methodName) {
			Coroutine c = new Coroutine(this, routine, methodName);
			FrameDriver.coroutines.Add(c);
			c.Advance();
			return c;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.Stop(); }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in FrameDriver.coroutines.ToArray()) if (c.owner == this && c.routine == routine) c.Stop(); }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in FrameDriver.coroutines.ToArray()) if (c.owner == this && c.methodName == methodName) c.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine c in FrameDriver.coroutines.ToArray()) if (c.owner == this) c.Stop(); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator {
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}
	public class WaitForSecondsRealtime : CustomYieldInstruction {
		readonly double until;
		public WaitForSecondsRealtime(float time) { until = Time.unscaledNow + time; }
		public override bool keepWaiting { get { return Time.unscaledNow < until - 1e-6; } }
	}
	public sealed class WaitUntil : CustomYieldInstruction {
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction {
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly string methodName;
		internal bool done;
		object wait;
		int waitFrame;
		bool waitInEndOfFrame;
		double waitUntil;
		Coroutine child, parent;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName) {
			this.owner = owner; this.routine = routine; this.methodName = methodName;
		}

		internal bool Ready(bool endOfFrame) {
			if (done) return false;
			if (wait is WaitForEndOfFrame) return endOfFrame && !(waitInEndOfFrame && waitFrame == Time.frameCount);
			if (endOfFrame || Time.frameCount <= waitFrame) return false;
			if (wait is WaitForSeconds) return Time.now >= waitUntil - 1e-6;
			if (child != null) return child.done;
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
			waitInEndOfFrame = FrameDriver.inEndOfFrame;
			child = null;
			if (wait is WaitForSeconds) waitUntil = Time.now + ((WaitForSeconds)wait).seconds;
			else if (wait is Coroutine) child = (Coroutine)wait;
			else if (wait is IEnumerator) child = owner.StartRoutine((IEnumerator)wait, null);
			if (child != null && !child.done) child.parent = this;
		}

		void Finish() {
			done = true;
			Coroutine p = parent;
			parent = null;
			if (p != null && p.child == this && !p.done && FrameDriver.inCoroutines && p.Ready(false)) p.Advance();
		}
		internal void Stop() {
			if (done) return;
			done = true;
			if (child != null && child.parent == this && !(wait is Coroutine)) child.Stop();
		}
	}
}
