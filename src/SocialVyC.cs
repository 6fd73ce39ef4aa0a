using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Rate or share prompt, shown at most once per calendar day after it is closed.
/// </summary>
public class SocialVyC : MonoBehaviour {
	public GameObject panelsocial;
	public GameObject botonvalorar;
	public GameObject botonmasuno;
	public GameObject botoncompartir;
	private int cambio;
	public Text texto;
	private int faseguardada;
	public int diacomp;
	public int dia;

	// Use this for initialization
	void Start () {
		cambio=PlayerPrefs.GetInt("Cambio");
		faseguardada=PlayerPrefs.GetInt("Faseguardada");
		//Comprobar si tienes alguna fase pasada
		if(faseguardada!=0)//De la segunda fase en adelante
		{
			panelsocial.SetActive(true);
		}


		//Rescalar panel
		panelsocial.transform.localScale=new Vector3(1,1,1);

	
		// "Cambio" becomes 1 only after the rate button is pressed; after that the prompt offers
		// rating instead of sharing.
		if(cambio==1)//La puntuacion es corecta
		{
			botoncompartir.SetActive(false);
			botonmasuno.SetActive(false);
			texto.text="DO YOU LIKE THIS GAME? \n DO YOU WANT MORE UPDATES? \n RATE US PLEASE!! ";
			botonvalorar.SetActive(true);

			
		}

		else//La puntuacion todavia no es correcta
		{
			texto.text="DO YOU LIKE THIS GAME? \n DO YOU WANT MORE UPDATES? \n SHARE WHITH YOUR FRIENDS PLEASE!! ";
			botoncompartir.SetActive(true);
			botonmasuno.SetActive(false);
			botonvalorar.SetActive(false);
		}
		diacomp=PlayerPrefs.GetInt("Dia2");//Recoge el día de cuando se cerró el popup

		// Only the day of the month is compared, so closing the prompt on the 5th hides it again
		// on the 5th of the next month.
		dia=DateTime.Now.Day;
		//Si ha cambiado el día desde la última vez que se cerró el popup
		if(dia!=diacomp && faseguardada!=0)
		{
			panelsocial.SetActive(true);
		}
		else
		{
			panelsocial.SetActive(false);
		}

	}
	
	public void Puntuar()
	{
		botonvalorar.SetActive(false);
		panelsocial.SetActive(false);
		Application.OpenURL("market://details?id=com.norvolin.formulaFastRFree");//Link para google play	
		PlayerPrefs.SetInt("Cambio",1);
		GuardarDia();
	}

	public void EsconderPanel()//Para escoder el panel en vez de destruirlo porque si lo desactivara más veces no podria aparecer en la misma escena
	{
		// Scaling X to 0 hides the panel while leaving it active.
		panelsocial.transform.localScale=new Vector3(0,1,1);
		GuardarDia();
	}

	private void GuardarDia()
	{
		//Guarda el día en que se cerró el popup
		PlayerPrefs.SetInt("Dia2",DateTime.Now.Day);
	}
}
