/*
 * Drives a four-wheel car by applying torque and steering to its WheelColliders, from on-screen
 * buttons or from device tilt. Awake finds the button objects by name, caches their CheckInput
 * components, and switches to the first control set. FixedUpdate reads input only while the static
 * salida flag is true, then updates speed, engine RPM, throttle torque, audio pitch, steering and
 * gear. Update calls Frenada, which turns the brake, throttle, boost and off-track state into
 * brake and motor torque on every wheel. A boost store in kers fills while braking and empties
 * while boost is held.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarControlIA : MonoBehaviour
{
    /// <summary>
    /// Wheels 0 and 1 are steered and drive the gear-change checks; wheels 2 and 3 supply the
    /// engine RPM reading.
    /// </summary>
    public WheelCollider[] ruedascollider = new  WheelCollider[4];
    /// <summary>
    /// Each mesh is moved to the pose of the collider at the same index every physics step.
    /// </summary>
    public Transform[] meshrueda = new Transform[4];

    /// <summary>
    /// downForce scales with squared speed in ApplyDownForce; frenotorque is the brake torque used
    /// in every braking case.
    /// </summary>
    public float velocidad, frenotorque = 1500f, downForce;
	/// <summary>
	/// Indexed by CurrentGear, so it must be non-empty and CurrentGear must stay within its bounds.
	/// </summary>
	public float[] GearRatio;

	public int CurrentGear;
	public  float EngineTorke;
	public float maxEngineRPM;
	public float  minEngineRpm;
	public float  engineRPM;

	public float volante;

	public float maxgiro = 20f;
	public float acelerador;

    public float frenoMano;
	private Rigidbody playerRigidbody;
    public Transform com;
    public float horizontalInput;

	/// <summary>
	/// Throttle from buttons, only ever 0 or 1; it multiplies the engine torque.
	/// </summary>
	public float aceleradorBoton;
	/// <summary>
	/// Button steering position, kept between -1 and 1 by ControlLeftTurn and ControlRightTurn.
	/// </summary>
	public float giroVolante;
	/// <summary>
	/// Set by ControlRightTurn and read by ControlLeftTurn on the next step, so the wheel is not
	/// centred while right is held.
	/// </summary>
	private bool derechoPulsado;
	public int frenoboton;

	public Transform thisTransform;
	private float force;

	/// <summary>
	/// Reverse mode: while true, holding brake drives all wheels backwards instead of braking.
	/// </summary>
	private bool marchatras;



    // Variables for the mobile input
    public bool mobileInput;

    //Buttons (Game Objects)
    GameObject gasButton;
    GameObject brakeButton;
    GameObject leftTurnButton;
    GameObject rightTurnButton;

    //Scripts attached to the buttons
    CheckInput gasButtonScriptObject;
    CheckInput brakeButtonScriptObject;
    CheckInput leftTurnButtonScriptObject;
    CheckInput rightTurnButtonScriptObject;

    public Text velocidadText;
    public Text marcha;
    public Text kerstext;


    /// <summary>
    /// Boost store counter, kept between 0 and 500 by CargarKers and VaciarKers.
    /// </summary>
    public int kers;
    public float potenciaKersReal;
    /// <summary>
    /// Extra motor torque copied into potenciaKersReal while boost is held and the store is not
    /// empty.
    /// </summary>
    public float potenciaKersGuardado;
	/// <summary>
	/// Lets ControlGas keep the throttle at 1 while boost is held without gas.
	/// </summary>
	private bool kersGaspulsado;


    public GameObject camara1;
    public GameObject camara2;
    private int contadorCamara;
    /// <summary>
    /// Counter cycles 1, 2, 0, so successive calls alternate camara1 and camara2, starting with
    /// camara1.
    /// </summary>
    public void CambiarCamara()
    {
        
        contadorCamara = contadorCamara + 1;
        if (contadorCamara == 1)
        {
            camara1.SetActive(true);
            camara2.SetActive(false);
        }
        else if (contadorCamara == 2)
        {
            camara2.SetActive(true);
            camara1.SetActive(false);
            contadorCamara = 0;
        }

    }

    public GameObject[] mascoches = new GameObject[10];


    private int contadorCoches;
	/// <summary>
	/// First call activates every entry of mascoches and the next deactivates them all; every entry
	/// must be assigned or SetActive throws.
	/// </summary>
	public void MasCoches()
	{
		contadorCoches++;
		if(contadorCoches==1)
		{
			for(int i=0;i<mascoches.Length;i++){
				
				mascoches[i].SetActive(true);
				
			}
		}
		else if(contadorCoches==2)
		{
			for(int i=0;i<mascoches.Length;i++){
				
				mascoches[i].SetActive(false);
				
			}
			contadorCoches=0;
		}

	}


    GameObject controles;
    GameObject controles2;

    GameObject gasButton2;
    GameObject brakeButton2;


    CheckInput gasButtonScriptObject2;
    CheckInput brakeButtonScriptObject2;


    private int contadorControles;
    /// <summary>
    /// Alternates between the button set with steering buttons (giroscopio false) and the tilt set
    /// (giroscopio true); the first call, made from FindControlButtons, selects the button set.
    /// </summary>
    public void CambiarControles()
    {

        contadorControles = contadorControles + 1;
        if (contadorControles == 1)
        {
            controles.SetActive(true);
            controles2.SetActive(false);
            giroscopio = false;
        }
        else if (contadorControles == 2)
        {
            controles2.SetActive(true);
            controles.SetActive(false);
            giroscopio = true;
            contadorControles = 0;
        }


        
    }
    public bool giroscopio;
    public Vector3 direccion;
    public GameObject volantecoche;

    private int contadorAyuda;
    public bool ayudaVolante;
    /// <summary>
    /// The first call turns steering help off and the second turns it on; before any call the
    /// Inspector value applies.
    /// </summary>
    public void Ayudavolante()
    {
        contadorAyuda = contadorAyuda + 1;
        if (contadorAyuda == 1)
        {
            ayudaVolante = false;
        }
        else if (contadorAyuda == 2)
        {
            ayudaVolante = true;
            contadorAyuda = 0;
        }
    }

	/// <summary>
	/// True when the engine turns fast while the car is nearly stationary; Frenada then uses a
	/// separate torque split.
	/// </summary>
	public bool traccion;
	GameObject kersButton;
	GameObject kersButton2;

	CheckInput kersButtonScriptObject;
	CheckInput kersButtonScriptObject2;

	/// <summary>
	/// Static, so every instance shares one off-track flag; it changes how Frenada releases brakes
	/// and limits torque.
	/// </summary>
	public static bool fuerasfalto;
	// Held on the grid until the race control's lights go green.
	public static bool salida;

    /// <summary>
    /// The checks only log errors; a missing button still causes a NullReferenceException once
    /// CheckInput dereferences its component.
    /// </summary>
    void Awake ()
    {

        FindControlButtons();

        // Error checking for mobile input publics
        // if the bool "mobile input" is checked make sure all buttons assigned to avoid errors.
        if (mobileInput == true)
        {
            if (gasButton == null)
            {
                Debug.LogError("Please Assign the Gas Button object", gasButton);
            }

			if (kersButton == null)
			{
				Debug.LogError("Please Assign the Gas Button object", gasButton);
			}

			if (brakeButton == null)
            {
                Debug.LogError("Please Assign the Brake Button object", brakeButton);
            }

            if (leftTurnButton == null)
            {
                Debug.LogError("Please Assign the Left Turn Button object", leftTurnButton);
            }

            if (rightTurnButton == null)
            {
                Debug.LogError("Please Assign the Right Turn Button object", rightTurnButton);
            }


            if (gasButton2 == null)
            {
                Debug.LogError("Please Assign the Gas Button object", gasButton2);
            }
			if (kersButton2 == null)
			{
				Debug.LogError("Please Assign the Gas Button object", gasButton);
			}

			if (brakeButton2 == null)
            {
                Debug.LogError("Please Assign the Brake Button object", brakeButton2);
            }
        }
    }

    //Tie controls to their input buttons
    void FindControlButtons()
    {
        gasButton = GameObject.Find("GasButton");
		kersButton = GameObject.Find("Kers");
        brakeButton = GameObject.Find("BrakeButton");
        leftTurnButton = GameObject.Find("LeftTurnButton");
        rightTurnButton = GameObject.Find("RightTurnButton");


        gasButton2 = GameObject.Find("GasButton(1)");
		kersButton2 = GameObject.Find("Kers2");
		brakeButton2 = GameObject.Find("BrakeButton(1)");


        controles = GameObject.Find("Controles");
        controles2 = GameObject.Find("Controles2");

        // Each component lookup is skipped when GameObject.Find returned null, leaving that
        // reference null.
        gasButtonScriptObject = gasButton?.GetComponent<CheckInput>();
		kersButtonScriptObject =kersButton?.GetComponent<CheckInput>();
        brakeButtonScriptObject = brakeButton?.GetComponent<CheckInput>();
        leftTurnButtonScriptObject = leftTurnButton?.GetComponent<CheckInput>();
        rightTurnButtonScriptObject = rightTurnButton?.GetComponent<CheckInput>();


        gasButtonScriptObject2 = gasButton2?.GetComponent<CheckInput>();
		kersButtonScriptObject2 = kersButton2?.GetComponent<CheckInput>();
        brakeButtonScriptObject2 = brakeButton2?.GetComponent<CheckInput>();


        // Puts the counter at 1 so the game starts with the button controls and giroscopio false.
        CambiarControles();

    }

    //Call appropriate controls on button press / boolean
    void CheckInput()
    {

        // ControlGas must run before ControlKers, because kers may override the throttle that gas
        // set, and ControlLeftTurn before ControlRightTurn, so it sees last step's right-button
        // state.
        if (giroscopio == false)
        {

            ControlGas(gasButtonScriptObject.isButtonPressed);
			ControlKers(kersButtonScriptObject.isButtonPressed);
			ControlBrakes(brakeButtonScriptObject.isButtonPressed);
            ControlLeftTurn(leftTurnButtonScriptObject.isButtonPressed);
            ControlRightTurn(rightTurnButtonScriptObject.isButtonPressed);

        }
        else if (giroscopio == true)
        {

            ControlGas(gasButtonScriptObject2.isButtonPressed);
			ControlKers(kersButtonScriptObject2.isButtonPressed);
            ControlBrakes(brakeButtonScriptObject2.isButtonPressed);

            // Normalizing bounds x to -1..1, so halving it keeps tilt steering within -0.5..0.5,
            // half the button range.
            direccion = Input.acceleration;
            direccion.Normalize();
            horizontalInput = direccion.x / 2;
        }
    }




    //New control logic for mobile controls, check button against reference in script
    void ControlLeftTurn(bool pressed)
    {

        // At 0.02 per physics step, full lock from centre takes 50 steps; with both buttons held
        // the two changes cancel.
        if (pressed == true)
        {

            giroVolante -= 0.02f;
            if (giroVolante <= -1.0f)
            {
                giroVolante = -1.0f;
            }
            horizontalInput = giroVolante;
        }
        else if (derechoPulsado == false)
        {
			CentrarVolante();
			horizontalInput = giroVolante;
			
        }

    }

	/// <summary>
	/// Steps toward zero by 0.05 and snaps to zero within that band, e.g. 0.12 becomes 0.07, then
	/// 0.02, then 0.
	/// </summary>
	void CentrarVolante()
	{
		if(giroVolante > 0)
		{
			if(giroVolante > 0.05f)
			
				giroVolante -= 0.05f;
			
			else
			{
				giroVolante = 0;
			}
		}
		else if(giroVolante < 0)
		{
			if(giroVolante < -0.05f)
				giroVolante += 0.05f;
			else
			{
				giroVolante = 0;
			}
		}
	}

    //New control logic for mobile controls, check button against reference in script
    void ControlRightTurn(bool pressed)
    {

        if (pressed == true)
        {
            derechoPulsado = true;
            giroVolante += 0.02f;
            if (giroVolante >= 1.0f)
            {
                giroVolante = 1.0f;
            }
            horizontalInput = giroVolante;
        }
        else
        {
            derechoPulsado = false;
        }
    }

    void ControlGas(bool pressed)
    {

        // Gas also cancels reverse; on release the throttle stays at 1 if boost was held in the
        // previous step.
        if (pressed == true)
        {

            aceleradorBoton = 1;
           
			marchatras = false;
        }

		else if (kersGaspulsado == false)
		{
			aceleradorBoton = 0;
			
		}



    }

	void ControlKers(bool pressed)
    {
		if (pressed == true)
        {
			kersGaspulsado = true;

			// With the store empty this zeroes the throttle even if gas was pressed in the same
			// step, because ControlKers runs after ControlGas.
			if(kers>0)
			{
				aceleradorBoton = 1;
				potenciaKersReal = potenciaKersGuardado;
			}
			else
			{
				aceleradorBoton = 0;
				potenciaKersReal = 0;
			}
           marchatras = false;

			// Drains one unit per physics step while boost is held, whether or not the store still
			// had charge.
			VaciarKers();
        }

        else
        {
			kersGaspulsado = false;
			potenciaKersReal = 0;
        }

    }


    void ControlBrakes(bool pressed)
    {
        //Setting the brake amount to 1 if we hit the brake button or 0 if it is not pressed.



        if (pressed == true)
        {
            frenoboton = 1;
        }
        else
        {
            frenoboton = 0;
        }
    }

    /// <summary>
    /// centerOfMass is in the rigidbody's local space, so using com.localPosition matches only when
    /// com is a direct child of the car.
    /// </summary>
    void Start ()
    {
        thisTransform = transform;
        playerRigidbody = GetComponent<Rigidbody>();
        playerRigidbody.centerOfMass = com.localPosition;
    }


    /// <summary>
    /// Frenada runs before traccion is recomputed, so it acts on the previous frame's value.
    /// </summary>
    void Update()
    {
        Frenada();


		// For example, engineRPM 300 with velocidad 1 km/h sets traccion, applying the wheelspin
		// torque split.
		if(engineRPM>100 && velocidad<2)
		{
			traccion = true;
		}
		else
		{
			traccion = false;
		}
    }

    void FixedUpdate ()
    {
        // Until salida is set, no input is read, so throttle, brake and steering keep their last
        // values.
        if (salida)
        {
            CheckInput();
        }


        ApplyDownForce();

        for (int i = 0; i < 4; i++)
        {
            Quaternion quat;
            Vector3 position;

            ruedascollider[i].GetWorldPose(out position, out quat);
            meshrueda[i].position = position;
            meshrueda[i].rotation = quat;
        }
        // The texts show the speed from the previous step because velocidad is recomputed below;
        // the gear shown is CurrentGear + 1, so index 0 reads 1.
        velocidadText.text = velocidad.ToString();
		marcha.text = (CurrentGear + 1).ToString();
		kerstext.text = kers.ToString();


        // m/s times 3.6 gives km/h; drag grows with speed, e.g. 50 m/s gives drag 0.05.
        velocidad = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
        playerRigidbody.drag = GetComponent<Rigidbody>().velocity.magnitude / 1000f;


        // E.g. wheels 2 and 3 at 300 rpm with ratio 3 gives 900; rolling backwards makes it
        // negative.
        engineRPM = ((ruedascollider[2].rpm + ruedascollider[3].rpm) / 2) * GearRatio[CurrentGear];
        //acelerator es la fuerza que se le aplica a las ruedas.
        acelerador = EngineTorke * GearRatio[CurrentGear] * aceleradorBoton;

        // E.g. 900 of 6000 max RPM gives pitch 0.75; the result is capped at 2.
        GetComponent<AudioSource>().pitch = Mathf.Abs(engineRPM / maxEngineRPM) + 0.6f;
       	if(GetComponent<AudioSource>().pitch > 2){
       		GetComponent<AudioSource>().pitch = 2;
       	}


        // With help on, lock shrinks by 1 degree per 20 km/h, e.g. maxgiro 20 at 100 km/h allows
        // 15 degrees at full input.
        if(ayudaVolante==false)
            volante = maxgiro * horizontalInput;
        else if(ayudaVolante ==true)
            volante = (maxgiro-velocidad/20) * horizontalInput;

        ruedascollider[0].steerAngle = volante;
        ruedascollider[1].steerAngle = volante;
        CambioMarcha();


    }


    void CambioMarcha()
    {
        // Upshift picks the first gear in array order whose ratio keeps wheel 0 at or under
        // maxEngineRPM; if none fits, the gear is unchanged.
        if (engineRPM >= maxEngineRPM)
        {
			int gearno = CurrentGear;
          for (int i = 0; i < GearRatio.Length; i++)
          {
              if (ruedascollider[0].rpm * GearRatio[i] <= maxEngineRPM)
              {
                  gearno = i;
                  break;
              }
          }
          CurrentGear = gearno;

        }

        // Downshift scans from the last gear backwards for the first ratio that lifts the average
        // of wheels 0 and 1 to minEngineRpm; e.g. 300 rpm with ratios {4,3,2,1} and min 1000
        // selects index 0 (1200).
        if (engineRPM <= minEngineRpm)
        {
			int gearno = CurrentGear;
			for (int i = GearRatio.Length - 1; i >= 0; i--)
            {
                if ((ruedascollider[0].rpm + ruedascollider[1].rpm) / 2 * GearRatio[i] >= minEngineRpm)
                {
                    // This raised pitch lasts until the next FixedUpdate recomputes it.
                    GetComponent<AudioSource>().pitch = Mathf.Abs(engineRPM / maxEngineRPM) + 1f;
                    gearno = i;

                    break;
                }
                
            }
            CurrentGear = gearno;
        }
    }


    /// <summary>
    /// WheelCollider torques persist until overwritten, so any wheel a branch does not set keeps
    /// its earlier brake or motor torque.
    /// </summary>
    void Frenada()
    {
        if (frenoboton == 1)
        {

            if (marchatras == false)
            {
                // Above 5 km/h the brake stops the car. At or below 5 it switches to reverse, and
                // the next frames with brake held release the brake and apply -500 motor torque.
                // Only pressing gas or boost leaves reverse.
                if (velocidad > 5)
                {
                    ruedascollider[0].brakeTorque = frenotorque;
                    ruedascollider[1].brakeTorque = frenotorque;
                    ruedascollider[2].brakeTorque = frenotorque;
                    ruedascollider[3].brakeTorque = frenotorque;
					CargarKers();
                }
                else
                {
                    marchatras = true;
                }
            }
            else if (marchatras == true)
            {
                // Brakes are released first; otherwise the brake torque from the stop above would
                // hold the car against the reverse torque.
                ruedascollider[0].brakeTorque = 0;
                ruedascollider[1].brakeTorque = 0;
                ruedascollider[2].brakeTorque = 0;
                ruedascollider[3].brakeTorque = 0;
                ruedascollider[0].motorTorque = -500;
                ruedascollider[1].motorTorque = -500;
                ruedascollider[2].motorTorque = -500;
                ruedascollider[3].motorTorque = -500;

            }
        }


		else if (frenoboton == 0)
		{
			// Off track, brakes are not released here; the speed checks further down decide them.
			if(!fuerasfalto)
			{
				ruedascollider[0].brakeTorque = 0;
				ruedascollider[1].brakeTorque = 0;
				ruedascollider[2].brakeTorque = 0;
				ruedascollider[3].brakeTorque = 0;
			}


            // Wheels 0 and 1 are held by the brake while wheels 2 and 3 get throttle torque
            // without boost.
            if (traccion == true)
            {
                ruedascollider[0].brakeTorque = frenotorque;
                ruedascollider[1].brakeTorque = frenotorque;
				ruedascollider[2].motorTorque = acelerador;
				ruedascollider[3].motorTorque = acelerador;
            }
            else if (traccion == false)
            {
				if(!fuerasfalto)
				{
					ruedascollider[0].motorTorque = acelerador+potenciaKersReal;
					ruedascollider[1].motorTorque = acelerador+potenciaKersReal;
					ruedascollider[2].motorTorque = acelerador+potenciaKersReal;
					ruedascollider[3].motorTorque = acelerador+potenciaKersReal;
				}
				else if(fuerasfalto)
				{
					// Above 50 km/h off track all wheels brake; below it they get half torque with
					// no boost; at exactly 50 neither branch runs.
					if(velocidad>50)
					{
						ruedascollider[0].brakeTorque = frenotorque;
						ruedascollider[1].brakeTorque = frenotorque;
						ruedascollider[2].brakeTorque = frenotorque;
						ruedascollider[3].brakeTorque = frenotorque;
					}
					else if(velocidad<50)
					{
						ruedascollider[0].motorTorque = acelerador/2;
						ruedascollider[1].motorTorque = acelerador/2;
						ruedascollider[2].motorTorque = acelerador/2;
						ruedascollider[3].motorTorque = acelerador/2;
						ruedascollider[0].brakeTorque = 0;
						ruedascollider[1].brakeTorque = 0;
						ruedascollider[2].brakeTorque = 0;
						ruedascollider[3].brakeTorque = 0;
					}
					

				}
            }


        }
    }


    /// <summary>
    /// E.g. downForce 1 at 20 m/s pushes 400 N along the car's down direction at its origin.
    /// </summary>
    void ApplyDownForce()
    {
        force = downForce * playerRigidbody.velocity.sqrMagnitude;
        playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
    }

	/// <summary>
	/// Called once per Update frame while braking above 5 km/h, so charge rate depends on frame
	/// rate.
	/// </summary>
	private void CargarKers()
	{
		kers++;
		if(kers>500)
		{
			kers = 500;
		}
	}

	/// <summary>
	/// Clamped so the store never goes below zero.
	/// </summary>
	private void VaciarKers()
	{
		kers--;
		if(kers<0)
		{
			kers=0;
		}
	}
}
