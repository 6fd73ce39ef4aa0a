using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On each on-screen driving button: pressed from pointer down to pointer up.
/// </summary>
public class CheckInput : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public bool isButtonPressed;

	public void OnPointerDown(PointerEventData eventData)
	{
		isButtonPressed=true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		isButtonPressed=false;
	}
}
