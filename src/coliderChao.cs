using UnityEngine;

/// <summary>
/// Ground sensor: any trigger entering or leaving sets whether a jump is allowed.
/// </summary>
public class coliderChao : MonoBehaviour
{
	public bool podePular;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}

	void OnTriggerEnter(Collider other){
		podePular = true;
	}

	/// <summary>
	/// Leaving any one collider clears the flag, even if another is still touching.
	/// </summary>
	void OnTriggerExit(Collider other){
		podePular = false;
	}



}
