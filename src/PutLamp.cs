/*
 * While the player is inside, each E press plays "Enroscar" and activates the first child, the
 * lava and the box.
 */
using UnityEngine;

public class PutLamp : PlayerTrigger
{
	public GameObject lava, box;

	void Update()
	{
		if(playerInside){
			if(Input.GetKeyDown(KeyCode.E)){
				AudioController.Singleton.PlayEffectFx("Enroscar");
				gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    lava.SetActive(true);
                    box.SetActive(true);
                
			}
		}
	}
}
