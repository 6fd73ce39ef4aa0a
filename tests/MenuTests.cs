/*
 * Works the main menu scene M1 through its button methods: panel switching, buying and deleting
 * cars, choosing a mode, car and circuit, continuing or deleting a championship, the daily gift
 * and the links to other games. State comes from PlayerPrefs keys set before the menu opens, and
 * each scene change is checked only after the steps the Loading scene needs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Anfitrion {

	static MenuPrincipal AbrirMenu()
	{
		Abrir("M1");
		return Buscar<MenuPrincipal>();
	}

	[Fact]
	public void PanelesDelMenuVueltaYSalir()
	{
		MenuPrincipal m=AbrirMenu();
		Assert.True(m.m_principal.activeSelf);
		Assert.False(m.m_opciones.activeSelf);
		m.Opciones();
		Assert.True(m.m_opciones.activeSelf && !m.m_principal.activeSelf);
		m.Iramenuprincipal();
		m.Campeonato();
		Assert.True(m.m_campeonato.activeSelf && !m.m_principal.activeSelf);
		m.Iramenuprincipal();
		m.Carrera();
		Assert.True(m.m_elegircoche.activeSelf);
		m.Iramenuprincipal();
		Assert.True(m.m_principal.activeSelf && !m.m_elegircoche.activeSelf);
		m.SalirJuegoPregunta();
		Assert.True(m.m_confirmarsalir.activeSelf && !m.m_principal.activeSelf);
		m.SalirJuego();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void EligeCompraYBorraCoches()
	{
		PlayerPrefs.SetInt("Dinero",40000);
		MenuPrincipal m=AbrirMenu();
		m.Carrera();
		m.Movderecha();
		Host.Step(0.25f);
		Assert.True(m.cocheAzul.activeSelf && m.cocheAzulIma.activeSelf);
		Assert.False(m.cocheRojo.activeSelf || m.cocheRojoIma.activeSelf);
		Assert.Equal("Price 40000", m.precioTex.text);
		Assert.True(m.candado.activeSelf && m.botoncompras.activeSelf);
		Assert.Equal("You can buy this car", m.infovnta.text);
		// Exactly 40000 buys the second car and leaves 0; Mas50 and Mas120 then add 50000 and
		// 120000 for 170000.
		m.Comprar();
		Host.Step(0.25f);
		Assert.Equal(new[]{1,0}, new[]{PlayerPrefs.GetInt("Coche1"),PlayerPrefs.GetInt("Dinero")});
		Assert.False(m.candado.activeSelf);
		Assert.Equal("0", m.dineroTex.text);
		m.Mas50();
		m.Mas120();
		Assert.Equal(170000, PlayerPrefs.GetInt("Dinero"));
		m.AcDesrPanelShop();
		Assert.True(m.panelshop.activeSelf);
		m.AcDesrPanelShop();
		Assert.False(m.panelshop.activeSelf);
		m.BorrarCoches();
		Assert.Equal(new[]{0,0}, new[]{PlayerPrefs.GetInt("Coche1"),PlayerPrefs.GetInt("Dinero")});
		PlayerPrefs.SetInt("Coche2",1);
		m.BorrarAllPrefs();
		Assert.Equal(0, PlayerPrefs.GetInt("Coche2"));
	}

	[Fact]
	public void SinDineroSuficienteNoSeCompra()
	{
		PlayerPrefs.SetInt("Dinero",54999);
		MenuPrincipal m=AbrirMenu();
		m.Carrera();
		m.Movderecha();
		m.Movderecha();
		// Two moves right select the third car; 54999 is not enough, so Coche2 and the money stay
		// and the price turns red.
		m.Comprar();
		Host.Step(0.25f);
		Assert.Equal(new[]{0,54999}, new[]{PlayerPrefs.GetInt("Coche2"),PlayerPrefs.GetInt("Dinero")});
		Assert.Equal("You do not have enough money for this car", m.infovnta.text);
		Assert.Equal(Color.red, m.precioTex.color);
	}

	[Fact]
	public void PreparaLaCarreraYAvisaDeLoBloqueado()
	{
		MenuPrincipal m=AbrirMenu();
		m.Timeatack();
		Host.Step(0.25f);
		Assert.False(m.iacars.activeSelf || m.bmas.activeSelf);
		m.Multiplayer();
		Host.Step(0.25f);
		Assert.True(m.iacars.activeSelf);
		m.Carrera();
		m.Movderecha();
		m.Irafase();
		Assert.True(m.textbloqueado.activeSelf);
		Assert.Equal("You have to buy the car before", m.textbloqueado.GetComponent<Text>().text);
		// The locked-car message hides itself after one second.
		Pasar(1);
		Assert.False(m.textbloqueado.activeSelf);
		m.Movdizquier();
		m.Irafase();
		Assert.True(m.panelcircuit.activeSelf && m.barcelona.activeSelf && !m.plataforma.activeSelf);
		m.Movderecha();
		Assert.Equal("Italy", m.nombrecircuit.text);
		m.Irafase();
		Assert.True(m.textbloqueado.activeSelf);
		Pasar(1);
		m.Movdizquier();
		m.Iramenuprincipal();
		Assert.True(m.plataforma.activeSelf && !m.panelcircuit.activeSelf);
		// The first call confirms the car and the second the circuit, loading Loading with mode 1,
		// phase 0 and car 0 in statics; two more steps reach the race, which by default has four
		// cars and four laps.
		m.Irafase();
		m.Irafase();
		Host.Step(0.25f);
		Assert.Equal(1, MenuPrincipal.mododexojo);
		Assert.Equal(0, Loadingsc.fase);
		Assert.Equal(0, ControlCarrera.cocheseleccionado);
		Assert.Equal("Loading", Escena());
		Host.Step(0.25f);
		Host.Step(0.25f);
		Assert.Equal("Pos: 4/4", GameObject.Find("posicion").GetComponent<Text>().text);
		Assert.Equal("Lap: 0/4", GameObject.Find("vueltas").GetComponent<Text>().text);
	}

	[Fact]
	public void LosCircuitosSeAbrenConLaFaseGuardada()
	{
		PlayerPrefs.SetInt("Faseguardada",8);
		MenuPrincipal m=AbrirMenu();
		// Opening the menu copies Faseguardada into Desbloqueos.
		Assert.Equal(8, PlayerPrefs.GetInt("Desbloqueos"));
		m.Carrera();
		m.Irafase();
		bool[] abiertos=new bool[11];
		for(int i=0;i<11;i++)
		{
			Host.Step(0.25f);
			abiertos[i]=!m.candado.activeSelf;
			m.Movderecha();
		}
		// With 8 saved, the first ten of eleven circuits are open and only the last is locked.
		Assert.Equal(new[]{true,true,true,true,true,true,true,true,true,true,false}, abiertos);
	}

	[Fact]
	public void CampeonatoNuevoContinuarYBorrar()
	{
		MenuPrincipal m=AbrirMenu();
		m.Campeonato();
		Assert.False(m.botonContinue.activeSelf);
		m.BorrarCampeonato();
		Assert.True(m.m_elegircoche.activeSelf && !m.m_campeonato.activeSelf);
		m.Irafase();
		Host.Step(0.25f);
		Assert.Equal("Loading", Escena());

		// Starts a fresh engine partway through the test so the second half opens the menu with a
		// saved championship.
		Host.Reset();
		PlayerPrefs.SetInt("Faseguardada",2);
		PlayerPrefs.SetInt("CarCamSel",3);
		PlayerPrefs.SetInt("player",40);
		PlayerPrefs.SetInt("G.Villaneuva",30);
		m=AbrirMenu();
		m.Campeonato();
		Assert.True(m.botonContinue.activeSelf);
		Assert.True(m.cocheRojo2.activeSelf);
		m.BorrarCampeonato();
		Assert.True(m.m_borrar_campeonato.activeSelf);
		// When a championship is saved, deleting asks first; confirming zeroes the phase and the
		// listed points keys and returns to M1.
		m.BorrarCampeonatoPregunta();
		Assert.Equal(new[]{0,0,0}, new[]{PlayerPrefs.GetInt("Faseguardada"),PlayerPrefs.GetInt("player"),PlayerPrefs.GetInt("G.Villaneuva")});
		Host.Step(0.25f);
		Assert.Equal("M1", Escena());
	}

	[Fact]
	public void ContinuarElCampeonatoCargaLaFaseConSuCoche()
	{
		PlayerPrefs.SetInt("Faseguardada",2);
		PlayerPrefs.SetInt("CarCamSel",1);
		AbrirMenu();
		// Opening the menu twice shows that loading it again leaves CarCamSel at 1.
		MenuPrincipal m=AbrirMenu();
		Assert.Equal(1, PlayerPrefs.GetInt("CarCamSel"));
		m.ContinCampeo();
		Host.Step(0.25f);
		Host.Step(0.25f);
		// Phase 2 with CarCamSel 1 loads Hockenjein with the Azul car after the Loading step.
		Assert.Equal("Hockenjein", Escena());
		Assert.Equal("Azul(Clone)", ControlCarrera.jugador.name);
	}

	[Fact]
	public void RegaloDelDiaYOtrosJuegos()
	{
		PlayerPrefs.SetInt("Reprimvez",1);
		// Day % 28 + 1 never equals today: days 1 to 27 give the next day and days 28 to 31 give 1
		// to 4, so the gift is due.
		PlayerPrefs.SetInt("Dia",DateTime.Now.Day%28+1);
		PlayerPrefs.SetInt("Dinero",100);
		MenuPrincipal m=AbrirMenu();
		Assert.True(m.regalo.activeSelf);
		m.PanelONOFF();
		Assert.True(m.panelpremio.activeSelf && !m.regalo.activeSelf);
		m.Mas500ojo();
		Assert.False(m.panelpremio.activeSelf);
		// The 500 gift adds to 100 for 600 and stores today, so the next opening shows no gift.
		Assert.Equal(600, PlayerPrefs.GetInt("Dinero"));
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("Dia"));
		m=AbrirMenu();
		Assert.False(m.regalo.activeSelf);

		m.PanelGamONOFF();
		Assert.True(m.paneGames.activeSelf);
		m.FsRally();
		Assert.Contains("fsrallylite", Application.lastOpenedURL);
		m.Formula();
		Assert.Contains("formulaFast1", Application.lastOpenedURL);
		m.JumpTra();
		Assert.Contains("JumpTrafficRacer", Application.lastOpenedURL);
	}

	[Fact]
	public void SinRegaloLaPrimeraVezYRechazarloGastaElDia()
	{
		PlayerPrefs.SetInt("Dia",DateTime.Now.Day%28+1);
		MenuPrincipal m=AbrirMenu();
		// Without Reprimvez the first opening shows no gift; the second does, and Gamefree closes
		// it, paying nothing but still marking today.
		Assert.False(m.regalo.activeSelf);
		m=AbrirMenu();
		Assert.True(m.regalo.activeSelf);
		m.PanelONOFF();
		m.Gamefree();
		Assert.False(m.panelpremio.activeSelf);
		Assert.Equal(new[]{0,DateTime.Now.Day}, new[]{PlayerPrefs.GetInt("Dinero"),PlayerPrefs.GetInt("Dia")});
	}
}
