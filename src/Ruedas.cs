using UnityEngine;

/// <summary>
/// This component has no behaviour yet.
/// </summary>
public class Ruedas : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
