/*
 * Options screen that loads saved settings from PlayerPrefs into its sliders, toggles, dropdown
 * and labels, and writes them back. Toggle settings are saved at once by their handlers, while
 * sensitivities, rival count, laps and graphics quality wait for GuardarAlgunasCosas. Until that
 * first save, Start calls Resetear to store default values. The rival limit comes from CoChsMAx,
 * which the intro screen stores according to graphics memory.
 */
using UnityEngine;
using UnityEngine.UI;

public class Opciones : MonoBehaviour {

	public Text sensibilidad1;
	public float sensibifloat1;
	public Slider slider1;
	public Text sensibilidad2;
	public float sensibifloat2;
	public Slider slider2;
	public Toggle casilla1;
	public Toggle casilla2;
	public int modocontroles;
	public int primerapartida;
	public int autofreno;
	public int autogas;
	public Toggle autofrenocasilla;
	public Toggle autogascasilla;
	public int ayudavolante;
	public Toggle ayudavolantecasilla;
	public int espejo;
	public Toggle espejocasilla;
	public int sombras;
	public Toggle sombracasilla;
	public int map;
	public Toggle mapcasilla;
	public int oponentes;
	public Text oponets;
	public int vueltas;
	public Text cvuelts;
	public Dropdown calidadgrafica;
	public int calidadgraficavalor;
	public int cochesmax;

	// Use this for initialization
	void Start () 
	{
		autofreno=PlayerPrefs.GetInt("Autofreno");
		autogas=PlayerPrefs.GetInt("AutoAcelera");
		ayudavolante=PlayerPrefs.GetInt("Ayudavolante");
		espejo=PlayerPrefs.GetInt("Espejo");
		sombras=PlayerPrefs.GetInt("Sombra");
		map=PlayerPrefs.GetInt("Mapa");
		oponentes=PlayerPrefs.GetInt("Oponentes");
		vueltas=PlayerPrefs.GetInt("Vueltas");
		primerapartida=PlayerPrefs.GetInt("Primerapartida");
		modocontroles=PlayerPrefs.GetInt("ControlMod");
		sensibifloat1=PlayerPrefs.GetFloat("Sensibilidad1");
		sensibifloat2=PlayerPrefs.GetFloat("Sensibilidad2");
		cochesmax=PlayerPrefs.GetInt("CoChsMAx");
		calidadgraficavalor=PlayerPrefs.GetInt("Calidad");


		slider1.value=sensibifloat1;
		slider2.value=sensibifloat2;
		calidadgrafica.value=calidadgraficavalor;

		// A ControlMod of 0 ticks casilla1, as Botones stores it.
		if(modocontroles!=0)
		{
			casilla1.isOn=false;
			casilla2.isOn=true;
		}
		else
		{
			casilla1.isOn=true;
			casilla2.isOn=false;
		}


		// Primerapartida stays 0 until GuardarAlgunasCosas runs, so Resetear runs on each visit
		// until the player saves.
		if(primerapartida==0)
		{
			Resetear();
		}
		// Driving aids use 0 for ticked and 1 for unticked; any other stored value leaves the
		// toggle as it is.
		if(autofreno==0)
		{
			autofrenocasilla.isOn=true;
		}
		if(autofreno==1)
		{
			autofrenocasilla.isOn=false;
		}

		if(autogas==0)
		{
			autogascasilla.isOn=true;
		}
		if(autogas==1)
		{
			autogascasilla.isOn=false;
		}

		if(ayudavolante==0)
		{
			ayudavolantecasilla.isOn=true;
		}
		if(ayudavolante==1)
		{
			ayudavolantecasilla.isOn=false;
		}

		// Mirror, shadow and map use the reverse encoding: 1 means ticked.
		if(espejo==1)
		{
			espejocasilla.isOn=true;
		}
		if(espejo==0)
		{
			espejocasilla.isOn=false;
		}
		//Sombras
		if(sombras==1)
		{
			sombracasilla.isOn=true;
		}
		if(sombras==0)
		{
			sombracasilla.isOn=false;
		}
		//Mapa
		if(map==1)
		{
			mapcasilla.isOn=true;

		}
		if(map==0)
		{
			mapcasilla.isOn=false;
		}
		oponets.text=oponentes.ToString();
		cvuelts.text=vueltas.ToString();
	}

	void OnGUI()
	{
	
		// OnGUI runs one or more times per frame, so these prefixed texts replace the bare numbers
		// set in Start and follow every change to the counters.
		oponets.text="IA.Cars: "+oponentes.ToString();
		cvuelts.text="Laps: "+vueltas.ToString();
	}
	
	public void Botones () 
	{
		// Keeps the two control toggles exclusive and stores ControlMod at once: ticked casilla1
		// gives 0, otherwise 1.
		if(casilla1.isOn==true)
		{
			casilla2.isOn=false;
			modocontroles=0;
		}


		if(casilla1.isOn==false)
		{
			casilla2.isOn=true;
			modocontroles=1;
		}
		PlayerPrefs.SetInt("ControlMod",modocontroles);
	

	}

	public void giroscopio()
	{
		// Same as Botones from the second toggle's side: ticked casilla2 gives 1.
		if(casilla2.isOn==true)
		{
			casilla1.isOn=false;
			modocontroles=1;
		}


		if(casilla2.isOn==false)
		{
			casilla1.isOn=true;
			modocontroles=0;
		}

		PlayerPrefs.SetInt("ControlMod",modocontroles);
		
		
	}

	/// <summary>
	/// Rival count and laps are saved only here, not when they change; the sensitivities are the
	/// sliders' values.
	/// </summary>
	public void GuardarAlgunasCosas()
	{
		PlayerPrefs.SetInt("Primerapartida",1);
		PlayerPrefs.SetFloat("Sensibilidad1",slider1.value);
		PlayerPrefs.SetFloat("Sensibilidad2",slider2.value);
		PlayerPrefs.SetInt("Oponentes",oponentes);
		PlayerPrefs.SetInt("Vueltas",vueltas);
		PlayerPrefs.SetInt("Calidad",calidadgraficavalor);
	}

	public void	Resetear()
	{
		// Defaults: sensitivities 0.2, all three aids on, 4 rivals and 4 laps, each written
		// straight to PlayerPrefs.
		slider1.value=0.2f;
		slider2.value=0.2f;

		PlayerPrefs.SetFloat("Sensibilidad1",slider1.value);
		PlayerPrefs.SetFloat("Sensibilidad2",slider2.value);

		PlayerPrefs.SetInt("Autofreno",0);
		autofrenocasilla.isOn=true;
		PlayerPrefs.SetInt("AutoAcelera",0);
		autogascasilla.isOn=true;

		PlayerPrefs.SetInt("Ayudavolante",0);
		ayudavolantecasilla.isOn=true;


		oponentes=4;
		PlayerPrefs.SetInt("Oponentes",oponentes);
		vueltas=4;
		PlayerPrefs.SetInt("Vueltas",vueltas);
	}

	/// <summary>
	/// The aid toggle handlers save their encoded value immediately.
	/// </summary>
	public void Autofrenar() {
		if(autofrenocasilla.isOn==true)
		{
			autofreno=0;
		}
		else if(autofrenocasilla.isOn==false)
		{
			autofreno=1;
		}
		PlayerPrefs.SetInt("Autofreno",autofreno);
	}
	public void AutoGas() {
		if(autogascasilla.isOn==true)
		{
			autogas=0;
		}
		else if(autogascasilla.isOn==false)
		{
			autogas=1;
		}
		PlayerPrefs.SetInt("AutoAcelera",autogas);
	}

	public void AyudaVol() {
		if(ayudavolantecasilla.isOn==true)
		{
			ayudavolante=0;
		}
		else if(ayudavolantecasilla.isOn==false)
		{
			ayudavolante=1;
		}
		PlayerPrefs.SetInt("Ayudavolante",ayudavolante);
	}

	public void Espello() {
		if(espejocasilla.isOn==true)
		{
			espejo=1;
		}
		else if(espejocasilla.isOn==false)
		{
			espejo=0;
		}

		PlayerPrefs.SetInt("Espejo",espejo);
	}

	public void Sombra() {
		if(sombracasilla.isOn==true)
		{
			sombras=1;
		}
		else if(sombracasilla.isOn==false)
		{
			sombras=0;
		}
		
		PlayerPrefs.SetInt("Sombra",sombras);
	}

	public void Mapa() {
		if(mapcasilla.isOn==true)
		{
			map=1;
		}
		else if(mapcasilla.isOn==false)
		{
			map=0;
		}

		PlayerPrefs.SetInt("Mapa",map);
	}

	public void MasCoches() {

		// Upper bound is CoChsMAx as read in Start; when that key is absent it reads 0 and no
		// rival can be added.
		if(oponentes<cochesmax)
		{
			oponentes++;
		}
	}

	public void MenosCoches(){
		// Four rivals is the floor, matching the reset default.
		if(oponentes>4)
		{
			oponentes--;
		}
	}

	public void MasVueltas(){
		// Laps stay between 1 and 19.
		if(vueltas<19)
		{
			vueltas++;
		}
	}

	public void MenosVueltas(){
		if(vueltas>1)
		{
			vueltas--;
		}
	}

	public void Graficosdrow() {
		// Only kept in memory here; GuardarAlgunasCosas stores it under Calidad, and nothing here
		// applies the quality level.
		calidadgraficavalor=calidadgrafica.value;
	}

}
