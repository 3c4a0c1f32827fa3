using UnityEngine;

/// <summary>
/// A trigger that records whether the player is inside it, so a subclass can read E in Update.
/// </summary>
public class PlayerTrigger : MonoBehaviour {

	protected bool playerInside;

	protected void OnTriggerStay (Collider other){
		if(other.tag == "Player")
			playerInside = true;
	}

	protected void OnTriggerExit (Collider other){
		if(other.tag == "Player")
			playerInside = false;
	}
}
