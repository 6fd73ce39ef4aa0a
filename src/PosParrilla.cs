/*
 * Remembers the parent object of any collider staying inside this trigger.
 */
using UnityEngine;

public class PosParrilla : MonoBehaviour {

	public GameObject coche;

	void Awake () {
		
	}
	private void OnTriggerStay(Collider other)
	{
		coche=other.transform.parent.gameObject;
	}
}
