/*
 * Starts stage two's music and dialog, then switches the music when the shown dialog text reaches
 * certain lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController2 : MonoBehaviour
{
	public DialogLoader dialogController;
     public bool stressSong;
     

	void Awake ()
	{
		AudioController.Singleton.PlayMusic("Fase2_1");
        dialogController.LoadDialog("fase2");
        stressSong = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The match is against the exact displayed text, quotes included, and stressSong keeps the
		// second track from restarting every frame.
		if(dialogController.lineText.text == "\"... ... ...\"")
		{
			AudioController.Singleton.StopMusic();
		}else if(dialogController.lineText.text == "\"Senhora, por favor se espere no corredor!\"" && !stressSong)
		{
			AudioController.Singleton.PlayMusic("Fase2_2");
			stressSong = true;
		}
		
	}
}
