/*
 * Intro screen that shows a notice and checks the device's graphics memory to suggest graphics
 * settings. On a first run it also stores those settings, then loads the scene M1. Awake reads the
 * hardware figures, Start deletes the old track records once and starts Tiemp, and Tiemp drives
 * the timed sequence. Update animates the loading label frame by frame. SysInfo keeps its choices
 * in fields so SysInfo2 can show them four seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Presentacion : MonoBehaviour {

	public Text info;
	public Text loading;

	private int contador;


	private int tamaño;
	private int tamaño2;
	private int tamaño3;
	private int tamaño4;
	private int cochesmax;
	private	string sombras;
	private string espejos;
	private string mapas;
	private int borradounavez;

	private string load="Loading";
	private string load2="Loading...";
	private string load3="Loading......";

	void Awake () 
	{
		tamaño=SystemInfo.graphicsMemorySize;//Tamaño de la memoria de la tarjeta de vídeo
		tamaño2=SystemInfo.processorCount;//Numero de nucleos del procesador
		tamaño3=SystemInfo.systemMemorySize;//Memoria del sistema 
		tamaño4=SystemInfo.processorFrequency;//Frecuencia del procesador
	}

	// Use this for initialization
	void Start () 
	{
		contador=0;

		info.text="ATTENTION!!!!. Developing game, if you want more updates rate us in google play and share with your friends. With your help we can get to make the best racing games . \nThis game is not associated with the FIA and has nothing to do with it. \nCopying,extraction or distribution of this game is illegal and is punishable by law ,\n\n\"Formula Fast Race Free\" v1.5 \n2017 Norvolin All rights reserved.";


		borradounavez=PlayerPrefs.GetInt("Borradounavez");//Si es 0,borrara los records y despues cambiara a 1 para no volver a borralos
		if(borradounavez==0)
		{
			BorrarRecords();
		}

		StartCoroutine(Tiemp());

	}

	IEnumerator Tiemp()
	{
		// Timeline: notice for 8 s, hardware text for 4 s, recommendations for 2 s, then M1 loads,
		// 14 s in all.
		yield return new WaitForSeconds(8);
		SysInfo();
		yield return new WaitForSeconds(4);
		SysInfo2();
		int primerapartida=PlayerPrefs.GetInt("Primerapartida");
		if(primerapartida==0)
		{
			// First-run sensitivities are 0.14 here, while Opciones.Resetear writes 0.2 when the
			// options screen is opened before any save.
			PlayerPrefs.SetFloat("Sensibilidad1",0.14f);
			PlayerPrefs.SetFloat("Sensibilidad2",0.14f);

		}
		yield return new WaitForSeconds(2);
		SceneManager.LoadScene("M1");
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Contador para animacion de loanding
		contador++;
		// The label changes on frames 1, 9 and 16; frame 21 resets the counter, so one cycle lasts
		// 21 frames and its speed follows the frame rate.
		if(contador<21)
		{
			if(contador==1)
			{
				loading.text=load;

			}
			if(contador==9)
			{
				loading.text=load2;
			}
			if(contador==16)
			{
				loading.text=load3;
			}

		}
		else
		{
			contador=0;
		}
	}
	
	void SysInfo()
	{
		info.text="graphicsMemorySize= "+tamaño.ToString()+"\nprocessorCount= "+tamaño2.ToString()+"\nsystemMemorySize= "+tamaño3.ToString()+"\nprocessorFrequency= "+tamaño4.ToString()+"\n\nadapting graphics to mobile.......";
		// graphicsMemorySize is in megabytes. Under 256 turns all off with 6 rivals, and 256 to
		// 511 keeps only mirrors with 8. 512 to 1023 turns all on with 10, and 1024 or more gives
		// 15.
		if(tamaño<512)
		{
			if(tamaño<256)
			{
				mapas="OFF";
				sombras="OFF";
				espejos="OFF";
				cochesmax=6;

				// Settings are written only while Primerapartida is 0, so a player's saved choices
				// and rival limit are not overwritten on later runs.
				int primerapartida=PlayerPrefs.GetInt("Primerapartida");
				if(primerapartida==0)
				{
					PlayerPrefs.SetInt("Espejo",0);
					PlayerPrefs.SetInt("Sombra",0);
					PlayerPrefs.SetInt("Mapa",0);
					PlayerPrefs.SetInt("CoChsMAx",cochesmax);
				}
				
			}
			else
			{
				mapas="OFF";
				sombras="OFF";
				espejos="ON";
				cochesmax=8;
				int primerapartida=PlayerPrefs.GetInt("Primerapartida");
				if(primerapartida==0)
				{
					PlayerPrefs.SetInt("Espejo",1);
					PlayerPrefs.SetInt("Sombra",0);
					PlayerPrefs.SetInt("Mapa",0);
					PlayerPrefs.SetInt("CoChsMAx",cochesmax);
				}
			}
	
		}

		else if(tamaño<1024)
		{
		
			mapas="ON";
			sombras="ON";
			espejos="ON";
			cochesmax=10;
			int primerapartida=PlayerPrefs.GetInt("Primerapartida");
			if(primerapartida==0)
			{
				PlayerPrefs.SetInt("Espejo",1);
				PlayerPrefs.SetInt("Sombra",1);
				PlayerPrefs.SetInt("Mapa",1);
				PlayerPrefs.SetInt("CoChsMAx",cochesmax);
			}
		}
		else
		{
			mapas="ON";
			sombras="ON";
			espejos="ON";
			cochesmax=15;
			int primerapartida=PlayerPrefs.GetInt("Primerapartida");
			if(primerapartida==0)
			{
				PlayerPrefs.SetInt("Espejo",1);
				PlayerPrefs.SetInt("Sombra",1);
				PlayerPrefs.SetInt("Mapa",1);
				PlayerPrefs.SetInt("CoChsMAx",cochesmax);
			}
		}



	}

	void SysInfo2()
	{
	
		info.text="Recommended for good performance:\n\nMaximum I.A.Cars:"+cochesmax.ToString()+"\nShadows: "+sombras+"\nMirrors: "+espejos+"\nMap: "+mapas+"\nThe Correction Color set it manually in the pause menu (depending on device can cause problems) \n\nThis values \u200B\u200Bcan be changed in options menu and pause menu";
	
	}

	void BorrarRecords()
	{
		// Deletes one stored record per track key; the flag below keeps this from repeating on
		// later starts.
		PlayerPrefs.DeleteKey("Barcelona4");
		PlayerPrefs.DeleteKey("Australia");
		PlayerPrefs.DeleteKey("Austria");
		PlayerPrefs.DeleteKey("Barein");
		PlayerPrefs.DeleteKey("Canada");
		PlayerPrefs.DeleteKey("China");
		PlayerPrefs.DeleteKey("Hockenjein");
		PlayerPrefs.DeleteKey("Interlagos");
		PlayerPrefs.DeleteKey("Monza");
		PlayerPrefs.DeleteKey("Silverstone");
		PlayerPrefs.DeleteKey("Monaco2");


		PlayerPrefs.SetInt("Borradounavez",1);
	}
}
