/*
 * Drives the player car in a time-attack Barcelona4 race by pressing the on-screen buttons through
 * their CheckInput handlers and setting the rigidbody velocity, tilt and wheel rpm directly, then
 * reads the torque, brake and steer angle of every wheel collider, the HUD texts and the gear.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class CocheTests : Anfitrion {

	CarControlIA coche;
	Rigidbody cuerpo;

	void AbrirCoche(bool verde)
	{
		MenuPrincipal.mododexojo=2;
		Abrir("Barcelona4");
		// Four seconds plus the 0.5 s of loading pass the green light.
		if(verde) Pasar(4);
		coche=ControlCarrera.jugador.GetComponent<CarControlIA>();
		cuerpo=coche.GetComponent<Rigidbody>();
		cuerpo.velocity=new Vector3(0,0,10);//36 km/h
	}

	static void Pulsar(string boton, bool pulsado)
	{
		CheckInput b=GameObject.Find(boton).GetComponent<CheckInput>();
		if(pulsado) b.OnPointerDown(new PointerEventData());
		else b.OnPointerUp(new PointerEventData());
	}

	void Ruedas(float motor, float freno)
	{
		foreach(WheelCollider r in coche.ruedascollider)
			Assert.Equal(new[]{motor,freno}, new[]{r.motorTorque,r.brakeTorque});
	}

	[Fact]
	public void EsperaAlVerdeAcelerandoGiraYMuestraVelocidadYMarcha()
	{
		AbrirCoche(false);
		Pulsar("GasButton",true);
		Pulsar("LeftTurnButton",true);
		Pasar(1);
		// Before green the held inputs give neither torque nor steering.
		Ruedas(0,0);
		Assert.Equal(0, coche.ruedascollider[0].steerAngle);
		Pasar(3);
		Host.Step(0.25f);
		// 4.75 s after loading, past green: full gas gives 200 * 3.2 = 640 torque, and 10 m/s
		// shows as 36 km/h.
		Ruedas(200*3.2f,0);
		Assert.Equal(-0.02f*20, coche.ruedascollider[0].steerAngle, 3);
		Assert.Equal("36", coche.velocidadText.text);
		Assert.Equal("1", coche.marcha.text);
		Assert.Equal("0", coche.kerstext.text);
		Pulsar("LeftTurnButton",false);
		Pulsar("GasButton",false);
		Host.Step(0.25f);
		Assert.Equal(0, coche.ruedascollider[1].steerAngle);
		Ruedas(0,0);
	}

	[Fact]
	public void FrenaPorEncimaDeCincoYDebajoDaMarchaAtras()
	{
		AbrirCoche(true);
		Pulsar("BrakeButton",true);
		Host.Step(0.25f);
		// At 10 m/s the brake gives 1500 brake torque and charges one unit of kers; at 1 m/s, two
		// steps later, it turns into -500 motor torque.
		Ruedas(0,1500);
		Assert.Equal(1, coche.kers);
		cuerpo.velocity=new Vector3(0,0,1);
		Host.Step(0.25f);
		Host.Step(0.25f);
		Ruedas(-500,0);
		Pulsar("BrakeButton",false);
		Pulsar("GasButton",true);
		Host.Step(0.25f);
		Ruedas(640,0);
	}

	[Fact]
	public void ElKersSeCargaHastaQuinientosYSinCargaNoEmpuja()
	{
		AbrirCoche(true);
		coche.kers=500;
		Pulsar("BrakeButton",true);
		Host.Step(0.25f);
		Assert.Equal(500, coche.kers);
		Pulsar("BrakeButton",false);
		Pulsar("GasButton",true);
		Pulsar("Kers",true);
		Host.Step(0.25f);
		// The kers holds at 500 while braking, spends one unit per step and adds 300 torque; when
		// it is empty even gas gives nothing.
		Assert.Equal(499, coche.kers);
		Ruedas(640+300,0);
		coche.kers=0;
		Host.Step(0.25f);
		Ruedas(0,0);
	}

	[Fact]
	public void SubeYBajaMarchas()
	{
		AbrirCoche(true);
		foreach(WheelCollider r in coche.ruedascollider) r.rpm=2000;
		Host.Step(0.25f);
		Assert.Equal(1, coche.CurrentGear);
		Host.Step(0.25f);
		Assert.Equal("2", coche.marcha.text);
		coche.CurrentGear=3;
		// Front wheels at 500 rpm and rear at 400 drop the gear from 3 to 0 in one step.
		coche.ruedascollider[0].rpm=coche.ruedascollider[1].rpm=500;
		coche.ruedascollider[2].rpm=coche.ruedascollider[3].rpm=400;
		Host.Step(0.25f);
		Assert.Equal(0, coche.CurrentGear);
	}

	[Fact]
	public void InclinacionCamaraAyudaYMasCoches()
	{
		AbrirCoche(true);
		coche.CambiarControles();
		Assert.Null(GameObject.Find("GasButton"));
		Pulsar("GasButton(1)",true);
		Input.acceleration=new Vector3(0.6f,0,-0.8f);
		Host.Step(0.25f);
		Assert.Equal(20*0.3f, coche.ruedascollider[0].steerAngle, 3);
		Ruedas(640,0);
		coche.Ayudavolante();
		coche.Ayudavolante();
		Host.Step(0.25f);
		// After two calls the expected angle shrinks with speed: (20 - 36/20) * 0.3 = 5.46.
		Assert.Equal((20-36/20f)*0.3f, coche.ruedascollider[0].steerAngle, 3);
		coche.CambiarCamara();
		Assert.True(coche.camara1.activeSelf && !coche.camara2.activeSelf);
		coche.CambiarCamara();
		Assert.True(coche.camara2.activeSelf && !coche.camara1.activeSelf);
		coche.MasCoches();
		Assert.All(coche.mascoches, c => Assert.True(c.activeSelf));
		coche.MasCoches();
		Assert.All(coche.mascoches, c => Assert.False(c.activeSelf));
	}
}
