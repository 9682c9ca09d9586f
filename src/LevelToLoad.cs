/*
 * On start, frees unused assets and then begins loading the scene named in levelToLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelToLoad : MonoBehaviour {

    public string levelToLoad;

    void Start()
    {
        Resources.UnloadUnusedAssets();
        SceneManager.LoadSceneAsync(levelToLoad);
    }
}
