/*
 * Tests the splash screen. On first launch it shows a warning, clears stored records once, lists
 * the graphics memory and processor count, suggests a rival cap and mirror, shadow and map
 * settings from graphics memory, and finally loads M1. The tests set SystemInfo themselves, and
 * the Pasar calls separate those stages.
 */
using UnityEngine;
using Xunit;

public class PresentacionTests : Anfitrion {

	[Fact]
	public void MuestraAvisoEquipoYSugerenciasYCargaElMenu()
	{
		SystemInfo.graphicsMemorySize=768;
		SystemInfo.processorCount=4;
		PlayerPrefs.SetInt("Monza",5000);
		Abrir("Presentacion");
		Presentacion splash=Buscar<Presentacion>();
		Assert.StartsWith("ATTENTION", splash.info.text);
		Assert.StartsWith("Loading", splash.loading.text);
		// Monza 5000 is erased to 0 and Borradounavez becomes 1, marking that records were
		// cleared.
		Assert.Equal(0, PlayerPrefs.GetInt("Monza"));
		Assert.Equal(1, PlayerPrefs.GetInt("Borradounavez"));
		Pasar(8);
		Assert.Contains("graphicsMemorySize= 768\nprocessorCount= 4", splash.info.text);
		Pasar(4);
		Assert.Contains("Maximum I.A.Cars:10\nShadows: ON\nMirrors: ON\nMap: ON", splash.info.text);
		Assert.Equal(10, PlayerPrefs.GetInt("CoChsMAx"));
		Pasar(2);
		Assert.Equal("M1", Escena());
	}

	/// <summary>
	/// Each row maps a graphics memory size to a rival cap and mirror, shadow and map flags; for
	/// example, 384 gives 8 rivals and mirrors only.
	/// </summary>
	[Theory]
	[InlineData(128, 6, 0, 0, 0)]
	[InlineData(384, 8, 1, 0, 0)]
	[InlineData(768, 10, 1, 1, 1)]
	[InlineData(2048, 15, 1, 1, 1)]
	public void SugiereSegunLaMemoriaDeVideo(int memoria, int coches, int espejo, int sombra, int mapa)
	{
		SystemInfo.graphicsMemorySize=memoria;
		Abrir("Presentacion");
		Pasar(12);
		Assert.Contains("Maximum I.A.Cars:"+coches, Buscar<Presentacion>().info.text);
		Assert.Equal(new[]{coches,espejo,sombra,mapa}, new[]{PlayerPrefs.GetInt("CoChsMAx"),PlayerPrefs.GetInt("Espejo"),PlayerPrefs.GetInt("Sombra"),PlayerPrefs.GetInt("Mapa")});
	}

	[Fact]
	public void TrasGuardarOpcionesNoSugiereNiBorraRecords()
	{
		SystemInfo.graphicsMemorySize=2048;
		// With both flags already 1, the text still suggests 15, but CoChsMAx and the Monza record
		// stay as stored.
		PlayerPrefs.SetInt("Primerapartida",1);
		PlayerPrefs.SetInt("Borradounavez",1);
		PlayerPrefs.SetInt("CoChsMAx",6);
		PlayerPrefs.SetInt("Monza",5000);
		Abrir("Presentacion");
		Pasar(12);
		Assert.Contains("Maximum I.A.Cars:15", Buscar<Presentacion>().info.text);
		Assert.Equal(6, PlayerPrefs.GetInt("CoChsMAx"));
		Assert.Equal(5000, PlayerPrefs.GetInt("Monza"));
	}
}
