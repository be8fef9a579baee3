using UnityEngine;
using System;

/// <summary>
/// Persists across scenes and stores music and effects switches in PlayerPrefs as 1 for on and 0
/// for off.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public bool isBackgroundMusicOn;
	public bool isSFXOn;

	[NonSerialized]
	public static AudioManager instance;
	
	public AudioSource bgm;
	public AudioSource buttonsSound;
	public AudioSource beepSound;
	public AudioSource CarEngineStartSound;
	public AudioSource CarEngineIdleSound;
	public AudioSource CarSkidSound;
	public AudioSource CarCrashSound;
	
	/*
	 *Following methods should be called from car script.
	 *It should play proper car sound depending on its state.
	 * 1) if car is accelerating it should call PlayCarEngineSound(1)
	 * 2) if car is deccelarating it should call PlayCarEngineSound(0.5)
	 * 3) when car is turning it should call PlayCarSkidSound();
	 */
	public void Awake () {
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public void PlayCarIgnitionSound()
	{
		if(isSFXOn)
		CarEngineStartSound.Play();
	}
	public void PlayCarEngineSound(float pitch)
	{
		// The pitch is still applied to an idle sound already playing when effects are off.
		if(isSFXOn && !CarEngineIdleSound.isPlaying)
			CarEngineIdleSound.Play();
		if(CarEngineIdleSound.isPlaying)
		CarEngineIdleSound.pitch = pitch;
	}
	public void StopCarEngineSound()
	{
		// With effects off the idle sound keeps playing.
		if(isSFXOn)
		CarEngineIdleSound.Stop();
	}
	public void PlayCarSkidSound()
	{
		if(isSFXOn && !CarSkidSound.isPlaying)
		CarSkidSound.Play();
	}
	
	 public void Start() {
         // Only the bgm key is checked, so both defaults are written together on first launch.
         if(!PlayerPrefs.HasKey("bgm"))
         {
             PlayerPrefs.SetInt("bgm",1);
             PlayerPrefs.SetInt("sfx",1);
             PlayerPrefs.Save();
         }
         // instance stays null until Start runs, so PlayButtonSound, PlayBeepSound and the setters
         // must not be called before it.
         instance = (AudioManager) gameObject.GetComponent(typeof(AudioManager));
         instance.isBackgroundMusicOn =PlayerPrefs.GetInt("bgm")==1;
         instance.isSFXOn =PlayerPrefs.GetInt("sfx")==1;
	}
	
	
	/*
	 *Following methods should be called from menu screens
	 */
	public void PlayBackgroundMusic()
	{
		if(instance == null)
		     instance = (AudioManager) gameObject.GetComponent(typeof(AudioManager));
		     if ( instance.isBackgroundMusicOn) {
			     bgm.Play();
		     }
	}
	public void PauseBackgroundMusic()
	{
		if(instance == null)
		     instance = (AudioManager) gameObject.GetComponent(typeof(AudioManager));
		bgm.Pause();
	}
	public void StopBackgroundMusic()
	{
		if(instance == null)
		     instance = (AudioManager) gameObject.GetComponent(typeof(AudioManager));
		bgm.Stop();
	}
	public void PlayButtonSound()
	{
		if(instance.isSFXOn)
		buttonsSound.Play();
	}
	public void PlayBeepSound()
	{
		if(instance.isSFXOn)
		beepSound.Play();
	}
	
	/*
	 *Following methods are used for setting sound preferences from yelp popup 
	 */
	
	public void SetBackgroundMusicOn(bool v)
	{
		instance.isBackgroundMusicOn = v;
			if (instance.isBackgroundMusicOn == false) {
					PauseBackgroundMusic();
					// The change is written to disk at once so it survives the session.
					PlayerPrefs.SetInt("bgm",0);
			}
			else {
				// Avoids restarting music from the beginning when it is already playing.
				if (bgm.isPlaying == false){ 
					PlayBackgroundMusic();
				}
				PlayerPrefs.SetInt("bgm",1);
		}
		PlayerPrefs.Save();
	}
	public void SetSFXOn(bool v)
	{
		instance.isSFXOn = v;
		if (instance.isSFXOn == false){
			PlayerPrefs.SetInt("sfx",0);
		}else{
			PlayerPrefs.SetInt("sfx",1);
		}
		PlayerPrefs.Save();
	}
	public static AudioManager SharedInstance()
	{
		return instance;
	}
}
