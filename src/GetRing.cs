/*
 * Pickup: E while inside reveals the pressure panel, plays "Plim" and destroys this object.
 */
using UnityEngine;

public class GetRing : PlayerTrigger {

	public GameObject pressurePanel;

	void Update (){
		if(playerInside){
			if(Input.GetKeyDown(KeyCode.E)){
				pressurePanel.SetActive(true);
				AudioController.Singleton.PlayEffectFx("Plim");
				Destroy (gameObject);

			}

		}

	}
}
