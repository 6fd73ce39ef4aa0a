using UnityEngine;

/// <summary>
/// Computer car: stays on the grid until salida, then drives toward each point of its route in
/// turn, round and round.
/// </summary>
public class ControlCocheIA2 : MonoBehaviour {

	public static bool salida;
	public Transform[] ruta;
	public float velocidad = 20f;

	private int siguiente;

	void FixedUpdate ()
	{
		if(!salida || ruta.Length==0)
		{
			return;
		}
		Vector3 hacia=ruta[siguiente].position-transform.position;
		float paso=velocidad*Time.deltaTime;
		if(hacia.magnitude<=paso)
		{
			transform.position=ruta[siguiente].position;
			siguiente=(siguiente+1)%ruta.Length;
		}
		else
		{
			transform.position=transform.position+hacia/hacia.magnitude*paso;
			transform.LookAt(ruta[siguiente].position);
		}
	}
}
