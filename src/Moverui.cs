/*
 * Lets the player move and resize the on-screen driving buttons in fixed steps and keeps their
 * layout in PlayerPrefs. On the first start it saves the scene's layout twice: once as defaults
 * under keys ending in "o", once as the working layout. Later starts load the working layout back.
 * EntrarAmover picks the button set for the control mode, and PasarSiguienteBot selects one button
 * and records its position and scale as a base. The move and size methods then set that button to
 * the base plus running offsets, and Gravar keeps the result.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Moverui : MonoBehaviour {

	/// <summary>
	/// Button that every move and size method acts on; it stays null until PasarSiguienteBot first
	/// runs, so those methods need a selection first.
	/// </summary>
	private GameObject botonamover;
	public GameObject gas;
	public GameObject gasGiros;
	public GameObject brake;
	public GameObject brakeG;
	public GameObject derecha;
	public GameObject izquierda;
	public Text boton;
	public static bool giroscopio;
	/// <summary>
	/// Vertical and horizontal offsets added to posinicialY and posinicialX; they restart at zero
	/// on each new selection, so moves are relative to where the button was when chosen.
	/// </summary>
	public float alto;
	public float lado;
	public float tamaño;
	public float tamañoinicial;
	public int siguiente;
	public float posinicialX;
	public float posinicialY;
	private int primerapartida;

	// Use this for initialization
	void Start () {

		// Eslaprimera1 is set to 1 only by Gravar2; an absent key reads as 0, so the first start
		// captures the scene layout instead of loading keys not yet written.
		primerapartida=PlayerPrefs.GetInt("Eslaprimera1");
		if(primerapartida==1)
		{
			Cargar();
		}
		else
		{
			Gravar2();
		}


	}

	public void EntrarAmover()
	{
		// Mode 1 selects the two-button gyroscope set, any other value the four-button set.
		giroscopio=PlayerPrefs.GetInt("ControlMod")==1;
		siguiente=0;
		PasarSiguienteBot();
	}

	public void PasarSiguienteBot()
	{
		// Incrementing first means the call from EntrarAmover tests 1, so the first button
		// selected is BRAKE; after a wrap resets it to 0, the next call again tests 1.
		siguiente++;

		alto=0;
		lado=0;
		tamaño=0;

		// The static giroscopio flag, set by EntrarAmover from the control mode chosen in Options,
		// decides which set of buttons is cycled.
		if(giroscopio==true)
		{
			if(siguiente==0)
			{
				boton.text="GAS";
				posinicialX=gasGiros.transform.position.x;
				posinicialY=gasGiros.transform.position.y;
				botonamover=gasGiros;
			}

			if(siguiente==1)
			{
				boton.text="BRAKE";
				posinicialX=brakeG.transform.position.x;
				posinicialY=brakeG.transform.position.y;
				botonamover=brakeG;
			}

			

			// With two buttons the cycle is 1 BRAKE, 2 GAS, then BRAKE again, because this branch
			// leaves siguiente at 0.
			if(siguiente>=2)
			{
				boton.text="GAS";
				posinicialX=gasGiros.transform.position.x;
				posinicialY=gasGiros.transform.position.y;
				botonamover=gasGiros;
				siguiente=0;
			}
		}
		else 
		{
			if(siguiente==0)
			{
				boton.text="GAS";
				posinicialX=gas.transform.position.x;
				posinicialY=gas.transform.position.y;
				botonamover=gas;
			}

			if(siguiente==1)
			{
				boton.text="BRAKE";
				posinicialX=brake.transform.position.x;
				posinicialY=brake.transform.position.y;
				botonamover=brake;
			}

			if(siguiente==2)
			{
				boton.text="RIGHT";
				posinicialX=derecha.transform.position.x;
				posinicialY=derecha.transform.position.y;
				botonamover=derecha;
			}

			if(siguiente==3)
			{
				boton.text="LEFT";
				posinicialX=izquierda.transform.position.x;
				posinicialY=izquierda.transform.position.y;
				botonamover=izquierda;
			}

			// Four-button cycle: 1 BRAKE, 2 RIGHT, 3 LEFT, 4 GAS with siguiente reset to 0.
			if(siguiente>=4)
			{
				boton.text="GAS";
				posinicialX=gas.transform.position.x;
				posinicialY=gas.transform.position.y;
				botonamover=gas;
				siguiente=0;
			}
		}

		// The base is read from the chosen button after the branches; only the x scale is kept
		// because MoverTamaño sets x and y equal.
		posinicialX=botonamover.transform.position.x;
		posinicialY=botonamover.transform.position.y;
		tamañoinicial=botonamover.transform.localScale.x;
	}

	public void MoverenX()
	{

		// Each press moves by 10 units; three presses give lado 30 and x = posinicialX + 30.
		lado=lado+10;
		Moverboton();
	}

	public void MoverenXResta()
	{
		
		lado=lado-10;
		Moverboton();
	}

	public void MoverenY()
	{
		alto=alto+10;
		Moverboton();
	}

	public void MoverenYResta()
	{
		alto=alto-10;
		Moverboton();
	}

	public void Moverboton()
	{
		// Position is rebuilt from base plus total offset rather than added to, so the same
		// offsets always give the same place; z is kept.
		botonamover.transform.position=new Vector3(posinicialX+lado,posinicialY+alto,botonamover.transform.position.z);
	}

	public void MasTamaño()
	{
		// Steps of 0.1: from a base scale of 1, two presses give tamaño 0.2 and a scale of 1.2.
		tamaño=tamaño+0.1f;
		MoverTamaño();
	}

	public void MenosTamaño()
	{
		tamaño=tamaño-0.1f;
		MoverTamaño();
	}

	public void MoverTamaño()
	{
		botonamover.transform.localScale=new Vector3(tamañoinicial+tamaño,tamañoinicial+tamaño,1);
	}

	public void ResetearPosicions2()
	{
		alto=0;
		lado=0;
		tamaño=0;
		// Positions come from the default keys written by Gravar2, with z forced to 0 and scale
		// set to 1 rather than the stored default scales.
		gasGiros.transform.position=new Vector3(PlayerPrefs.GetFloat("GasgXo"),PlayerPrefs.GetFloat("GasgYo"),0);
		gasGiros.transform.localScale=new Vector3(1,1,1);
		brakeG.transform.position=new Vector3(PlayerPrefs.GetFloat("BrakegXo"),PlayerPrefs.GetFloat("BrakegYo"),0);
		brakeG.transform.localScale=new Vector3(1,1,1);

		gas.transform.position=new Vector3(PlayerPrefs.GetFloat("GasXo"),PlayerPrefs.GetFloat("GasYo"),0);
		gas.transform.localScale=new Vector3(1,1,1);
		brake.transform.position=new Vector3(PlayerPrefs.GetFloat("BrakeXo"),PlayerPrefs.GetFloat("BrakeYo"),0);
		brake.transform.localScale=new Vector3(1,1,1);
		derecha.transform.position=new Vector3(PlayerPrefs.GetFloat("DereXo"),PlayerPrefs.GetFloat("DereYo"),0);
		derecha.transform.localScale=new Vector3(1,1,1);
		izquierda.transform.position=new Vector3(PlayerPrefs.GetFloat("IzqXo"),PlayerPrefs.GetFloat("IzqYo"),0);
		izquierda.transform.localScale=new Vector3(1,1,1);
		// A button still selected is nudged and scaled from its restored place and size.
		if(botonamover!=null)
		{
			posinicialX=botonamover.transform.position.x;
			posinicialY=botonamover.transform.position.y;
			tamañoinicial=botonamover.transform.localScale.x;
		}

		// Gravar copies the restored layout into the working keys that Cargar reads.
		Gravar();
	}
	public void ResetearPosicions()
	{
		// After the reset, Gravar2 rewrites the defaults from the restored positions and sets
		// Eslaprimera1.
		ResetearPosicions2();
		Gravar2();
	}

	public void Gravar2()
	{
	
		PlayerPrefs.SetFloat("GasXo",gas.transform.position.x);
		PlayerPrefs.SetFloat("GasYo",gas.transform.position.y);
		PlayerPrefs.SetFloat("GasTo",gas.transform.localScale.x);
		PlayerPrefs.SetFloat("GasgXo",gasGiros.transform.position.x);
		PlayerPrefs.SetFloat("GasgYo",gasGiros.transform.position.y);
		PlayerPrefs.SetFloat("GasgTo",gasGiros.transform.localScale.x);

		PlayerPrefs.SetFloat("BrakeXo",brake.transform.position.x);
		PlayerPrefs.SetFloat("BrakeYo",brake.transform.position.y);
		PlayerPrefs.SetFloat("BrakeTo",brake.transform.localScale.x);
		PlayerPrefs.SetFloat("BrakegXo",brakeG.transform.position.x);
		PlayerPrefs.SetFloat("BrakegYo",brakeG.transform.position.y);
		PlayerPrefs.SetFloat("BrakegTo",brakeG.transform.localScale.x);

		PlayerPrefs.SetFloat("DereXo",derecha.transform.position.x);
		PlayerPrefs.SetFloat("DereYo",derecha.transform.position.y);
		PlayerPrefs.SetFloat("DereTo",derecha.transform.localScale.x);

		PlayerPrefs.SetFloat("IzqXo",izquierda.transform.position.x);
		PlayerPrefs.SetFloat("IzqYo",izquierda.transform.position.y);
		PlayerPrefs.SetFloat("IzqTo",izquierda.transform.localScale.x);
		// Marks the defaults as saved so later starts call Cargar; Gravar then writes the working
		// keys too.
		PlayerPrefs.SetInt("Eslaprimera1",1);
		Gravar();
	}

	public void Gravar()
	{
	
		// Working layout keys read back by Cargar; each button keeps x, y and x scale.
		PlayerPrefs.SetFloat("GasX",gas.transform.position.x);
		PlayerPrefs.SetFloat("GasY",gas.transform.position.y);
		PlayerPrefs.SetFloat("GasT",gas.transform.localScale.x);
		PlayerPrefs.SetFloat("GasgX",gasGiros.transform.position.x);
		PlayerPrefs.SetFloat("GasgY",gasGiros.transform.position.y);
		PlayerPrefs.SetFloat("GasgT",gasGiros.transform.localScale.x);

		PlayerPrefs.SetFloat("BrakeX",brake.transform.position.x);
		PlayerPrefs.SetFloat("BrakeY",brake.transform.position.y);
		PlayerPrefs.SetFloat("BrakeT",brake.transform.localScale.x);
		PlayerPrefs.SetFloat("BrakegX",brakeG.transform.position.x);
		PlayerPrefs.SetFloat("BrakegY",brakeG.transform.position.y);
		PlayerPrefs.SetFloat("BrakegT",brakeG.transform.localScale.x);

		PlayerPrefs.SetFloat("DereX",derecha.transform.position.x);
		PlayerPrefs.SetFloat("DereY",derecha.transform.position.y);
		PlayerPrefs.SetFloat("DereT",derecha.transform.localScale.x);

		PlayerPrefs.SetFloat("IzqX",izquierda.transform.position.x);
		PlayerPrefs.SetFloat("IzqY",izquierda.transform.position.y);
		PlayerPrefs.SetFloat("IzqT",izquierda.transform.localScale.x);


	}
	
	/// <summary>
	/// Scale Z is set to 1 here, as in MoverTamaño and the reset.
	/// </summary>
	void Cargar()
	{
		// Each stored scale is applied to x and y alike; these keys exist because Gravar2 calls
		// Gravar when it sets Eslaprimera1.
		gas.transform.position=new Vector3(PlayerPrefs.GetFloat("GasX"),PlayerPrefs.GetFloat("GasY"),0);
		gas.transform.localScale=new Vector3(PlayerPrefs.GetFloat("GasT"),PlayerPrefs.GetFloat("GasT"),1);
		gasGiros.transform.position=new Vector3(PlayerPrefs.GetFloat("GasgX"),PlayerPrefs.GetFloat("GasgY"),0);
		gasGiros.transform.localScale=new Vector3(PlayerPrefs.GetFloat("GasgT"),PlayerPrefs.GetFloat("GasgT"),1);

		brake.transform.position=new Vector3(PlayerPrefs.GetFloat("BrakeX"),PlayerPrefs.GetFloat("BrakeY"),0);
		brake.transform.localScale=new Vector3(PlayerPrefs.GetFloat("BrakeT"),PlayerPrefs.GetFloat("BrakeT"),1);
		brakeG.transform.position=new Vector3(PlayerPrefs.GetFloat("BrakegX"),PlayerPrefs.GetFloat("BrakegY"),0);
		brakeG.transform.localScale=new Vector3(PlayerPrefs.GetFloat("BrakegT"),PlayerPrefs.GetFloat("BrakegT"),1);

		derecha.transform.position=new Vector3(PlayerPrefs.GetFloat("DereX"),PlayerPrefs.GetFloat("DereY"),0);
		derecha.transform.localScale=new Vector3(PlayerPrefs.GetFloat("DereT"),PlayerPrefs.GetFloat("DereT"),1);
		izquierda.transform.position=new Vector3(PlayerPrefs.GetFloat("IzqX"),PlayerPrefs.GetFloat("IzqY"),0);
		izquierda.transform.localScale=new Vector3(PlayerPrefs.GetFloat("IzqT"),PlayerPrefs.GetFloat("IzqT"),1);
	}

}
