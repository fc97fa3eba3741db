using UnityEngine;
using UnityEngine.UI;

// A target to drive through, with its marker on the radar.
public class TriggerTarget : MonoBehaviour
{
	public bool passed;
	public Image marker;

	void OnTriggerEnter(Collider other){
		passed = true;
	}
}
