/*
 * Checks the audio manager's music and effects switches through each AudioSource's isPlaying and
 * pitch. Manager gives the manager one source per sound and steps once so its Awake and Start have
 * run. The settings go through PlayerPrefs, which SceneTest points at a fresh temp file. Pointing
 * PlayerPrefs back at that same file lets a test act as a later launch.
 */
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest {
	static AudioManager Manager() {
		var m = Add<AudioManager>("Audio");
		m.bgm = Add<AudioSource>("bgm");
		m.buttonsSound = Add<AudioSource>("button");
		m.beepSound = Add<AudioSource>("beep");
		m.CarEngineStartSound = Add<AudioSource>("ignition");
		m.CarEngineIdleSound = Add<AudioSource>("engine");
		m.CarSkidSound = Add<AudioSource>("skid");
		m.CarCrashSound = Add<AudioSource>("crash");
		Engine.Step(0.1f);
		return m;
	}

	[Fact]
	public void SettingsAreSavedAndReadBackAtTheNextLaunch() {
		var m = Manager();
		Assert.True(m.isBackgroundMusicOn && m.isSFXOn);
		m.PlayBackgroundMusic();
		m.SetBackgroundMusicOn(false);
		Assert.False(m.bgm.isPlaying);
		m.SetSFXOn(false);
		// Engine.Reset empties the scene. Setting the path again drops PlayerPrefs' cached values,
		// so the new manager reads what the first one stored in the file.
		var file = PlayerPrefs.path;
		Engine.Reset();
		PlayerPrefs.path = file;
		var next = Manager();
		Assert.False(next.isBackgroundMusicOn || next.isSFXOn);
	}

	[Fact]
	public void CarSoundsPlayOnlyWithEffectsOn() {
		var m = Manager();
		var engine = m.CarEngineIdleSound;
		m.SetSFXOn(false);
		m.PlayCarIgnitionSound();
		m.PlayCarEngineSound(0.7f);
		m.PlayCarSkidSound();
		Assert.False(m.CarEngineStartSound.isPlaying || engine.isPlaying || m.CarSkidSound.isPlaying);
		// The pitch keeps the AudioSource default of 1 because the engine sound was never played.
		Assert.Equal(1, engine.pitch);
		m.SetSFXOn(true);
		m.PlayCarIgnitionSound();
		m.PlayCarEngineSound(0.7f);
		m.PlayCarSkidSound();
		Assert.True(m.CarEngineStartSound.isPlaying && engine.isPlaying && m.CarSkidSound.isPlaying);
		Assert.Equal(0.7f, engine.pitch);
		// With effects off the playing engine still follows the pitch and is not stopped.
		m.SetSFXOn(false);
		m.PlayCarEngineSound(0.5f);
		// While effects are off, this stop is expected to do nothing; the engine keeps playing
		// until effects are on again.
		m.StopCarEngineSound();
		Assert.Equal(0.5f, engine.pitch);
		Assert.True(engine.isPlaying);
		m.SetSFXOn(true);
		m.StopCarEngineSound();
		Assert.False(engine.isPlaying);
	}

	[Fact]
	public void MenuSoundsFollowTheSwitches() {
		var m = Manager();
		Assert.True(m.gameObject.keptOnLoad);
		m.SetBackgroundMusicOn(false);
		m.SetSFXOn(false);
		m.PlayBackgroundMusic();
		m.PlayButtonSound();
		m.PlayBeepSound();
		Assert.False(m.bgm.isPlaying || m.buttonsSound.isPlaying || m.beepSound.isPlaying);
		// Turning music back on is expected to start it at once, without another
		// PlayBackgroundMusic.
		m.SetBackgroundMusicOn(true);
		Assert.True(m.bgm.isPlaying);
		m.PauseBackgroundMusic();
		Assert.False(m.bgm.isPlaying);
		m.PlayBackgroundMusic();
		m.StopBackgroundMusic();
		Assert.False(m.bgm.isPlaying);
		m.SetSFXOn(true);
		m.PlayButtonSound();
		m.PlayBeepSound();
		Assert.True(m.buttonsSound.isPlaying && m.beepSound.isPlaying);
	}
}
