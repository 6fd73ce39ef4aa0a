/*
 * Turns the object to face the main camera each frame, but only while one of its renderers is
 * visible.
 */
using UnityEngine;

public class FlareLookAt : MonoBehaviour {
	private bool canCompute;
	private Transform cam;
	
	private void OnBecameVisible() {
		canCompute = true;
	}
	
	private void Start () {
		cam = Camera.main.transform;
	}
	
	private void Update () {
		if (canCompute) {
			transform.LookAt(cam.position);
		}
	}
	
	private void OnBecameInvisible() {
		canCompute = false;
	}
}
