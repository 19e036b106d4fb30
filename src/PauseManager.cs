/*
 * Pauses and resumes play by flipping the global time scale, shows or hides its canvas and the
 * cursor with it, and keeps four volume sliders in step with values saved in PlayerPrefs, which
 * SoundSliderDefaults rewrites alongside the MasterAudio bus volumes.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class PauseManager : MonoBehaviour {
	
	Canvas myCanvas;
	public Slider myMasterSlider;
	public Slider myMusicSlider;
	public Slider mySFXSlider;
	public Slider myDiaSlider;
	int MyInvertY;

	void Start () {
		myCanvas = GetComponent<Canvas>();
		// GetFloat yields 0 for a missing key, so these sliders start at zero until defaults have
		// been saved once.
		myMasterSlider.value = PlayerPrefs.GetFloat("MasterVolume");
		myMusicSlider.value = PlayerPrefs.GetFloat("MusicVolume");
		mySFXSlider.value = PlayerPrefs.GetFloat("SFXVolume");
		myDiaSlider.value = PlayerPrefs.GetFloat("DialogueVolume");
		MyInvertY = PlayerPrefs.GetInt("MyInvertY");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Pause (){
		// Toggles between frozen (0) and normal speed (1); any other scale counts as running and
		// goes to 0.
		Time.timeScale=(Time.timeScale == 0 ? 1f : 0 );
	}
	
	public void MainMenu(){
		// Same flip as Pause, so leaving from the paused menu starts the loaded scene at normal
		// speed.
		Time.timeScale = (Time.timeScale == 0 ? 1f : 0);
		Application.LoadLevel(2);
	}
	
	public void ReturnToGame (){	
		myCanvas.enabled = !myCanvas.enabled;
		Cursor.visible = !Cursor.visible;
		Pause ();
	}

	public void ToggleY(){ //hmm, using player prefs for settings
		if (MyInvertY > 0) {
			MyInvertY = 0;
		} else {
			MyInvertY = 1;
		}
		PlayerPrefs.SetInt ("MyInvertY", MyInvertY);
	}
	
	public void SoundSliderDefaults(){
		PlayerPrefs.SetInt ("SoundData",10);
		
		PersistentAudioSettings.MixerVolume = 1f; //sets master volume
		PlayerPrefs.SetFloat("MasterVolume", 1f);
		
		PersistentAudioSettings.SetBusVolume ("Music",.4f);
		PlayerPrefs.SetFloat("MusicVolume", .4f);
		
		PersistentAudioSettings.SetBusVolume ("MenuFX",.6f);
		PersistentAudioSettings.SetBusVolume ("SFX",.6f);
		PersistentAudioSettings.SetBusVolume ("GunFX",.6f);
		PersistentAudioSettings.SetBusVolume ("HitFX",.6f);
		PlayerPrefs.SetFloat("SFXVolume", .6f);
		
		PersistentAudioSettings.SetBusVolume ("Dialogue", 1f);
		PlayerPrefs.SetFloat("DialogueVolume", 1f);
	}
	
	public void ToggleFullscreen(){
		Screen.fullScreen = !Screen.fullScreen;
	}
	
	public void DefaultRestore(){
		// Must run first so the reads below pick up the defaults it has just written.
		SoundSliderDefaults();
		myMasterSlider.value = PlayerPrefs.GetFloat("MasterVolume");
		myMusicSlider.value = PlayerPrefs.GetFloat("MusicVolume");
		mySFXSlider.value = PlayerPrefs.GetFloat("SFXVolume");
		myDiaSlider.value = PlayerPrefs.GetFloat("DialogueVolume");
	}
}
