using UnityEngine.SceneManagement;
using UnityEngine;

public class GetBear : MonoBehaviour {

	bool playerInside;

	/// <summary>
	/// Pressing E while the player is inside the trigger stops all audio and loads scene index 2.
	/// </summary>
	void Update (){
		if(playerInside){
			if(Input.GetKeyDown(KeyCode.E)){
				AudioController.Singleton.StopAll();
				AudioController.Singleton.PlayEffectFx("Plim");
				SceneManager.LoadScene(2);

			}

		}

	}

	void OnTriggerStay (Collider other){
		if(other.tag == "Player")
			playerInside = true;
	}

	void OnTriggerExit (Collider other){
		if(other.tag == "Player")
			playerInside = false;
	}
}
