using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Host's part: lays out each scene that the game loads, as Unity would from the scene file: the
/// objects that the scripts' public fields and GameObject.Find names need, blank placeholders with
/// no art, created inactive, filled in, then activated. Shared by the example and the tests.
/// </summary>
public static class Escenas {

	public const int Filas=16;//filas de la tabla de resultados y puestos de la parrilla
	public const int Premio=1000;

	/// <summary>Where the scene file has the six buttons that the controls editor moves, the same in
	/// the menu's editor and in the race: gas, brake, right, left, and the tilt pair's gas and brake.</summary>
	static readonly Vector3[] SitiosMandos={new Vector3(1180,120,0),new Vector3(1020,120,0),new Vector3(260,120,0),new Vector3(100,120,0),new Vector3(1180,120,0),new Vector3(100,120,0)};

	static readonly List<GameObject> creados=new List<GameObject>();

	public static void Montar(Scene escena)
	{
		creados.Clear();
		switch(escena.name)
		{
		case "Presentacion":
			Activar(Rellenar(Objeto("Canvas").AddComponent<Presentacion>()).gameObject);
			break;
		case "M1":
			MontarMenu();
			break;
		case "Loading":
			Activar(Objeto("Loading").AddComponent<Loadingsc>().gameObject);
			break;
		default:
			MontarCircuito();
			break;
		}
	}

	/// <summary>The first script of that type in the scene as laid out.</summary>
	public static T Buscar<T>()
	{
		foreach(GameObject go in creados)
		{
			T t=go.GetComponent<T>();
			if(t!=null) return t;
		}
		return default(T);
	}

	public static GameObject Objeto(string nombre, GameObject padre=null)
	{
		var go=new GameObject(nombre);
		if(padre==null) go.SetActive(false);
		else go.transform.parent=padre.transform;
		creados.Add(go);
		return go;
	}

	static Text Texto(string nombre, GameObject padre)
	{
		return Objeto(nombre,padre).AddComponent<Text>();
	}

	static void Activar(params GameObject[] raices)
	{
		foreach(GameObject go in raices) go.SetActive(true);
	}

	/// <summary>Gives each empty public GameObject, widget or sound of the script an object of its own
	/// under the script's object, or under the panel given.</summary>
	static T Rellenar<T>(T script, GameObject panel=null) where T : MonoBehaviour
	{
		panel=panel??script.gameObject;
		foreach(FieldInfo f in typeof(T).GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.DeclaredOnly))
		{
			if(f.GetValue(script)!=null) continue;
			if(f.FieldType==typeof(GameObject)) f.SetValue(script,Objeto(f.Name,panel));
			else if(typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType!=typeof(Transform))
				f.SetValue(script,typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(Objeto(f.Name,panel),null));
		}
		return script;
	}

	static void MontarMenu()
	{
		GameObject canvas=Objeto("Canvas");
		MenuPrincipal menu=Rellenar(canvas.AddComponent<MenuPrincipal>());
		menu.textbloqueado.AddComponent<Text>();
		menu.textbloqueado.SetActive(false);
		menu.regalo.SetActive(false);
		// Active when the menu loads, so that its first-run defaults are there before the first race;
		// its widgets are in the options panel.
		Rellenar(Objeto("Opciones",canvas).AddComponent<Opciones>(),menu.m_opciones);
		Colocar(Rellenar(Objeto("Moverui",menu.m_opciones).AddComponent<Moverui>()));
		Rellenar(Objeto("Social",canvas).AddComponent<SocialVyC>());
		Rellenar(Objeto("Anuncios",canvas).AddComponent<AnunChart>());
		Activar(canvas);
	}

	static void MontarCircuito()
	{
		GameObject canvas=Objeto("CanvasInGame");
		MenuPausa pausa=canvas.AddComponent<MenuPausa>();
		pausa.premio=Premio;
		pausa.tiempointerne=Texto("tiempointerne",canvas);
		pausa.botonpausa=Objeto("botonpausa",canvas);
		pausa.controles=Objeto("Mandos",canvas);
		Rellenar(canvas.AddComponent<AnunChart>());
		foreach(string n in new[]{"tiempVuelta","tiempoultima","diferenciatiempos","recordvuelta","vueltas","posicion"}) Texto(n,canvas);
		GameObject semaforo=Objeto("semaforopanel",canvas);
		foreach(string n in new[]{"rojopanel","ambarpanel","verdepanel"}) Objeto(n,semaforo);
		GameObject controles=Objeto("Controles",pausa.controles);
		foreach(string n in new[]{"GasButton","Kers","BrakeButton","LeftTurnButton","RightTurnButton"}) Objeto(n,controles).AddComponent<CheckInput>();
		GameObject controles2=Objeto("Controles2",pausa.controles);
		foreach(string n in new[]{"GasButton(1)","Kers2","BrakeButton(1)"}) Objeto(n,controles2).AddComponent<CheckInput>();
		Moverui mandos=canvas.AddComponent<Moverui>();
		mandos.gas=controles.transform.Find("GasButton").gameObject;
		mandos.brake=controles.transform.Find("BrakeButton").gameObject;
		mandos.derecha=controles.transform.Find("RightTurnButton").gameObject;
		mandos.izquierda=controles.transform.Find("LeftTurnButton").gameObject;
		mandos.gasGiros=controles2.transform.Find("GasButton(1)").gameObject;
		mandos.brakeG=controles2.transform.Find("BrakeButton(1)").gameObject;
		Colocar(mandos);

		GameObject camara=Objeto("Main Camera");
		camara.tag="MainCamera";
		camara.AddComponent<Camera>();
		camara.transform.position=new Vector3(0,5,-10);
		GameObject flare=Objeto("Flare");
		flare.AddComponent<FlareLookAt>();

		GameObject ruta=Objeto("Ruta");
		var puntos=new Transform[4];
		for(int i=0;i<puntos.Length;i++)
		{
			puntos[i]=Objeto("Punto"+i,ruta).transform;
			puntos[i].position=new Vector3(i%2==0?0:100,0,i<2?100:0);
		}

		GameObject meta=Objeto("Meta");
		ControlCarrera carrera=meta.AddComponent<ControlCarrera>();
		carrera.paneltempos=Tabla("paneltempos",canvas);
		carrera.panelCamp=Tabla("panelCamp",canvas);
		carrera.botonsiguPOs=Objeto("botonsiguPOs",canvas);
		carrera.posicionestablaNombre=new Text[Filas];
		carrera.posicionestabla=new Text[Filas];
		carrera.posicionesmejorV=new Text[Filas];
		carrera.puntCamptablaNombre=new Text[Filas];
		carrera.puntCarrera=new Text[Filas];
		carrera.puntCampeonato=new Text[Filas];
		carrera.posparrilla=new Transform[Filas];
		GameObject parrilla=Objeto("Parrilla");
		for(int i=0;i<Filas;i++)
		{
			carrera.posparrilla[i]=Objeto("Pos"+i,parrilla).transform;
			carrera.posparrilla[i].gameObject.AddComponent<PosParrilla>();
			carrera.posparrilla[i].position=new Vector3(i%2*4,0,-6*i);
		}

		GameObject prefabs=Objeto("Prefabs");
		var hud=new GameObject[15];//velocidad, marcha y kers, dos camaras, diez coches mas
		for(int i=0;i<hud.Length;i++) hud[i]=Objeto(i<3?new[]{"velocidad","marcha","kers"}[i]:i<5?"camara"+(i-2):"Coche"+(i-5),canvas);
		for(int i=0;i<3;i++) hud[i].AddComponent<Text>();
		foreach(string n in new[]{"Rojo","Azul","Negro","Rojo2","Gris","RojoHalo"}) Resources.Register(n,CochePrefab(n,prefabs,hud));
		string[] ias={"IArojoNovo","IAazul","IAnegro","IAgris","IArojo2","IArojoHalo"};
		for(int i=0;i<ias.Length;i++)
		{
			GameObject ia=Objeto(ias[i],prefabs);
			ia.AddComponent<WaypointProgressTracker>();
			ControlCocheIA2 control=ia.AddComponent<ControlCocheIA2>();
			control.ruta=puntos;
			control.velocidad=20+2*i;
			Objeto("collider",ia).AddComponent<Collider>().tag="collideropp";
			Resources.Register(ias[i],ia);
		}
		prefabs.SetActive(false);
		Activar(canvas,camara,flare,ruta,parrilla,meta);
	}

	static void Colocar(Moverui mandos)
	{
		GameObject[] botones={mandos.gas,mandos.brake,mandos.derecha,mandos.izquierda,mandos.gasGiros,mandos.brakeG};
		for(int i=0;i<botones.Length;i++) botones[i].transform.position=SitiosMandos[i];
	}

	/// <summary>A results panel: a child "tempos" with a row a car, each with nom, best and final.</summary>
	static GameObject Tabla(string nombre, GameObject canvas)
	{
		GameObject panel=Objeto(nombre,canvas);
		GameObject tempos=Objeto("tempos",panel);
		for(int i=0;i<Filas;i++)
		{
			GameObject fila=Objeto("panel"+(i+1),tempos);
			foreach(string n in new[]{"nom","best","final"}) Texto(n,fila);
		}
		return panel;
	}

	/// <summary>The player's car: body, four wheels with their meshes, centre of mass and the collider
	/// that the finish line knows, tied to the scene's speed, gear and boost labels, its two cameras
	/// and the ten extra cars that the more-cars switch shows.</summary>
	static GameObject CochePrefab(string nombre, GameObject prefabs, GameObject[] hud)
	{
		GameObject coche=Objeto(nombre,prefabs);
		coche.AddComponent<Rigidbody>();
		coche.AddComponent<AudioSource>();
		coche.AddComponent<WaypointProgressTracker>();
		CarControlIA control=coche.AddComponent<CarControlIA>();
		for(int i=0;i<4;i++)
		{
			control.ruedascollider[i]=Objeto("Rueda"+i,coche).AddComponent<WheelCollider>();
			control.meshrueda[i]=Objeto("Malla"+i,coche).transform;
		}
		control.com=Objeto("com",coche).transform;
		Objeto("collider",coche).AddComponent<Collider>().tag="colliderplayer";
		control.GearRatio=new float[]{3.2f,2.3f,1.8f,1.4f,1.1f,0.9f};
		control.EngineTorke=200;
		control.maxEngineRPM=6000;
		control.minEngineRpm=1500;
		control.potenciaKersGuardado=300;
		control.velocidadText=hud[0].GetComponent<Text>();
		control.marcha=hud[1].GetComponent<Text>();
		control.kerstext=hud[2].GetComponent<Text>();
		control.camara1=hud[3];
		control.camara2=hud[4];
		Array.Copy(hud,5,control.mascoches,0,control.mascoches.Length);
		return coche;
	}
}
