/*
 * Remembers the player while inside the trigger, and on E parents this object's parent to the
 * player so the box follows.
 */
using UnityEngine;

public class PushBox : MonoBehaviour {

	GameObject player;

	void Update()
	{

		if(player != null && Input.GetKeyDown(KeyCode.E))
		{
			gameObject.transform.parent.SetParent(player.transform);
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(other.tag == "Player")
			player = other.gameObject;
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
			player = null;
	}
}
