/*
 * Plays races in the Barcelona4 scene by setting the static race mode, loading the scene and
 * crossing the finish trigger by hand at chosen times, then checks the HUD texts, start lights,
 * results tables, championship points and PlayerPrefs. Each step is 0.25 s and opening a scene
 * already advances 0.5 s, so the times below count from the load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarreraTests : Anfitrion {

	static ControlCarrera AbrirCarrera(int modo)
	{
		MenuPrincipal.mododexojo=modo;
		Abrir("Barcelona4");
		return Buscar<ControlCarrera>();
	}

	static void Cruzar(GameObject coche)
	{
		// Sends the trigger message straight to the finish object with the car's child collider
		// named collider, so a crossing happens exactly when the test calls it.
		GameObject.Find("Meta").SendMessage("OnTriggerEnter",coche.transform.Find("collider").GetComponent<Collider>());
	}

	/// <summary>Crosses the line after each wait: the first crossing starts the clock.</summary>
	static void Vueltas(GameObject coche, params float[] esperas)
	{
		foreach(float espera in esperas)
		{
			Pasar(espera);
			Cruzar(coche);
		}
	}

	static Text Hud(string nombre)
	{
		return GameObject.Find(nombre).GetComponent<Text>();
	}

	[Fact]
	public void CargaElCircuitoElegidoOElDeLaFaseGuardada()
	{
		MenuPrincipal.mododexojo=1;
		Loadingsc.fase=4;
		Abrir("Loading");
		Assert.Equal("Austria", Escena());
	}

	[Fact]
	public void ContrarrelojLucesVueltasMejorDiferenciaYResultados()
	{
		PlayerPrefs.SetInt("Faseguardada",3);
		ControlCarrera c=AbrirCarrera(2);
		GameObject jugador=ControlCarrera.jugador;
		Assert.Equal(c.posparrilla[0].position.z, jugador.transform.position.z);
		Assert.Equal("Pos: 1/1", Hud("posicion").text);
		// Timed from the load: red is still on at 2.5 s, amber by 3.5 s and green by 4.5 s, and
		// both AI classes' salida flags flip only with green.
		Pasar(2);
		Assert.True(GameObject.Find("rojopanel").activeSelf);
		Pasar(1);
		Assert.Null(GameObject.Find("rojopanel"));
		Assert.NotNull(GameObject.Find("ambarpanel"));
		Assert.False(CarControlIA.salida || ControlCocheIA2.salida);
		Pasar(1);
		Assert.NotNull(GameObject.Find("verdepanel"));
		Assert.True(CarControlIA.salida && ControlCocheIA2.salida);

		Cruzar(jugador);
		Pasar(1);
		Cruzar(jugador);
		Assert.Equal("Lap: 1/3", Hud("vueltas").text);
		Vueltas(jugador,19);
		Assert.Equal("Lap: 2/3", Hud("vueltas").text);
		// 20 s is the 1 s plus the 19 s since the first crossing, so the crossing one second in
		// does not restart the lap clock.
		Assert.Equal("Last: 00:20:00", Hud("tiempoultima").text);
		Assert.Equal("Best: 00:20:00", Hud("recordvuelta").text);
		Pasar(17);
		Assert.Equal("Time: 00:17:00", Hud("tiempVuelta").text);
		Vueltas(jugador,1);
		// This lap is 17 + 1 = 18 s against the 20 s best: the difference shows -2 s in green and
		// clears 3 s later.
		Assert.Equal("Best: 00:18:00", Hud("recordvuelta").text);
		Assert.Equal("-00:02:00", Hud("diferenciatiempos").text);
		Assert.Equal(Color.green, Hud("diferenciatiempos").color);
		Pasar(3);
		Assert.Equal("", Hud("diferenciatiempos").text);
		Vueltas(jugador,16);
		// 3 + 16 = 19 s is 1 s slower than the 18 s best, so the last time turns red, the
		// difference is +1 s and the best stays.
		Assert.Equal("Last: 00:19:00", Hud("tiempoultima").text);
		Assert.Equal(Color.red, Hud("tiempoultima").color);
		Assert.Equal("+00:01:00", Hud("diferenciatiempos").text);
		Assert.Equal("Best: 00:18:00", Hud("recordvuelta").text);

		Assert.True(c.paneltempos.activeSelf);
		Assert.Equal("1: Player", c.posicionestablaNombre[0].text);
		Assert.Equal(Color.green, c.posicionestablaNombre[0].color);
		Assert.Equal("00:18:00", c.posicionesmejorV[0].text);
		Assert.Equal("01:01:25", c.posicionestabla[0].text);
		Pasar(1);
		Assert.True(c.botonsiguPOs.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("Faseguardada"));
	}

	[Fact]
	public void LosCochesDeLaMaquinaEsperanAlVerdeAvanzanYSeClasifican()
	{
		PlayerPrefs.SetInt("Oponentes",4);
		ControlCarrera c=AbrirCarrera(1);
		Transform ia=GameObject.Find("IAazul(Clone)").transform;
		Vector3 salida=ia.position;
		// 3.5 s plus the 0.5 s of loading is 4 s, before green, so the AI must still be at its
		// grid z.
		Pasar(3.5f);
		Assert.Equal(salida.z, ia.position.z);
		Pasar(8);
		Assert.True(ia.GetComponent<WaypointProgressTracker>().progressDistance>100);
		Assert.Equal("Pos: 4/4", Hud("posicion").text);
		// WaypointProgressTracker as shown adds the length of every frame's move whatever its
		// direction, so the jump backwards and the jump forward both add progress.
		ControlCarrera.jugador.transform.position=new Vector3(0,0,-1000);
		Pasar(1);
		ControlCarrera.jugador.transform.position=new Vector3(0,0,1000);
		Pasar(1);
		Assert.Equal("Pos: 1/4", Hud("posicion").text);
	}

	[Fact]
	public void SeisRivalesUsanLosSeisModelos()
	{
		PlayerPrefs.SetInt("Oponentes",7);
		AbrirCarrera(1);
		foreach(string n in new[]{"IAazul","IAnegro","IAgris","IArojo2","IArojoHalo","IArojoNovo"})
			Assert.NotNull(GameObject.Find(n+"(Clone)"));
	}

	[Fact]
	public void LaTablaOrdenaAlJugadorYALaMaquinaPorLlegada()
	{
		PlayerPrefs.SetInt("Oponentes",2);
		PlayerPrefs.SetInt("Vueltas",2);
		ControlCarrera c=AbrirCarrera(1);
		GameObject ia=GameObject.Find("IAazul(Clone)");
		Pasar(4);
		Cruzar(ia);
		Cruzar(ControlCarrera.jugador);
		// The AI finishes its two laps in 30 and 61 s and heads the table with the 30 s best; the
		// results button stays hidden while the player is still racing.
		Vueltas(ia,30,61);
		Assert.Equal("1: M.Snaider", c.posicionestablaNombre[0].text);
		Assert.Equal("00:30:00", c.posicionesmejorV[0].text);
		Assert.False(c.botonsiguPOs.activeSelf);
		Vueltas(ControlCarrera.jugador,1,4);
		Assert.Equal("2: Player", c.posicionestablaNombre[1].text);
		Pasar(1);
		Assert.True(c.botonsiguPOs.activeSelf);
	}

	static ControlCarrera Campeonato(bool adelante)
	{
		PlayerPrefs.SetInt("CoChsMAx",6);
		ControlCarrera c=AbrirCarrera(0);
		GameObject jugador=ControlCarrera.jugador;
		Pasar(4);
		for(int i=0;i<4;i++)
		{
			Cruzar(jugador);
			// 16 steps of 0.25 s give 4 s per lap; in the forward case moving 100 units every step
			// is expected to put the player first.
			for(int n=0;n<16;n++)
			{
				if(adelante) jugador.transform.position=jugador.transform.position+new Vector3(0,0,100);
				Host.Step(0.25f);
			}
		}
		Pasar(20);
		return c;
	}

	[Fact]
	public void CampeonatoEntreLosCuatroPrimerosGuardaLosPuntos()
	{
		PlayerPrefs.SetInt("M.Snaider",100);
		ControlCarrera c=Campeonato(true);
		Assert.Equal("-player", c.puntCamptablaNombre[0].text);
		Assert.Equal("+ 26", c.puntCarrera[0].text);
		Assert.Equal(26, PlayerPrefs.GetInt("player"));
		// The player wins 26 points but M.Snaider starts at 100 and gains more, so after
		// OrdenarPunt the player is second and Posicioncam is 2.
		Assert.True(PlayerPrefs.GetInt("M.Snaider")>100);
		Assert.True(c.botonsiguPOs.activeSelf);
		c.OrdenarPunt();
		Assert.Equal("1- M.Snaider", c.puntCamptablaNombre[0].text);
		Assert.Equal("2- player", c.puntCamptablaNombre[1].text);
		Assert.Equal("26", c.puntCampeonato[1].text);
		Assert.Equal(2, PlayerPrefs.GetInt("Posicioncam"));
		Assert.Equal(1, PlayerPrefs.GetInt("Faseguardada"));

		Buscar<MenuPausa>().SalirAlMenu();
		Pasar(0.5f);
		Assert.Equal("M1", Escena());
		MenuPrincipal m=Buscar<MenuPrincipal>();
		m.Campeonato();
		Assert.True(m.botonContinue.activeSelf);
		m.ContinCampeo();
		Pasar(0.5f);
		Assert.Equal("Monza", Escena());
		Assert.Equal("Rojo(Clone)", ControlCarrera.jugador.name);
	}

	[Fact]
	public void LaFaseGuardadaNoPasaDeLaUltima()
	{
		// 10 is expected to hold after a top-four finish, where the previous test moved 0 to 1.
		PlayerPrefs.SetInt("Faseguardada",10);
		Campeonato(true);
		Assert.Equal(10, PlayerPrefs.GetInt("Faseguardada"));
	}

	[Fact]
	public void CampeonatoFueraDeLosCuatroPrimerosSoloMuestraLosPuntos()
	{
		PlayerPrefs.SetInt("Faseguardada",2);
		ControlCarrera c=Campeonato(false);
		Assert.Equal("-player", c.puntCamptablaNombre[5].text);
		Assert.Equal("+ 6", c.puntCarrera[5].text);
		Assert.Equal("+ 26", c.puntCarrera[0].text);
		// Sixth place is shown as +6, but nothing is saved for anyone and the phase stays 2.
		Assert.Equal(0, PlayerPrefs.GetInt("player"));
		Assert.Equal(0, PlayerPrefs.GetInt("N.Kansell"));
		Assert.Equal(2, PlayerPrefs.GetInt("Faseguardada"));
	}

	[Fact]
	public void AlLlegarOcultaLosPanelesYPagaElPremioYUnVideoLoPagaUnaVezMas()
	{
		ControlCarrera c=AbrirCarrera(2);
		MenuPausa pausa=Buscar<MenuPausa>();
		pausa.tiempointerne.text="+00:01:00";
		Pasar(4);
		Assert.Equal("", pausa.tiempointerne.text);
		Vueltas(ControlCarrera.jugador,0,4,4,4);
		Assert.False(pausa.controles.activeSelf || pausa.botonpausa.activeSelf);
		Assert.Equal(Escenas.Premio, PlayerPrefs.GetInt("Dinero"));
		AnunChart anuncios=Buscar<AnunChart>();
		// The skipped video must neither set the flag nor pay; after the second video and one
		// DuplicPremio the money is exactly twice the prize, so the bonus is paid once.
		ChartboostSDK.Chartboost.skipNextVideo=true;
		anuncios.ReproducirVideo();
		Assert.False(MenuPausa.anuncioretransmitido);
		Assert.Equal(Escenas.Premio, PlayerPrefs.GetInt("Dinero"));
		anuncios.ReproducirVideo();
		Assert.True(MenuPausa.anuncioretransmitido);
		anuncios.ReproducirVideo();
		pausa.DuplicPremio();
		Assert.Equal(2*Escenas.Premio, PlayerPrefs.GetInt("Dinero"));
	}
}
