using UnityEngine;

/// <summary>
/// Collecting the ring enables the pressure panel and removes the ring.
/// </summary>
public class GetRing : MonoBehaviour {

	public GameObject pressurePanel;

	void OnTriggerStay (Collider other){
		if(other.tag == "Player"){
			if(Input.GetKeyDown(KeyCode.E)){
				pressurePanel.SetActive(true);
				AudioController.Singleton.PlayEffectFx("Plim");
				Destroy (gameObject);

			}

		}

	}
}
