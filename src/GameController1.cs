/*
 * Starts stage one: it plays the stage music, clears the lamp flag and opens the stage dialog, and
 * its singleton receives the lamp pickup.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameController1 : MonoBehaviour {

    public static GameController1 Singleton;
	public DialogLoader dialogController;
    public bool gotLamp;

    
    void Awake ()
	{
		if(Singleton==null)
			Singleton = this;
        AudioController.Singleton.PlayMusic("Fase1");
        gotLamp = false;
        dialogController.LoadDialog("fase1");
    }
 
}
