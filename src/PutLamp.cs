using UnityEngine;

/// <summary>
/// Pressing E in the trigger shows the first child and enables the lava and the box.
/// </summary>
public class PutLamp : MonoBehaviour
{
	public GameObject lava, box;
	bool playerInside;

	void Update()
	{
		if(playerInside){
			if(Input.GetKeyDown(KeyCode.E)){
				AudioController.Singleton.PlayEffectFx("Enroscar");
				// Needs at least one child under this object.
				gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    lava.SetActive(true);
                    box.SetActive(true);
                
			}
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(other.tag == "Player")
			playerInside = true;
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
			playerInside = false;
	}
}
