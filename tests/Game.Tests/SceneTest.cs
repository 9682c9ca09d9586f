using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds what a scene would hold, as the editor does: objects under an inactive root with their
// fields wired, then Open() activates the root (Awake, OnEnable) and frames run through FrameDriver.
// A test fails if engine-called code threw.
public abstract class SceneTest : IDisposable {
	protected readonly GameObject root;

	protected SceneTest() {
		FrameDriver.Reset();
		PreviewLabs.PlayerPrefs.ResetForTests(Path.Combine(Path.GetTempPath(), "previewlabs-" + Guid.NewGuid().ToString("N") + ".txt"));
		root = new GameObject("Scene");
		root.SetActive(false);
	}

	protected GameObject Obj(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.transform.parent = (parent ?? root).transform;
		return go;
	}

	protected T Add<T>(string name, GameObject parent = null) where T : Component {
		return Obj(name, parent).AddComponent<T>();
	}

	protected void Open() {
		root.SetActive(true);
	}

	protected static void Click(Component c) {
		c.gameObject.SendMessage("OnClick");
	}

	public virtual void Dispose() {
		Assert.Empty(FrameDriver.Errors);
	}
}
