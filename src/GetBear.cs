/*
 * While the player is inside, E stops all audio, plays the "Plim" effect and loads scene 2.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GetBear : PlayerTrigger {

	void Update (){
		if(playerInside){
			if(Input.GetKeyDown(KeyCode.E)){
				AudioController.Singleton.StopAll();
				AudioController.Singleton.PlayEffectFx("Plim");
				SceneManager.LoadScene(2);

			}

		}

	}
}
