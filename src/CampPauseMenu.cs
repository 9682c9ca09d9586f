/*
 * Backs the pause menu's controls. The two sliders push their values to AudioManager, the menu
 * button frees unused assets and starts loading levelToLoadOnMenu asynchronously, and resume just
 * hides the pause menu object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CampPauseMenu : MonoBehaviour {

	public UISlider sliderVolumeSFX=null;
	public UISlider sliderVolumeMusic=null;
	public GameObject pauseMenu = null;

	public string levelToLoadOnMenu;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnSFXVolume()
	{
		AudioManager.SetSFXVolume(sliderVolumeSFX.value);
	}
	
	public void OnMusicVolume()
	{
		AudioManager.SetMusicVolume(sliderVolumeMusic.value);
	}
	
	public void OnMenuButton()
	{
		Resources.UnloadUnusedAssets();
		SceneManager.LoadSceneAsync(levelToLoadOnMenu);
	}
	
	public void OnResumeButton()
	{
		pauseMenu.SetActive(false);
	}
}
