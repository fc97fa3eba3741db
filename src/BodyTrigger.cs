using UnityEngine;

// The trigger on the car's body: anything entering it means the car has turned over.
public class BodyTrigger : MonoBehaviour
{
	public static BodyTrigger instanceBodyTrigger;
	private bool lost;

	void Awake(){
		instanceBodyTrigger = this;
	}

	void OnTriggerEnter(Collider other){
		lost = true;
	}

	public bool GetLostBool(){
		return lost;
	}
}
