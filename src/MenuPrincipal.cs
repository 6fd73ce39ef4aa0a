/*
 * Runs a racing game's main menu: it switches menu panels, lets the player step through six cars
 * and eleven circuits with the left and right buttons, and keeps money, car ownership and
 * championship progress in PlayerPrefs. Movderecha and Movdizquier change seleccionCoche or
 * seleccionTramo depending on selccionpista, then Elegircoche or ElegirCircuit show the matching
 * item and set desbloqueado. Update reads desbloqueado every frame to drive the padlock, price
 * colours and buy button, and Irafase reads it to decide whether to go on. The static mododexojo,
 * set by the mode buttons, picks between the one-step championship start and the car-then-circuit
 * flow. Start must run first, since it loads the saved values the other methods compare against.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class MenuPrincipal : MonoBehaviour {

	public GameObject paneGames;

	/// <summary>
	/// Read from "Reprimvez" in Start; it is 0 only before Start has ever written 1, so the gift
	/// icon is never shown on the very first launch.
	/// </summary>
	int reprimvez;
	/// <summary>
	/// Stored day of month versus today's; only the day number is compared, so a stored 5 and a
	/// launch on the 5th of a later month count as the same day.
	/// </summary>
	public int diacomp,dia;

	public GameObject regalo;

	public AudioSource audiocaja;
	public Text dineroTex;
	public Text precioTex;
	public Text infovnta;
	public GameObject infovntaGo;
	public int dinero ;
	/// <summary>
	/// Price of the car on screen, set by Elegircoche for cars 1 to 5; car 0 keeps the previous
	/// value, but it is always unlocked, so Update never shows it.
	/// </summary>
	int precio;
	public int cochedesbloqueado;
	/// <summary>
	/// Each is 1 once that car is bought; an absent key reads as 0 through PlayerPrefs.GetInt,
	/// meaning not owned.
	/// </summary>
	public int coche1, coche2, coche3, coche4, coche5;
	public GameObject botoncompras;
	/// <summary>
	/// Car stored for the championship, read once in Start and restored by Campeonato.
	/// </summary>
	int carCamSel;
	/// <summary>
	/// Saved championship stage; 0 means no championship in progress.
	/// </summary>
	int faseguardada;
	/// <summary>
	/// Count of unlocked circuits; ElegirCircuit unlocks index i when this is at least i.
	/// </summary>
	int desbloqueos;
	/// <summary>
	/// Whether the car or circuit on screen may be used; written by Elegircoche and ElegirCircuit,
	/// read by Update and Irafase.
	/// </summary>
	bool desbloqueado;
	public GameObject candado;
	public GameObject textbloqueado;
	int timerAtras2;
	/// <summary>
	/// Static, so the chosen mode stays readable after a scene load; Start resets it to 0.
	/// </summary>
	public static int mododexojo;

	public GameObject m_principal;
	public GameObject m_campeonato;
	public GameObject m_borrar_campeonato;
	public GameObject m_confirmarsalir;
	public GameObject m_opciones;
	public GameObject m_elegircoche;
	public GameObject botonContinue;
	public GameObject panelshop;
	/// <summary>
	/// Press counter for the shop panel: 0 closed, 1 open.
	/// </summary>
	int sh;
	public GameObject panelpremio;

	public GameObject cocheRojo;
	public GameObject cocheAzul;
	public GameObject cocheNegro;
	public GameObject cocheRojo2;
	public GameObject cocheGris;
	public GameObject cocheRojoHalo;

	public GameObject cocheRojoIma;
	public GameObject cocheAzulIma;
	public GameObject cocheNegroIma;
	public GameObject cocheRojo2Ima;
	public GameObject cocheGrisIma;
	public GameObject cocheRojoHaloIma;

	/// <summary>
	/// Car index 0 to 5; values outside it match no case in Elegircoche, so nothing on screen
	/// changes.
	/// </summary>
	public int seleccionCoche;
	/// <summary>
	/// False while picking a car, true while picking a circuit; it decides which index the arrow
	/// buttons move.
	/// </summary>
	public bool selccionpista;
	public int seleccionTramo;
	public GameObject botondere;
	public GameObject botoniz;
	public GameObject plataforma;
	public GameObject panelinfo;
	public GameObject panelcircuit;

	public GameObject barcelona;
	public GameObject monza;
	public GameObject hokeinjein;
	public GameObject barein;
	public GameObject austria;
	public GameObject australia;
	public GameObject canada;
	public GameObject china;
	public GameObject silverstone;
	public GameObject interlagos;
	public GameObject monaco;
	public Text nombrecircuit;
	public Text infocircuit;
	public GameObject iacars;
	public GameObject vueltsocul;
	public GameObject bmas;
	public GameObject bmenos;
	public GameObject bmas2;
	public GameObject bmenos2;


	/// <summary>
	/// No bounds check here; the range is kept by Elegircoche and ElegirCircuit hiding botondere on
	/// the last item and botoniz on the first.
	/// </summary>
	public void Movderecha(){
		if (!selccionpista) {
			seleccionCoche++;
			Elegircoche ();
		} else if (selccionpista) {
			seleccionTramo++;
			ElegirCircuit ();
		}
	}

	public void Movdizquier(){
		if (!selccionpista) {
			seleccionCoche--;
			Elegircoche ();
		} else if (selccionpista) {
			seleccionTramo--;
			ElegirCircuit ();
		}
	}

	void Start () {
		mododexojo = 0;
		Iramenuprincipal ();

		faseguardada = PlayerPrefs.GetInt ("Faseguardada");

		// Desbloqueos is raised to at least the saved stage and never lowered: with stage 3 saved
		// and Desbloqueos 1, it becomes 3 and circuits 0 to 3 open.
		desbloqueos = PlayerPrefs.GetInt ("Desbloqueos");
		if (desbloqueos <= faseguardada) {
			desbloqueos = faseguardada;
			PlayerPrefs.SetInt ("Desbloqueos",desbloqueos);
		}

		// A saved championship shows its car, so Elegircoche saves that same car back.
		if (faseguardada != 0) {
			seleccionCoche = PlayerPrefs.GetInt ("CarCamSel");
		}
		Elegircoche ();
		plataforma.SetActive (true);
		panelcircuit.SetActive (false);
		panelshop.SetActive (false);
		sh = 0;
		// Elegircoche above has just stored CarCamSel, since mododexojo is 0 here, so this equals
		// seleccionCoche.
		carCamSel = PlayerPrefs.GetInt ("CarCamSel");
		timerAtras2 = 1;
		AudioListener.volume = 1f;

		ObtenerCoches ();
		dinero = PlayerPrefs.GetInt ("Dinero");

		panelpremio.SetActive (false);

		diacomp = PlayerPrefs.GetInt ("Dia");
		dia = DateTime.Now.Day;
		reprimvez = PlayerPrefs.GetInt ("Reprimvez");

		// The gift shows when the stored day differs from today and this is not the first run; the
		// day is stored only when the gift is claimed, so every launch on a new day shows it again
		// until then.
		if (dia != diacomp) {

			if (reprimvez != 0) {
				regalo.SetActive (true);
			}

		} else {
			regalo.SetActive (false);
		}
		PlayerPrefs.SetInt ("Reprimvez", 1);

		paneGames.SetActive (false);

	}



	void ObtenerCoches(){
		 coche1 = PlayerPrefs.GetInt ("Coche1");
		 coche2 = PlayerPrefs.GetInt ("Coche2");
		 coche3 = PlayerPrefs.GetInt ("Coche3");
		 coche4 = PlayerPrefs.GetInt ("Coche4");
		 coche5 = PlayerPrefs.GetInt ("Coche5");
	}

	void Update () {
		// Clearing infovnta here is what hides the buy button further down in Update.
		if (desbloqueado) {
			candado.SetActive (false);
			textbloqueado.SetActive (false);
			infovnta.text = string.Empty;
			precioTex.text = string.Empty;
		} else {
			candado.SetActive (true);

			// Only cars have prices; a locked circuit shows just the padlock.
			if (!selccionpista) {

				// Compared every frame, so with 50000 money a 55000 car shows red, and adding
				// money turns it green at once.
				if (precio <= dinero) {
					precioTex.color = Color.green;
					infovnta.color = Color.green;
					infovnta.text = "You can buy this car";
				}else{
					precioTex.color = Color.red;
					infovnta.color = Color.red;
					infovnta.text = "You do not have enough money for this car";
				}
			} else {
				infovnta.text = string.Empty;
			}
		
		}
		// Mode 2 hides these six objects; the else branch only acts while iacars is inactive, so
		// they are switched back on once, not every frame.
		if (mododexojo == 2) {
			iacars.SetActive (false);
			vueltsocul.SetActive (false);
			bmas.SetActive (false);
			bmenos.SetActive (false);
			bmas2.SetActive (false);
			bmenos2.SetActive (false);
		} else if(iacars.activeSelf == false) {
			iacars.SetActive (true);
			vueltsocul.SetActive (true);
			bmas.SetActive (true);
			bmenos.SetActive (true);
			bmas2.SetActive (true);
			bmenos2.SetActive (true);
		}
		dineroTex.text = dinero.ToString ();

		if (selccionpista) {
			botoncompras.SetActive(false);
			infovntaGo.SetActive (false);
		} else {
			infovntaGo.SetActive (true);
			// The buy button shows exactly when infovnta has text, which only a locked car
			// produces.
			if (infovnta.text == string.Empty) {
				botoncompras.SetActive (false);
			} else {
				botoncompras.SetActive (true);
			}
		}
	}

	void Elegircoche(){
		// Reloads the ownership flags first so a purchase just saved by Comprar unlocks the car.
		ObtenerCoches ();
		switch (seleccionCoche) {
		// The first car is always unlocked and has no price.
		case 0:
			precioTex.text = string.Empty;
			desbloqueado = true;
			botoniz.SetActive (false);
			botondere.SetActive (true);
			cocheRojo.SetActive (true);
			cocheAzul.SetActive (false);
			cocheNegro.SetActive (false);
			cocheRojo2.SetActive (false);
			cocheGris.SetActive (false);
			cocheRojoHalo.SetActive (false);

			cocheRojoIma.SetActive (true);
			cocheAzulIma.SetActive (false);
			cocheNegroIma.SetActive (false);
			cocheRojo2Ima.SetActive (false);
			cocheGrisIma.SetActive (false);
			cocheRojoHaloIma.SetActive (false);
			break;
		case 1:
			precio = 40000;
			precioTex.text = "Price "+precio.ToString ();
			cochedesbloqueado = coche1;
			if (cochedesbloqueado == 1) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (true);
			cocheRojo.SetActive (false);
			cocheAzul.SetActive (true);
			cocheNegro.SetActive (false);
			cocheRojo2.SetActive (false);
			cocheGris.SetActive (false);
			cocheRojoHalo.SetActive (false);

			cocheRojoIma.SetActive (false);
			cocheAzulIma.SetActive (true);
			cocheNegroIma.SetActive (false);
			cocheRojo2Ima.SetActive (false);
			cocheGrisIma.SetActive (false);
			cocheRojoHaloIma.SetActive (false);
			break;
		case 2:
			precio = 55000;
			precioTex.text = "Price "+precio.ToString ();
			cochedesbloqueado = coche2;
			if (cochedesbloqueado == 1) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (true);
			cocheRojo.SetActive (false);
			cocheAzul.SetActive (false);
			cocheNegro.SetActive (true);
			cocheRojo2.SetActive (false);
			cocheGris.SetActive (false);
			cocheRojoHalo.SetActive (false);

			cocheRojoIma.SetActive (false);
			cocheAzulIma.SetActive (false);
			cocheNegroIma.SetActive (true);
			cocheRojo2Ima.SetActive (false);
			cocheGrisIma.SetActive (false);
			cocheRojoHaloIma.SetActive (false);
			break;
		case 3:
			precio = 60000;
			precioTex.text = "Price "+precio.ToString ();
			cochedesbloqueado = coche3;
			if (cochedesbloqueado == 1) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (true);
			cocheRojo.SetActive (false);
			cocheAzul.SetActive (false);
			cocheNegro.SetActive (false);
			cocheRojo2.SetActive (true);
			cocheGris.SetActive (false);
			cocheRojoHalo.SetActive (false);

			cocheRojoIma.SetActive (false);
			cocheAzulIma.SetActive (false);
			cocheNegroIma.SetActive (false);
			cocheRojo2Ima.SetActive (true);
			cocheGrisIma.SetActive (false);
			cocheRojoHaloIma.SetActive (false);
			break;
		case 4:
			precio = 63000;
			precioTex.text = "Price "+precio.ToString ();
			cochedesbloqueado = coche4;
			if (cochedesbloqueado == 1) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (true);
			cocheRojo.SetActive (false);
			cocheAzul.SetActive (false);
			cocheNegro.SetActive (false);
			cocheRojo2.SetActive (false);
			cocheGris.SetActive (true);
			cocheRojoHalo.SetActive (false);

			cocheRojoIma.SetActive (false);
			cocheAzulIma.SetActive (false);
			cocheNegroIma.SetActive (false);
			cocheRojo2Ima.SetActive (false);
			cocheGrisIma.SetActive (true);
			cocheRojoHaloIma.SetActive (false);
			break;
		case 5:
			precio = 70000;
			precioTex.text = "Price "+precio.ToString ();
			cochedesbloqueado = coche5;
			if (cochedesbloqueado == 1) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (false);
			cocheRojo.SetActive (false);
			cocheAzul.SetActive (false);
			cocheNegro.SetActive (false);
			cocheRojo2.SetActive (false);
			cocheGris.SetActive (false);
			cocheRojoHalo.SetActive (true);

			cocheRojoIma.SetActive (false);
			cocheAzulIma.SetActive (false);
			cocheNegroIma.SetActive (false);
			cocheRojo2Ima.SetActive (false);
			cocheGrisIma.SetActive (false);
			cocheRojoHaloIma.SetActive (true);
			break;
		}
		// Only championship mode stores the choice, so picking a car in the other modes leaves the
		// championship car unchanged.
		if (mododexojo == 0) {
			PlayerPrefs.SetInt ("CarCamSel", seleccionCoche);
		}
	}


	void ElegirCircuit(){
		// Hides every circuit first so only the selected one stays visible.
		TrazadasOFF ();

		switch(seleccionTramo){
		case 0:
			desbloqueado = true;
			barcelona.SetActive (true);
			botoniz.SetActive (false);
			botondere.SetActive (true);
			nombrecircuit.text = "Spain";
			infocircuit.text = "4655 m.";

			break;
		case 1:
			// With desbloqueos 3, indices 0 to 3 are unlocked and this check fails from index 4
			// on.
			if (desbloqueos >= 1) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			monza.SetActive (true);
			botoniz.SetActive (true);
			botondere.SetActive (true);
			nombrecircuit.text = "Italy";
			infocircuit.text = "5793 m.";
			break;
		case 2:
			if (desbloqueos >= 2) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (true);
			hokeinjein.SetActive (true);
			nombrecircuit.text = "Germany";
			infocircuit.text = "4574 m.";
			break;
		case 3:
			if (desbloqueos >= 3) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (true);
			barein.SetActive (true);
			nombrecircuit.text = "Barein";
			infocircuit.text = "5.303 m.";
			break;
		case 4:
			if (desbloqueos >= 4) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (true);
			austria.SetActive (true);
			nombrecircuit.text = "Austria";
			infocircuit.text = "4326 m.";
			break;
		case 5:
			if (desbloqueos >= 5) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (true);
			australia.SetActive (true);
			nombrecircuit.text = "Australia";
			infocircuit.text = "5303 m.";
			break;
		case 6:
			if (desbloqueos >= 6) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (true);
			canada.SetActive (true);
			nombrecircuit.text = "Canada";
			infocircuit.text = "4361 m.";
			break;
		case 7:
			if (desbloqueos >= 7) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (true);
			china.SetActive (true);
			nombrecircuit.text = "China";
			infocircuit.text = "5451 m.";
			break;
		case 8:
			if (desbloqueos >= 8) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			botoniz.SetActive (true);
			botondere.SetActive (true);
			silverstone.SetActive (true);
			nombrecircuit.text = "G.Britain";
			infocircuit.text = "5891 m.";
			break;
		case 9:
			if (desbloqueos >= 8) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			interlagos.SetActive (true);
			nombrecircuit.text = "Brazil";
			infocircuit.text = "4309 m.";
			botondere.SetActive (true);
			break;
		case 10:
			if (desbloqueos >= 9) {
				desbloqueado = true;
			} else {
				desbloqueado = false;
			}
			monaco.SetActive (true);
			nombrecircuit.text = "Monaco";
			infocircuit.text = "3337 m.";
			botoniz.SetActive (true);
			botondere.SetActive (false);
			break;
		}

	}


	void TrazadasOFF(){
		barcelona.SetActive (false);
		monza.SetActive (false);
		hokeinjein.SetActive (false);
		barein.SetActive (false);
		austria.SetActive (false);
		australia.SetActive (false);
		canada.SetActive (false);
		china.SetActive (false);
		silverstone.SetActive (false);
		interlagos.SetActive (false);
		monaco.SetActive (false);
	}


	public void Irafase(){
		// Closing the shop also resets its counter so the next shop press opens it.
		panelshop.SetActive (false);
		sh = 0;

		if (desbloqueado) {
			textbloqueado.SetActive (false);

			// Outside championship mode the first press stores the car and moves to the circuit
			// panel; the second press passes the circuit index to Loadingsc.fase and loads the
			// Loading scene.
			if (mododexojo != 0) {
				if (!selccionpista) {
					ControlCarrera.cocheseleccionado = seleccionCoche;

					plataforma.SetActive (false);
					panelcircuit.SetActive (true);
					ElegirCircuit ();
					selccionpista = true;
				} else if (selccionpista) {
					Loadingsc.fase = seleccionTramo;
					SceneManager.LoadScene ("Loading");
				}
				
			} else {
				// A saved championship keeps its car, so ControlCarrera.cocheseleccionado is only
				// set when starting fresh.
				if (faseguardada == 0) {
					ControlCarrera.cocheseleccionado = seleccionCoche;
				}
				SceneManager.LoadScene("Loading");
			}

		} else {
			// For a locked circuit the warning keeps whatever text it already holds.
			if (!selccionpista) {
				Text a = textbloqueado.GetComponent<Text> ();
				a.text = "You have to buy the car before";
			} 
			textbloqueado.SetActive (true);

			//temporizador para que la advertencia deje de verse
			InvokeRepeating ("Cuentaatras3", 1f, 1f);

		}
	}

	/// <summary>
	/// Called each second by InvokeRepeating; with timerAtras2 at 1 the first call hides the
	/// warning and resets the counter for the next one. CancelInvoke by name stops every pending
	/// repetition, including any started by earlier presses.
	/// </summary>
	void Cuentaatras3 (){
		
		timerAtras2--;
		if (timerAtras2 <= 0) {
			textbloqueado.SetActive (false);
			timerAtras2 = 1;
			CancelInvoke ("Cuentaatras3");
		}
		
	}






	/// <summary>
	/// Application.Quit has no effect inside the Unity editor.
	/// </summary>
	public void SalirJuego(){
		Application.Quit ();
	}

	public void SalirJuegoPregunta(){
		m_confirmarsalir.SetActive (true);
		m_principal.SetActive (false);
	}



	/// <summary>
	/// Works as the back button: from circuit selection it returns to the car platform and calls
	/// Elegircoche to restore the car's lock state and arrow buttons; otherwise it shows the main
	/// menu.
	/// </summary>
	public void Iramenuprincipal(){
		if (!selccionpista) {
			m_principal.SetActive (true);
			m_campeonato.SetActive (false);
			m_borrar_campeonato.SetActive (false);
			m_confirmarsalir.SetActive (false);
			m_opciones.SetActive (false);
			m_elegircoche.SetActive (false);
			panelcircuit.SetActive (false);

		} else if (selccionpista) {
			panelcircuit.SetActive (false);
			plataforma.SetActive (true);
			selccionpista = false;
			Elegircoche ();

		}
	}

	/// <summary>
	/// A confirmation is asked only when a championship is saved; otherwise the championship starts
	/// directly.
	/// </summary>
	public void BorrarCampeonato(){
		if (faseguardada != 0) {
			m_campeonato.SetActive (false);
			m_borrar_campeonato.SetActive (true);
		} else {
			ContinuarOEmpezarCampeonato();
		}

	}

	/// <summary>
	/// Resets the stage to 0 and deletes the saved position and per-driver keys, then loads scene
	/// M1.
	/// </summary>
	public void BorrarCampeonatoPregunta(){
		faseguardada = 0;
		PlayerPrefs.SetInt ("Faseguardada", faseguardada);
		PlayerPrefs.DeleteKey ("Posicioncam");

		PlayerPrefs.DeleteKey ("player");
		PlayerPrefs.DeleteKey ("S.Viesel");
		PlayerPrefs.DeleteKey ("L.Hamistan");
		PlayerPrefs.DeleteKey ("A.Post");
		PlayerPrefs.DeleteKey ("N.Laura");
		PlayerPrefs.DeleteKey ("N.Piket");
		PlayerPrefs.DeleteKey ("A.Elena");
		PlayerPrefs.DeleteKey ("R.Barpelo");
		PlayerPrefs.DeleteKey ("L.Stewe");
		PlayerPrefs.DeleteKey ("O.Alfonso");
		PlayerPrefs.DeleteKey ("D.Hillar");
		PlayerPrefs.DeleteKey ("M.Hominen");
		PlayerPrefs.DeleteKey ("N.Kansell");
		PlayerPrefs.DeleteKey ("K.Raimonen");
		PlayerPrefs.DeleteKey ("E.Clittipaldi");
		PlayerPrefs.DeleteKey ("G.Villaneuva");
		PlayerPrefs.DeleteKey ("J.Potton");
		PlayerPrefs.DeleteKey ("D.Coumart");
		PlayerPrefs.DeleteKey ("M.Snaider");

		m_campeonato.SetActive (true);
		m_borrar_campeonato.SetActive (false);
		SceneManager.LoadScene ("M1");

	}

	/// <summary>
	/// With a saved championship the car chosen for it is shown and Continue is offered.
	/// </summary>
	public void Campeonato(){
		if (faseguardada != 0) {
			seleccionCoche = carCamSel;
			Elegircoche ();
			botonContinue.SetActive (true);
		} else {
			botonContinue.SetActive (false);
		}

		m_campeonato.SetActive (true);
		m_principal.SetActive (false);
	}

	public void Elegircochemenu(){
		m_principal.SetActive (false);
		m_elegircoche.SetActive (true);
	}

	public void ContinuarOEmpezarCampeonato(){
		mododexojo = 0;
		m_campeonato.SetActive (false);
		Elegircochemenu ();

	}
	/// <summary>
	/// The mode set here changes how Irafase proceeds and, for mode 2, which controls Update hides.
	/// </summary>
	public void Carrera(){
		mododexojo = 1;
		Elegircochemenu ();
	}

	public void Timeatack(){
		mododexojo = 2;
		Elegircochemenu ();

	}

	public void Multiplayer(){
		mododexojo = 3;
		Elegircochemenu ();
	}

	public void Tienda(){

	}

	public void Opciones(){
		m_principal.SetActive (false);
		m_opciones.SetActive (true);

	}


	/// <summary>
	/// Loads the championship directly in mode 0 without passing through Irafase.
	/// </summary>
	public void ContinCampeo(){
		mododexojo = 0;
		SceneManager.LoadScene ("Loading");
	}
	/// <summary>
	/// Clears every key, including money, owned cars and championship progress.
	/// </summary>
	public void BorrarAllPrefs(){
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// With 60000 money and car 2 priced 55000, 5000 remains and Coche2 becomes 1; Elegircoche then
	/// rereads the flags, so the car unlocks and the buy button hides on the next frame.
	/// </summary>
	public void Comprar(){
		if (precio <= dinero) {
			infovnta.color = Color.green;
			infovnta.text = "Car sold";
			dinero = dinero - precio;
			PlayerPrefs.SetInt ("Dinero", dinero);
			switch (seleccionCoche) {
			case 0:

				break;
			case 1:				
				PlayerPrefs.SetInt ("Coche1", 1);
				break;
			case 2:
				PlayerPrefs.SetInt ("Coche2", 1);
				break;
			case 3:
				PlayerPrefs.SetInt ("Coche3", 1);
				break;
			case 4:
				PlayerPrefs.SetInt ("Coche4", 1);
				break;
			case 5:
				PlayerPrefs.SetInt ("Coche5", 1);
				break;

			}
		} else {
			infovnta.color = Color.red;
			infovnta.text = "You do not have enough money for this car";
		}
		Elegircoche ();

	}
	/// <summary>
	/// Reads the saved amount before adding, so the field and the stored value stay equal.
	/// </summary>
	public void Mas50(){
		audiocaja.Play ();
		dinero = PlayerPrefs.GetInt ("Dinero");
		dinero = dinero + 50000;
		PlayerPrefs.SetInt ("Dinero", dinero);
	}
	public void Mas120(){
		audiocaja.Play ();
		dinero = PlayerPrefs.GetInt ("Dinero");
		dinero = dinero + 120000;
		PlayerPrefs.SetInt ("Dinero", dinero);
	}

	/// <summary>
	/// Removes ownership and money from storage; dinero keeps its value until Start or a Mas method
	/// reads it again.
	/// </summary>
	public void BorrarCoches(){
		PlayerPrefs.DeleteKey ("Coche1");
		PlayerPrefs.DeleteKey ("Coche2");
		PlayerPrefs.DeleteKey ("Coche3");
		PlayerPrefs.DeleteKey ("Coche4");
		PlayerPrefs.DeleteKey ("Coche5");
		PlayerPrefs.DeleteKey ("Dinero");

	}

	/// <summary>
	/// First press opens the shop, second closes it and resets the counter.
	/// </summary>
	public void AcDesrPanelShop(){
		sh++;
		if (sh == 1) {
			panelshop.SetActive (true);
		} else if (sh == 2) {
			panelshop.SetActive (false);
			sh = 0;
		}
	}




	/// <summary>
	/// Toggles the reward panel and always hides the gift icon.
	/// </summary>
	public void PanelONOFF(){
		if (panelpremio.activeSelf == true) {
			panelpremio.SetActive (false);
		} else {
			panelpremio.SetActive (true);
		}
		regalo.SetActive (false);
	}

	/// <summary>
	/// Stores only the day of month, matching the comparison in Start.
	/// </summary>
	void GuardarDia(){
		
		PlayerPrefs.SetInt ("Dia", DateTime.Now.Day);

	}

	/// <summary>
	/// Claiming the gift adds 500 and stores today's day, so the gift stays hidden until the day
	/// number changes.
	/// </summary>
	public void Mas500ojo(){
	
		audiocaja.Play ();
		dinero = PlayerPrefs.GetInt ("Dinero");
		dinero = dinero + 500;
		PlayerPrefs.SetInt ("Dinero", dinero);
		GuardarDia ();
		PanelONOFF ();
		

	}
	/// <summary>
	/// Closes the reward panel and stores the day without adding money.
	/// </summary>
	public void Gamefree(){
		PanelONOFF ();
		GuardarDia ();

	}

	public void PanelGamONOFF(){
		if (paneGames.activeSelf == true) {
			paneGames.SetActive (false);
		} else {
			paneGames.SetActive (true);
		}

	}

	/// <summary>
	/// This and the next two methods open an external store page through Application.OpenURL.
	/// </summary>
	public void FsRally(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.fsrallylite.norvolin");
	}
	public void Formula(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.norvolin.formulaFast1");
	}
	public void JumpTra(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.norvolin.JumpTrafficRacer");
	}
}
