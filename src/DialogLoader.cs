/*
 * Loads a dialog tree by path and shows it line by line, playing each line's voice clip as Space
 * advances.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogLoader : MonoBehaviour {

	public Text actor;
	public Text lineText;
	public DialogTree tree;
	public GameObject dialogPanel;

	int i;

	/// <summary>
	/// Resets to the first line, whose voice plays at once.
	/// </summary>
	public void LoadDialog(string p_path){
		tree = DialogTree.Load (p_path);
		dialogPanel.SetActive (true);
		i = 0;
		AudioController.Singleton.PlayVoice (tree.lines [0].audio);
	}

	void Update(){

		// tree stays null until LoadDialog runs.
		if (tree != null) {
			actor.text = tree.lines [i].name;
			lineText.text = tree.lines [i].text;
		}

		if (Input.GetKeyDown (KeyCode.Space) && dialogPanel.activeSelf) {
			if( i < tree.lines.Count - 1){
				i++;
				AudioController.Singleton.PlayVoice(tree.lines[i].audio);
			}
			else{
				dialogPanel.SetActive(false);
				Time.timeScale = 1f;
			}

		}
	}
}
