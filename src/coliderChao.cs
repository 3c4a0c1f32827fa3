using UnityEngine;

/// <summary>
/// Ground sensor: a jump is allowed while any collider touches it.
/// </summary>
public class coliderChao : MonoBehaviour
{
	public bool podePular;
	int touching;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}

	void OnTriggerEnter(Collider other){
		touching++;
		podePular = true;
	}

	/// <summary>
	/// The flag clears only when the last touching collider leaves.
	/// </summary>
	void OnTriggerExit(Collider other){
		touching--;
		podePular = touching > 0;
	}



}
