using UnityEngine;
using UnityEngine.UI;

// Does the engine's part: builds in code what the level's scene holds, and sends its messages.
public class Level
{
	static GameObject Make(string tag, float x, float z){
		var go = new GameObject();
		go.tag = tag;
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	public static void Send(string message){
		foreach(var go in GameObject.scene.ToArray()){
			go.SendMessage(message);
		}
	}

	public static Vector2 Marker(GameObject target){
		return target.GetComponent<TriggerTarget>().marker.rectTransform.anchoredPosition;
	}

	// Level 1 is this one; 0 is the menu.
	public static GameUI Load(){
		Application.LoadLevel(1);
		Make("StartPoint", 0, -300);
		var ui = new GameObject().AddComponent<GameUI>();
		ui.Cars = new[]{ Make("Car", 0, 9), Make("Car", 9, 9) };
		foreach(var car in ui.Cars){
			car.transform.rotation.eulerAngles = new Vector3(0, 45, 0);
			car.AddComponent<Rigidbody>();
			car.AddComponent<Collider>();
			car.AddComponent<AudioSource>().loop = true;
		}
		new GameObject().AddComponent<BodyTrigger>();
		ui.gamePanels = new GameUI.GamePanels{ puasedPanel = new GameObject().transform };
		ui.PauseButton = new GameObject().AddComponent<Button>();
		ui.audioToggle = new GameObject().AddComponent<Toggle>();
		ui.musicToggle = new GameObject().AddComponent<Toggle>();
		ui.Music = ui.gameObject.AddComponent<AudioSource>();
		// One target within 600 units of the start, one beyond.
		foreach(var target in new[]{ Make("Target", 0, 0), Make("Target", 900, -300) }){
			target.AddComponent<TriggerTarget>().marker = new GameObject().AddComponent<Image>();
		}
		Send("Awake");
		Send("Start");
		return ui;
	}

	static void Main(){
		var ui = Load();
		var car = ui.GetCurrentVehicle();
		// Drives the car as physics would, 100 units a frame, through the near target at z 0.
		for(float z = -200; z <= 200; z += 100){
			car.transform.position = new Vector3(0, 0, z);
			if(z == 0) GameObject.FindGameObjectWithTag("Target").SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
			Send("Update");
			var line = "car at z " + z + ", markers";
			foreach(var target in GameObject.FindGameObjectsWithTag("Target")){
				var m = Marker(target);
				line += string.Format(" ({0:0.0}, {1:0.0})", m.x, m.y);
			}
			System.Console.WriteLine(line + ", targets passed " + ui.GetCurrentTarget() + "/" + ui.GetMaxTarget());
		}
	}
}
