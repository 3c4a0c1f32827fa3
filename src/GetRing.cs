using UnityEngine;

/// <summary>
/// Collecting the ring enables the pressure panel and removes the ring.
/// </summary>
public class GetRing : MonoBehaviour {

	public GameObject pressurePanel;
	bool playerInside;

	void Update (){
		if(playerInside){
			if(Input.GetKeyDown(KeyCode.E)){
				pressurePanel.SetActive(true);
				AudioController.Singleton.PlayEffectFx("Plim");
				Destroy (gameObject);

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
