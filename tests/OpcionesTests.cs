/*
 * Tests the options menu opened from MenuPrincipal. With no Primerapartida key stored it must
 * apply defaults; once GuardarAlgunasCosas has saved, reopening must read the stored values back.
 * Each test seeds PlayerPrefs before AbrirOpciones, and those seeded keys decide whether the menu
 * starts from defaults or from saved values. The tests also check that the two control-mode
 * toggles stay exclusive, that the rival and lap counters stop at their bounds, and that Resetear
 * restores the defaults.
 */
using UnityEngine;
using Xunit;

public class OpcionesTests : Anfitrion {

	static Opciones AbrirOpciones()
	{
		Abrir("M1");
		Buscar<MenuPrincipal>().Opciones();
		Host.Step(0.25f);
		return Buscar<Opciones>();
	}

	[Fact]
	public void PrimeraVezPoneLosValoresPorDefectoYGuardaLoElegido()
	{
		// CoChsMAx 6 gives the rival counter room above its default of 4. No Primerapartida key is
		// set, so the menu takes its defaults.
		PlayerPrefs.SetInt("CoChsMAx",6);
		Opciones o=AbrirOpciones();
		Assert.Equal(new[]{4,4}, new[]{o.oponentes,o.vueltas});
		Assert.Equal(0.2f, o.slider1.value);
		Assert.True(o.autofrenocasilla.isOn && o.autogascasilla.isOn && o.ayudavolantecasilla.isOn);
		Assert.Equal("IA.Cars: 4", o.oponets.text);

		o.casilla1.isOn=false;
		o.Botones();
		o.autofrenocasilla.isOn=false;
		o.Autofrenar();
		o.espejocasilla.isOn=true;
		o.Espello();
		o.sombracasilla.isOn=true;
		o.Sombra();
		o.mapcasilla.isOn=true;
		o.Mapa();
		// One press each raises oponentes and vueltas from 4 to 5, which gives the two 5s expected
		// in PlayerPrefs below.
		o.MasCoches();
		o.MasVueltas();
		o.slider1.value=0.5f;
		o.slider2.value=0.7f;
		o.calidadgrafica.value=2;
		o.Graficosdrow();
		o.GuardarAlgunasCosas();

		// Switching casilla1 off through Botones must turn casilla2 on, saved as ControlMod 1.
		// Primerapartida reads 1 once saved.
		Assert.True(o.casilla2.isOn);
		Assert.Equal(new[]{1,1,1,1,1,5,5,2,1}, new[]{PlayerPrefs.GetInt("ControlMod"),PlayerPrefs.GetInt("Autofreno"),PlayerPrefs.GetInt("Espejo"),PlayerPrefs.GetInt("Sombra"),PlayerPrefs.GetInt("Mapa"),PlayerPrefs.GetInt("Oponentes"),PlayerPrefs.GetInt("Vueltas"),PlayerPrefs.GetInt("Calidad"),PlayerPrefs.GetInt("Primerapartida")});
		Assert.Equal(new[]{0.5f,0.7f}, new[]{PlayerPrefs.GetFloat("Sensibilidad1"),PlayerPrefs.GetFloat("Sensibilidad2")});

		// Primerapartida is now 1, so reopening must load the stored values rather than the
		// defaults.
		o=AbrirOpciones();
		Assert.False(o.casilla1.isOn);
		Assert.True(o.casilla2.isOn);
		Assert.False(o.autofrenocasilla.isOn);
		Assert.True(o.espejocasilla.isOn);
		Assert.Equal(0.5f, o.slider1.value);
		Assert.Equal(new[]{2,2}, new[]{o.calidadgrafica.value,o.calidadgraficavalor});
		o.GuardarAlgunasCosas();
		Assert.Equal(2, PlayerPrefs.GetInt("Calidad"));
	}

	[Fact]
	public void LasCasillasDeControlVanEnParejaYSeMarcaLaGuardada()
	{
		// Primerapartida 1 with no ControlMod stored reads as mode 0, so casilla1 starts on.
		PlayerPrefs.SetInt("Primerapartida",1);
		Opciones o=AbrirOpciones();
		Assert.True(o.casilla1.isOn);
		Assert.False(o.casilla2.isOn);
		o.casilla2.isOn=true;
		o.giroscopio();
		Assert.False(o.casilla1.isOn);
		o.casilla2.isOn=false;
		o.giroscopio();
		Assert.True(o.casilla1.isOn);
		Assert.Equal(0, PlayerPrefs.GetInt("ControlMod"));
	}

	[Fact]
	public void RivalesDeCuatroAlMaximoYVueltasDeUnaADiecinueve()
	{
		// With CoChsMAx at 6, twenty presses up pin rivals at 6 and laps at 19. Twenty presses
		// down stop at 4 and 1.
		PlayerPrefs.SetInt("CoChsMAx",6);
		Opciones o=AbrirOpciones();
		for(int i=0;i<20;i++) { o.MasCoches(); o.MasVueltas(); }
		Assert.Equal(new[]{6,19}, new[]{o.oponentes,o.vueltas});
		for(int i=0;i<20;i++) { o.MenosCoches(); o.MenosVueltas(); }
		Assert.Equal(new[]{4,1}, new[]{o.oponentes,o.vueltas});
	}

	[Fact]
	public void ResetearVuelveALosValoresPorDefecto()
	{
		PlayerPrefs.SetInt("Primerapartida",1);
		// Every seeded value differs from its default, so the checks after Resetear show each one
		// replaced.
		PlayerPrefs.SetInt("Oponentes",8);
		PlayerPrefs.SetInt("Autofreno",1);
		PlayerPrefs.SetFloat("Sensibilidad1",0.9f);
		Opciones o=AbrirOpciones();
		Assert.Equal(0.9f, o.slider1.value);
		o.Resetear();
		o.GuardarAlgunasCosas();
		Assert.Equal(new[]{4,4,0}, new[]{PlayerPrefs.GetInt("Oponentes"),PlayerPrefs.GetInt("Vueltas"),PlayerPrefs.GetInt("Autofreno")});
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("Sensibilidad1"));
		Assert.True(o.autofrenocasilla.isOn);
	}
}
