using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scene and PlayerPrefs are global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Acts as Unity's host for the tests: each test starts from a clean engine, clean PlayerPrefs and
/// the game's static fields at their defaults, and lays out scenes as the example does.
/// </summary>
public abstract class Anfitrion {

	static Anfitrion()
	{
		SceneManager.sceneLoaded+=Escenas.Montar;
	}

	protected Anfitrion()
	{
		Host.Reset();
		foreach(Type t in typeof(MenuPrincipal).Assembly.GetTypes())
			foreach(FieldInfo f in t.GetFields(BindingFlags.Static|BindingFlags.Public|BindingFlags.NonPublic))
				if(!f.IsLiteral && !f.IsInitOnly) f.SetValue(null,f.FieldType.IsValueType?Activator.CreateInstance(f.FieldType):null);
	}

	/// <summary>Loads the scene and steps until its scripts have started.</summary>
	protected static void Abrir(string escena)
	{
		SceneManager.LoadScene(escena);
		Host.Step(0.25f);
		Host.Step(0.25f);
	}

	protected static void Pasar(float segundos)
	{
		for(int n=(int)Math.Round(segundos/0.25f);n>0;n--) Host.Step(0.25f);
	}

	protected static T Buscar<T>()
	{
		return Escenas.Buscar<T>();
	}

	protected static string Escena()
	{
		return SceneManager.GetActiveScene().name;
	}
}
