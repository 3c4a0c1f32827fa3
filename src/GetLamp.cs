/*
 * Pickup: pressing E while inside plays "Plim", sets the stage controller's lamp flag, shows the
 * center pieces and removes this object.
 */
using UnityEngine;

public class GetLamp : PlayerTrigger {

	public GameObject centerPieces;

	void Update (){
		if(playerInside){
			if(Input.GetKeyDown(KeyCode.E)){
				AudioController.Singleton.PlayEffectFx("Plim");
				GameController1.Singleton.gotLamp = true;
              	centerPieces.SetActive(true);
            	Destroy (gameObject);
                

			}

		}

	}
}
