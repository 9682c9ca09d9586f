// Stand-in for the Unity engine (UnityEngine.SceneManagement): SceneManager, Scene, AsyncOperation. Not the real engine.
using System.Collections.Generic;

namespace UnityEngine {
	public class AsyncOperation {
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	// LoadScene switches scenes at the start of the next FrameDriver.Step; LoadSceneAsync's progress rises by
	// 0.3 a frame and the switch comes when it reaches 0.9.
	// The switch destroys every scene object not kept by DontDestroyOnLoad, gives the active scene the new
	// name and raises FrameDriver.SceneLoaded. Scenes hold no objects by themselves.
	public static class SceneManager {
		static Scene active = new Scene { name = "" };
		static string pending;
		static readonly List<AsyncOperation> ops = new List<AsyncOperation>();

		public static Scene GetActiveScene() { return active; }
		public static void LoadScene(string sceneName) { pending = sceneName; }
		public static AsyncOperation LoadSceneAsync(string sceneName) {
			AsyncOperation op = new AsyncOperation();
			pending = sceneName;
			ops.Add(op);
			return op;
		}

		internal static string ApplyPendingLoad() {
			if (pending == null) return null;
			bool loading = false;
			foreach (AsyncOperation op in ops) {
				op.progress = Mathf.Min(op.progress + 0.3f, 0.9f);
				if (op.progress < 0.9f) loading = true;
			}
			if (loading) return null;
			string name = pending;
			pending = null;
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.transform.parent == null && !go.keep && !go.destroyed) go.DestroyNow();
			active = new Scene { name = name };
			foreach (AsyncOperation op in ops) { op.progress = 1f; op.isDone = true; }
			ops.Clear();
			return name;
		}
		internal static void Reset() { active = new Scene { name = "" }; pending = null; ops.Clear(); }
	}
}
