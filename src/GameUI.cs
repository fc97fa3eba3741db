/*
 * Runs the in-race HUD and session controls. Awake activates only the car whose index is stored
 * under the "Car" preference and moves it onto the object tagged StartPoint. Start restores audio
 * and music settings and collects every object tagged Target together with its marker image. Each
 * frame, Update places every marker relative to the vehicle's position and heading and recounts
 * the passed targets. The pause, resume, restart and menu methods switch the pause panel and
 * Time.timeScale, which is set back to 1 before any scene load so the next scene does not start
 * frozen.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameUI : MonoBehaviour
{




	[HideInInspector]
	public float bX, bY;
	private float bXOld, bYOld;
	private int TMPassdTarget, PassdTarget;

	public GameObject[] Cars;
	public Text currenttext;
	private GameObject CurrentVechicle; //do not get cars[currentcar], since we cannot control the visibility then.
	private GameObject StartPoint;

	[HideInInspector]
	public float ratio = 1;
	private float fixDegree = 5;
	/// <summary>
	/// Targets farther than this are pinned to the edge of a 45-unit circle instead of being placed
	/// at their scaled distance.
	/// </summary>
	private float maxDist = 600;
	
	//TargetList
	List<Image> TargetList = new List<Image> ();
	
	/// <summary>
	/// Filled in step with TargetList in Start, so index i in one list matches index i in the
	/// other.
	/// </summary>
	List<Transform> TargetListObject = new List<Transform>();
	private TriggerFinish finishObject; 

	[System.Serializable]
	public class GamePanels
	{
		public Transform puasedPanel;
	}
	
	public GamePanels gamePanels;
	
	public AudioSource Music;
	
	public Button PauseButton;
	//audio off button
	public Toggle audioToggle;
	public Toggle musicToggle;
	//Singleton
	public static GameUI instanceGameUI;
	
	//Accessible
	public int currentCar;
	
	
	public int GetMaxTarget(){
		return TargetListObject.Count;
	}
	
	public int GetCurrentTarget(){
		return PassdTarget;
	}

	public Transform GetCurrentVehicleTransform(){
		return CurrentVechicle.transform;
	}
	public GameObject GetCurrentVehicle(){
		
		return CurrentVechicle;
	}
	
	/// <summary>
	/// The stored value is the inverse of the toggle: 0 means on and 1 means off. Start reads it
	/// the same way, so a missing key (which reads as 0) means audio is on.
	/// </summary>
	public void DisableAudioButton(Toggle toggle){
		if(toggle.isOn){
			AudioListener.volume = 1.0f; //Audio Listener needed
			PlayerPrefs.SetInt("AudioActive",0);
		}else{
			AudioListener.volume=0.0f;
			PlayerPrefs.SetInt("AudioActive",1);
		}
	}
	
	public void DisableMusicButton(Toggle toggle){
		if(toggle.isOn){
			Music.mute= false;
			PlayerPrefs.SetInt("MusicActive",0);
		}else{
			Music.mute= true;
			PlayerPrefs.SetInt("MusicActive",1);
		}
	}
	
	public void RestLevel(){
		AdmobAd.Instance().LoadInterstitialAd(false);
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void MenuLevel(){
	if (Advertisement.IsReady())
			 {
				 Advertisement.Show("defaultZone");
			 }
			 else
				 {
				 AdmobAd.Instance().ShowInterstitialAd();
			}
			Time.timeScale = 1;
			 Application.LoadLevel(0);
		
	}
	
	public void PuasedLevel(){
		// The vehicle's own AudioSource is disabled because setting timeScale to 0 does not
		// silence audio.
		GetCurrentVehicle().GetComponent<AudioSource>().enabled = false;
		gamePanels.puasedPanel.gameObject.SetActive(true);
		PauseButton.gameObject.SetActive(false);
		Time.timeScale = 0;
	}
	
	public void ResumeLevel(){
		GetCurrentVehicle().GetComponent<AudioSource>().enabled = true;
		gamePanels.puasedPanel.gameObject.SetActive (false);
		PauseButton.gameObject.SetActive(true);
		Time.timeScale = 1;
		
		
	}
	//CurrentVehicle Controller
	
	void Awake(){
		instanceGameUI = this;
		// The serialized currentCar is only the fallback when no preference exists, and it must be
		// a valid index into Cars or the lookup below throws.
		currentCar = PlayerPrefs.GetInt("Car",currentCar);

		for(int i=0;i<Cars.Length;i++){
			if(i==currentCar){

				Cars[i].SetActive(true);
			}else{
			
				Cars[i].SetActive(false);
			}
		}
		
		CurrentVechicle = Cars [currentCar];
		StartPoint = GameObject.FindGameObjectWithTag ("StartPoint");

		CurrentVechicle.transform.rotation = StartPoint.transform.rotation; 
		CurrentVechicle.transform.position = StartPoint.transform.position;

	
	}

	// Use this for initialization
	void Start () {
		
		gamePanels.puasedPanel.gameObject.SetActive (false);
		
		audioToggle.isOn =(PlayerPrefs.GetInt("AudioActive") == 0)? true: false;
		AudioListener.volume = (PlayerPrefs.GetInt("AudioActive") == 0)?1.0f: 0.0f;
		
		musicToggle.isOn =(PlayerPrefs.GetInt("MusicActive") == 0)? true: false;
		Music.mute = (PlayerPrefs.GetInt("MusicActive") == 0)? false: true;

		foreach(GameObject target in GameObject.FindGameObjectsWithTag("Target")){
			TargetListObject.Add(target.transform);
			TargetList.Add(target.GetComponent<TriggerTarget>().marker);
		}
	
	}

	void drawTarget(GameObject go,Image TargetRaw){//Listing all targets
	
	Vector3 objectPos = go.transform.position; //target position object 1
		
		Vector3 vehiclePos = GetCurrentVehicleTransform().position; //vehicle position
	
		//get angle for horizontal plane only
		objectPos.y = 0;
		vehiclePos.y = 0;
	
	float actualDist = Vector3.Distance (vehiclePos, objectPos); //distance between target 1 and vehicle
	
	var x     = GetCurrentVehicleTransform().position.x - objectPos.x;
	var y     = GetCurrentVehicleTransform().position.z - objectPos.z;
	
	// For example, with vehicle yaw 0 and a target straight ahead on +z, Atan2(0, -d) gives 180,
	// so the angle is -90. The cosine is 0 and the sine is -1, which puts the marker directly
	// above the centre.
	var angle =  Mathf.Atan2(x, y) * Mathf.Rad2Deg - 270 - GetCurrentVehicleTransform().eulerAngles.y;
	
	float NewX     =  (actualDist * Mathf.Cos(angle*Mathf.Deg2Rad))*0.45f/0.93f;
	float NewY    =  (actualDist * Mathf.Sin(angle*Mathf.Deg2Rad))*0.45f/0.93f;
		
		// At a distance of 100, the combined factor 0.45/0.93*0.15 of about 0.0726 gives an offset
		// of about 7.26 before dividing by ratio.
		NewX *= 0.15f;
		NewY *= 0.15f; //resolution 1600
		
		// At exactly maxDist neither branch runs, so the marker keeps its previous position.
		if (actualDist < maxDist) {
			TargetRaw.rectTransform.anchoredPosition = new Vector2 (NewX / ratio, -NewY / ratio);
		}
		
		if (actualDist > maxDist) {
			bXOld = 45*Mathf.Cos(angle*Mathf.Deg2Rad);
			bYOld = 45*Mathf.Sin(angle*Mathf.Deg2Rad);
			TargetRaw.rectTransform.anchoredPosition = new Vector2 (bXOld / ratio, -bYOld / ratio);
	}
	}
	
	// Update is called once per frame
	void Update () {
	
		// After a loss, the engine sound stops looping and both the pause panel and the pause
		// button are hidden.
		if (BodyTrigger.instanceBodyTrigger.GetLostBool ()) {
		
			CurrentVechicle.transform.GetComponent<AudioSource>().loop = false;
			gamePanels.puasedPanel.gameObject.SetActive (false);

			PauseButton.gameObject.SetActive (false);
		
		}

		int speed = (int)CurrentVechicle.GetComponent<Rigidbody>().velocity.magnitude;
		
		// Recounted from zero every frame, so it reflects the current passed flags. Destroyed
		// targets are skipped by the null check.
		PassdTarget = 0;
		
		for(int i = 0;i<TargetListObject.Count;i++){
		
		if(TargetListObject[i]!=null){
		
			drawTarget(TargetListObject[i].gameObject,TargetList[i]);

			if(TargetListObject[i].GetComponent<TriggerTarget>().passed)
		{
				//if passed target is true, add 1 point
				PassdTarget++;
			}
		}
		
		
		}
	}
}
