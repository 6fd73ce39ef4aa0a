using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// "Loading" scene: loads the circuit chosen in the menu, or in championship mode the saved stage.
/// </summary>
public class Loadingsc : MonoBehaviour {

	public static int fase;

	// Circuit scenes in the menu's order, the same names as the best-time keys.
	private string[] circuitos={"Barcelona4","Monza","Hockenjein","Barein","Austria","Australia","Canada","China","Silverstone","Interlagos","Monaco2"};

	void Start ()
	{
		if(MenuPrincipal.mododexojo==0)
		{
			fase=PlayerPrefs.GetInt("Faseguardada");
		}
		SceneManager.LoadScene(circuitos[fase]);
	}
}
