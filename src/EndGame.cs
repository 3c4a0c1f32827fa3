using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Ending trigger: plays a final effect and returns to scene 0 once it finishes.
/// </summary>
public class EndGame : MonoBehaviour {


	public GameObject blackPanel;
	public bool fadeToBlack;
	public float alpha;
	public bool isPlaying;


	// Update is called once per frame
	void Update () 
	{
		if (fadeToBlack)
		{
			// Alpha climbs 0.1 per frame without a cap while fading.
			alpha+=.1f;
			blackPanel.GetComponent<Image>().color = new Color(0,0,0,alpha);

		}
		if (isPlaying){
			// Polled each frame; the menu loads once the effect stops, or once a step sound has taken
			// the source after it.
			if(!AudioController.Singleton.sfx.isPlaying || AudioController.Singleton.sfx.clip != AudioController.Singleton.audioListFx["BipFinal"]){
				SceneManager.LoadScene(0);

			}

		}
	}


		void OnTriggerEnter (Collider other)
	{
		if(other.tag =="Player"){
			AudioController.Singleton.StopAll();
			AudioController.Singleton.PlayEffectFx("BipFinal");
               isPlaying = true;
               fadeToBlack = true;
		}
	
	}
    
 

}
