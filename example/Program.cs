using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does Unity's part as host, the way a player goes through the game. Splash screen, then
/// in the menu a time attack with the first car on the first circuit, three laps, and the results.
/// </summary>
public static class Program {

	static string visto="";

	public static void Main()
	{
		SystemInfo.graphicsMemorySize=768;
		SystemInfo.processorCount=4;
		SystemInfo.systemMemorySize=3072;
		SystemInfo.processorFrequency=1800;
		SceneManager.sceneLoaded+=escena=>{ Console.WriteLine("== Scene "+escena.name); Escenas.Montar(escena); };

		SceneManager.LoadScene("Presentacion");
		Host.Step(0.1f);
		while(SceneManager.GetActiveScene().name=="Presentacion")
		{
			Mostrar(Escenas.Buscar<Presentacion>().info.text);
			Host.Step(0.1f);
		}

		Host.Step(0.02f);
		MenuPrincipal menu=Escenas.Buscar<MenuPrincipal>();
		Console.WriteLine("Money: "+menu.dineroTex.text);
		menu.Timeatack();
		menu.Irafase();//el primer coche
		Console.WriteLine("Circuit: "+menu.nombrecircuit.text+", "+menu.infocircuit.text);
		menu.Irafase();//el primer circuito
		while(GameObject.Find("Meta")==null) Host.Step(0.02f);

		Host.Step(0.02f);
		foreach(string luz in new[]{"rojopanel","ambarpanel","verdepanel"})
		{
			while(GameObject.Find(luz)==null) Host.Step(0.02f);
			Console.WriteLine("Light: "+luz);
		}

		GameObject coche=ControlCarrera.jugador;
		GameObject.Find("GasButton").GetComponent<CheckInput>().OnPointerDown(new PointerEventData());
		coche.GetComponent<Rigidbody>().velocity=new Vector3(0,0,50);
		GameObject meta=GameObject.Find("Meta");
		Collider colision=coche.transform.Find("collider").GetComponent<Collider>();
		Text record=GameObject.Find("recordvuelta").GetComponent<Text>();
		Text diferencia=GameObject.Find("diferenciatiempos").GetComponent<Text>();
		foreach(float vuelta in new[]{2f,20f,18.5f,19.25f})
		{
			for(float t=0;t<vuelta;t+=0.02f)
			{
				coche.transform.position=coche.transform.position+new Vector3(0,0,1);
				Host.Step(0.02f);
			}
			Console.WriteLine(Hud("vueltas")+"  "+Hud("tiempVuelta"));
			meta.SendMessage("OnTriggerEnter",colision);
			Host.Step(0.02f);
			Console.WriteLine(Hud("vueltas")+"  "+Hud("tiempoultima")+"  "+record.text+"  "+diferencia.text);
		}

		Host.Step(0.02f);
		ControlCarrera carrera=meta.GetComponent<ControlCarrera>();
		Console.WriteLine("Results:");
		for(int i=0;i<carrera.participantes;i++)
		{
			Console.WriteLine(carrera.posicionestablaNombre[i].text+"  best "+carrera.posicionesmejorV[i].text+"  total "+carrera.posicionestabla[i].text);
		}
		Console.WriteLine("Money: "+PlayerPrefs.GetInt("Dinero"));
	}

	static string Hud(string nombre)
	{
		return GameObject.Find(nombre).GetComponent<Text>().text;
	}

	static void Mostrar(string texto)
	{
		if(texto!=visto)
		{
			Console.WriteLine(texto);
			visto=texto;
		}
	}
}
