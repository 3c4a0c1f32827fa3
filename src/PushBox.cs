using UnityEngine;

/// <summary>
/// Attaches the box's parent to the player when E is pressed in range.
/// </summary>
public class PushBox : MonoBehaviour {

	void OnTriggerStay(Collider other)
	{

		if(other.tag == "Player" && Input.GetKeyDown(KeyCode.E))
		{
			gameObject.transform.parent.SetParent(other.gameObject.transform);
		}
	}
}
