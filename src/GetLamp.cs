using UnityEngine;

/// <summary>
/// Picking up the lamp records it, reveals the center pieces and removes itself.
/// </summary>
public class GetLamp : MonoBehaviour {

	public GameObject centerPieces;

	void OnTriggerStay (Collider other){
		if(other.tag == "Player"){
			if(Input.GetKeyDown(KeyCode.E)){
				AudioController.Singleton.PlayEffectFx("Plim");
				GameController1.Singleton.gotLamp = true;
              	centerPieces.SetActive(true);
            	Destroy (gameObject);
                

			}

		}

	}
}
