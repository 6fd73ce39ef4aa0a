/*
 * Exercises the control layout editor (Moverui), the share and rate prompt (SocialVyC), the flare
 * and a grid slot. The editor test moves and scales the brake button and saves with Gravar. It
 * then opens Barcelona4 with mododexojo 2 and finds the same button there with the saved layout;
 * after ResetearPosicions, both editor and race must show the original layout. The flare test
 * drives visibility by sending the messages directly. Redondeo compares floats to within 0.001
 * because rotated directions are not exact.
 */
using System;
using UnityEngine;
using Xunit;

public class OtrosTests : Anfitrion {

	static Moverui AbrirEditor()
	{
		Abrir("M1");
		Buscar<MenuPrincipal>().Opciones();
		Host.Step(0.25f);
		return Buscar<Moverui>();
	}

	/// <summary>The race's BrakeButton, laid out with the editor's saved layout.</summary>
	static Transform FrenoEnCarrera()
	{
		// Set before Abrir so the value is already in place when Barcelona4 opens.
		MenuPrincipal.mododexojo=2;
		Abrir("Barcelona4");
		return GameObject.Find("BrakeButton").transform;
	}

	[Fact]
	public void EditorDeMandosMueveEscalaYGuardaParaLaCarreraYResetea()
	{
		Moverui m=AbrirEditor();
		Vector3 inicio=m.brake.transform.position;
		m.EntrarAmover();
		Assert.Equal("BRAKE", m.boton.text);
		// Each MoverenX step is 10 units: three right and one back net +20 in x. The Y steps up,
		// down and up net +10, matching the race check.
		for(int i=0;i<3;i++) m.MoverenX();
		m.MoverenXResta();
		m.MoverenY();
		m.MoverenYResta();
		m.MoverenY();
		// Two increases and one decrease leave a scale of 1.1, so each step is 0.1.
		m.MasTamaño();
		m.MasTamaño();
		m.MenosTamaño();
		m.Gravar();
		Transform freno=FrenoEnCarrera();
		Assert.Equal(new[]{inicio.x+20,inicio.y+10}, new[]{freno.position.x,freno.position.y});
		Assert.Equal(1.1f, freno.localScale.x, 3);
		m=AbrirEditor();
		Assert.Equal(inicio.x+20, m.brake.transform.position.x);
		m.ResetearPosicions();
		Assert.Equal(new[]{inicio.x,inicio.y,1f}, new[]{m.brake.transform.position.x,m.brake.transform.position.y,m.brake.transform.localScale.x});
		freno=FrenoEnCarrera();
		Assert.Equal(new[]{inicio.x,inicio.y,1f}, new[]{freno.position.x,freno.position.y,freno.localScale.x});
	}

	[Fact]
	public void ElEditorRecorreCuatroBotonesODosConInclinacion()
	{
		Moverui m=AbrirEditor();
		m.EntrarAmover();
		string visto=m.boton.text;
		// The editor walks four buttons and wraps from GAS back to BRAKE.
		for(int i=0;i<4;i++) { m.PasarSiguienteBot(); visto+=" "+m.boton.text; }
		Assert.Equal("BRAKE RIGHT LEFT GAS BRAKE", visto);
		Opciones o=Buscar<Opciones>();
		// With casilla2 on, only GAS and BRAKE are walked, and MoverenX moves gasGiros.
		o.casilla2.isOn=true;
		o.giroscopio();
		float x=m.gasGiros.transform.position.x;
		m.EntrarAmover();
		m.PasarSiguienteBot();
		m.MoverenX();
		Assert.Equal("GAS", m.boton.text);
		Assert.Equal(x+10, m.gasGiros.transform.position.x);
		m.PasarSiguienteBot();
		Assert.Equal("BRAKE", m.boton.text);
	}

	[Fact]
	public void ElAvisoDeValorarSaleUnaVezAlDia()
	{
		// Day%28+1 never equals today's day of month (for example, day 28 gives 1), so the prompt
		// counts as not yet shown today.
		PlayerPrefs.SetInt("Dia2",DateTime.Now.Day%28+1);
		PlayerPrefs.SetInt("Faseguardada",1);
		Abrir("M1");
		SocialVyC s=Buscar<SocialVyC>();
		Assert.True(s.panelsocial.activeSelf && s.botoncompartir.activeSelf && !s.botonvalorar.activeSelf);
		Assert.Contains("SHARE", s.texto.text);
		// EsconderPanel hides the panel by scale and stores today in Dia2. The next Abrir on the
		// same day therefore keeps the panel inactive and offers the rate button instead.
		s.EsconderPanel();
		Assert.Equal(0, s.panelsocial.transform.localScale.x);
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("Dia2"));
		s.Puntuar();
		Assert.False(s.panelsocial.activeSelf);
		Assert.StartsWith("market://details?id=", Application.lastOpenedURL);
		Abrir("M1");
		s=Buscar<SocialVyC>();
		Assert.False(s.panelsocial.activeSelf);
		Assert.True(s.botonvalorar.activeSelf);
		Assert.Contains("RATE US", s.texto.text);
	}

	[Fact]
	public void ElDestelloMiraALaCamaraSoloSiSeVe()
	{
		MenuPrincipal.mododexojo=2;
		Abrir("Barcelona4");
		Transform flare=GameObject.Find("Flare").transform;
		Host.Step(0.25f);
		// A w of 1 is the identity rotation, so the flare has not turned before becoming visible.
		Assert.Equal(1f, flare.rotation.w);
		flare.gameObject.SendMessage("OnBecameVisible");
		Host.Step(0.25f);
		Vector3 mira=flare.rotation*new Vector3(0,0,1);
		// The direction (0, 0.447, -0.894) is (0, 1, -2) normalised.
		Assert.Equal(new[]{0f,0.447f,-0.894f}, new[]{mira.x,mira.y,mira.z}, new Redondeo());
		// After OnBecameInvisible the camera moves to x=10, yet z stays at -0.894, so the flare
		// stops turning while invisible.
		flare.gameObject.SendMessage("OnBecameInvisible");
		Camera.main.transform.position=new Vector3(10,0,0);
		Host.Step(0.25f);
		Assert.Equal(-0.894f, (flare.rotation*new Vector3(0,0,1)).z, 3);
	}

	[Fact]
	public void LaParrillaGuardaElCocheQueEstaEnElla()
	{
		MenuPrincipal.mododexojo=2;
		Abrir("Barcelona4");
		PosParrilla pos=GameObject.Find("Pos0").GetComponent<PosParrilla>();
		// The message carries the player's collider child; the slot must store the car object
		// itself.
		pos.gameObject.SendMessage("OnTriggerStay",ControlCarrera.jugador.transform.Find("collider").GetComponent<Collider>());
		Assert.Same(ControlCarrera.jugador, pos.coche);
	}

	class Redondeo : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return Math.Abs(a-b)<0.001f; }
		public int GetHashCode(float f) { return 0; }
	}
}
