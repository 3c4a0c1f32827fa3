/*
 * Raises the material's alpha by 0.01 per frame, about 100 frames from zero, then swaps in an
 * opaque material.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {

	Color alphaInc;
	public Material opaque;

	void Start () {

		alphaInc = gameObject.GetComponent<MeshRenderer> ().material.color;
		
	}

	void Update () {

		if(alphaInc.a < 1f)
		{
			alphaInc = alphaInc + new Color(0f,0f,0f,.01f);
			gameObject.GetComponent<MeshRenderer>().material.color = alphaInc;
		}
		else
		{
			gameObject.GetComponent<MeshRenderer>().material = opaque; 
		}
	}

}
