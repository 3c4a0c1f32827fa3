/*
 * Any collider entering plays the door animation, and leaving plays "CloseDoor" unless stay is
 * set.
 */
using UnityEngine;

public class PressPresurePanel : MonoBehaviour {

	public Animation anim;
	public string animationName;
	public bool stay;



	void Start () {
		Debug.Log (anim.clip);
	}

	void OnTriggerEnter(Collider other){
		anim.Play ();
	}

	void OnTriggerExit(Collider other){
		if (!stay) {
			Debug.Log ("Aqui");
			anim.Play("CloseDoor");
		}
	}
}
