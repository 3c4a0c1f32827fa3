/*
 * Teleports a player inside the trigger to the respawn point every physics step.
 */
using UnityEngine;

public class ReSpawn : MonoBehaviour
{
	public GameObject reSpawnPoint;

	void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player") {
			other.transform.position = reSpawnPoint.transform.position;
        }
    }
   
}
