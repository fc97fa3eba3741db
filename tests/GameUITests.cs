/*
 * Runs GameUI against the stubbed engine: each test rebuilds the level with Level.Load after
 * writing the PlayerPrefs that choose car and sound, then calls GameUI's handlers or sends trigger
 * and Update messages and checks the scene, engine settings and ad stubs. PlayerPrefs, Time,
 * AudioListener and the ad stubs are static, so their values carry from one test into the next.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static: the tests stay in one class, to run in turn.
public class GameUITests
{
	/// <summary>
	/// The two sound keys always get opposite values; car 1 selects ui.Cars[1], as LevelStart
	/// checks.
	/// </summary>
	static GameUI Load(int car = 0, int sound = 0){
		PlayerPrefs.SetInt("Car", car);
		PlayerPrefs.SetInt("AudioActive", sound);
		PlayerPrefs.SetInt("MusicActive", 1 - sound);
		return Level.Load();
	}

	static Vector2 Marker(int target){
		return Level.Marker(GameObject.FindGameObjectsWithTag("Target")[target]);
	}

	/// <summary>
	/// One Update right after the trigger entry lets the asserts see what that frame made of it.
	/// </summary>
	static void Enter(GameObject go){
		go.SendMessage("OnTriggerEnter", new Collider());
		Level.Send("Update");
	}

	[Fact]
	public void LevelStart(){
		var ui = Load(1, 1);
		var start = GameObject.FindGameObjectWithTag("StartPoint").transform;
		Assert.False(ui.Cars[0].activeSelf);
		Assert.Same(ui.Cars[1], ui.GetCurrentVehicle());
		Assert.True(ui.Cars[1].activeSelf);
		Assert.Equal(start.position, ui.Cars[1].transform.position);
		Assert.Equal(start.eulerAngles, ui.Cars[1].transform.eulerAngles);
		Assert.False(ui.gamePanels.puasedPanel.gameObject.activeSelf);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(ui.audioToggle.isOn);
		Assert.True(ui.musicToggle.isOn);
		Assert.False(ui.Music.mute);
	}

	[Fact]
	public void TogglesAreSavedForTheNextLoad(){
		var ui = Load();
		ui.musicToggle.isOn = true;
		ui.DisableMusicButton(ui.musicToggle);
		ui.audioToggle.isOn = false;
		ui.DisableAudioButton(ui.audioToggle);
		Assert.Equal(0, AudioListener.volume);
		// Level.Load is called directly, so the prefs written by the toggle handlers, not by the
		// helper, decide the new toggles.
		ui = Level.Load();
		Assert.False(ui.audioToggle.isOn);
		Assert.False(ui.Music.mute);
	}

	[Fact]
	public void PauseAndResume(){
		var ui = Load();
		var engine = ui.GetCurrentVehicle().GetComponent<AudioSource>();
		ui.PuasedLevel();
		Assert.Equal(0, Time.timeScale);
		Assert.False(engine.enabled);
		Assert.True(ui.gamePanels.puasedPanel.gameObject.activeSelf);
		Assert.False(ui.PauseButton.gameObject.activeSelf);
		ui.ResumeLevel();
		Assert.Equal(1, Time.timeScale);
		Assert.True(engine.enabled);
	}

	[Fact]
	public void RestartAndMenu(){
		var ui = Load();
		ui.PuasedLevel();
		ui.RestLevel();
		Assert.True(AdmobAd.Instance().loaded);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Application.loadedLevel);
		// The stub's LoadLevel clears the scene and nothing rebuilds it, hence empty.
		Assert.Empty(GameObject.scene);
		Advertisement.ready = true;
		Load().MenuLevel();
		Assert.Equal("defaultZone", Advertisement.shown);
		Assert.False(AdmobAd.Instance().shown);
		Assert.Equal(0, Application.loadedLevel);
		Advertisement.ready = false;
		Load().MenuLevel();
		Assert.True(AdmobAd.Instance().shown);
	}

	[Fact]
	public void TurningOverIsLost(){
		var ui = Load();
		Enter(BodyTrigger.instanceBodyTrigger.gameObject);
		Assert.False(ui.GetCurrentVehicle().GetComponent<AudioSource>().loop);
		Assert.False(ui.PauseButton.gameObject.activeSelf);
	}

	[Fact]
	public void Radar(){
		// As in LevelStart, the chosen car sits at the StartPoint, (0, -300), with zero angles, so
		// target 0 lies 300 units straight ahead and target 1, at (900, -300), 900 units away,
		// beyond 600; turning to 90 degrees moves target 0's marker onto negative x.
		var car = Load().GetCurrentVehicleTransform();
		Level.Send("Update");
		Assert.Equal(21.8, Marker(0).y, 1);
		Assert.Equal(45, new Vector3(Marker(1).x, Marker(1).y, 0).magnitude, 3);
		car.rotation.eulerAngles = new Vector3(0, 90, 0);
		Level.Send("Update");
		Assert.Equal(-21.8, Marker(0).x, 1);
	}

	[Fact]
	public void DrivingThroughATargetCountsIt(){
		var ui = Load();
		Enter(GameObject.FindGameObjectWithTag("Target"));
		Assert.Equal(1, ui.GetCurrentTarget());
		Assert.Equal(2, ui.GetMaxTarget());
	}
}
