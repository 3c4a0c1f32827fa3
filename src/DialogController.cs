/*
 * Displays one line of a dialog tree at a time, advanced by Space.
 */
using UnityEngine.UI;
using UnityEngine;

public class DialogController : MonoBehaviour {

	public Text actor;
	public Text lineText;
	public DialogTree tree;
	public GameObject dialogPanel;

	int i;

	void Update(){
		actor.text = tree.lines[i].name;
		lineText.text = tree.lines[i].text;

		if (Input.GetKeyDown (KeyCode.Space) && dialogPanel.activeSelf) {
			// With 3 lines, i stops at 2, and the next Space closes the panel instead.
			if( i < tree.lines.Count - 1){
				i++;
			}
			else{
				dialogPanel.SetActive(false);
				Time.timeScale = 1f;
			}

		}
	}
}
