using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// In-race menu on "CanvasInGame": split time, the panels hidden at the finish, the race's prize
/// and the exit to the main menu.
/// </summary>
public class MenuPausa : MonoBehaviour {

	public static bool anuncioretransmitido;

	public Text tiempointerne;
	public GameObject controles;
	public GameObject botonpausa;
	public int premio;

	private bool premioduplicado;

	// There is no split time to show yet.
	public void NoHaitiempoInterne()
	{
		tiempointerne.text=string.Empty;
	}

	public void Quitartempointerne()
	{
		NoHaitiempoInterne();
	}

	public void PanelesOFF()
	{
		controles.SetActive(false);
		botonpausa.SetActive(false);
		PagarPremio();
	}

	// A rewarded video pays the prize once more, once a race however often it is called.
	public void DuplicPremio()
	{
		if(anuncioretransmitido && !premioduplicado)
		{
			premioduplicado=true;
			PagarPremio();
		}
	}

	// The exit button: back to the main menu.
	public void SalirAlMenu()
	{
		SceneManager.LoadScene("M1");
	}

	void PagarPremio()
	{
		PlayerPrefs.SetInt("Dinero",PlayerPrefs.GetInt("Dinero")+premio);
	}
}
