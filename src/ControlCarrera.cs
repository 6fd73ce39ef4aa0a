using System;                     // required for using Array  
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ControlCarrera : MonoBehaviour
{
    //UNA ESTRUCTURA POR CADA COCHE
    struct coche
    {
        public GameObject cocheobjecto;//objeto
        public string nombre;//nombre del piloto
        public float distanciarecorrida;//distanciarecorrida
        public int posicion;//posicion en la clasificacion
        public Transform cocheTransform;//transform del coche
        public WaypointProgressTracker scriptTracker;//referencia al script que contiene los waypoints
        public int mejorTiempo;
        public int tiempoTotal;
        public int vueltasrecorridas;//cuantas vueltas ha dado el personaje
        public int t_anterior;
        public int[] tvueltas;
        public string tempoTotal2;
        public string mellortempo;
        public int puntosCamp;
        public bool fin;
        public bool ptsasig;
    }
    public float tempo, tempo2, tempo3;
    public Text posText;
    public GameObject semaforo, semarojo, semambar, semaverde;
    public float timerAtras = 4; //para la cuenta atras de la cabecera
    public float timerAtras2 = 20;
    public static int mejorvuelta = 100000;
    public int centesimas;// para asignar los tiemops
    public static int centesimas2;
    public int centesimas3;
    public int centVuelAnte;//centesimas para comparar con la anterior vuelta y sacar la diferencia
    public int diferenciaVueltas;//en esta variable lo guarda
    public int segundos;
    public int minutos;
    int minu, segun, segun2, cente;//para las variables de miliseguntos segundos y minutos
    public int tiempototal;
    public Text tiempovuelta;
    public Text tiemultimavuelta;
    public Text difernvuelta;
    public Text recordvuelta;
    public string[] tiempoVuelta;//guarda el tiempo
    public int[] tiempoVueltaCent;// en miliseguntos
    public Text vuelta;
    public static int vueltas;//contador de vueltas del jugador
    public int vueltasTotales;
    public static int vueltasTotales2;
    public static bool vueltavalida;//esta para que no se sumen dos vueltas por estar en medio de la linea
    public static int posi;//posicion que gana el jugador al final
    int pos;//contador de las posiciones
    coche[] cocheactual;//estructura creada encima de donde se guardan los datos de los coches
    public int participantes;//numero de participantes en la carrera
    public int posicionjugador;//posicion que se le otorga al jugador el segundo participante pasa a ser el =Ejecutor
    public static GameObject jugador;//objeto de la camioneta =Civic
    public Transform[] posparrilla;//las posiciones de la parrilla
    public float[] distancias;//array que guarda las distancias recorridar
    public string[] clasifica;//array q guarda el nombre del coche y su posicion
    public GameObject paneltempos, panelCamp, botonsiguPOs;
    public int cochencontrol;
    GameObject panetTemGO; GameObject paneCampGO;
    GameObject nom; GameObject best; GameObject final;
    public Text[] posicionestablaNombre;
    public Text[] posicionestabla;
    public Text[] posicionesmejorV;
    int i_pos_text;

    public Text[] puntCamptablaNombre;
    public Text[] puntCarrera;
    public Text[] puntCampeonato;
    public static int cocheseleccionado;
    int cocheOPPselec = 0;
    public int[] puntosOrd;
    MenuPausa scriptMePausa;
    string nombcoch;//nombre asignado al coche IA en CambiarNombres
    int e;//indice del coche que se esta creando
    int nom1, nom2, nom3, nom4, nom5, nom6;//contadores de coches de cada tipo
    int cochesmax;
    private void Awake()
    {
        scriptMePausa = GameObject.Find("CanvasInGame").GetComponent<MenuPausa>();
        cochesmax = PlayerPrefs.GetInt("CoChsMAx");
        if (MenuPrincipal.mododexojo != 0)
        { if (MenuPrincipal.mododexojo == 2) //si es el modo dar peste
            {
                participantes = 1;
                vueltasTotales = 3;
            }
            else //si es el modo personalizado
            {   //las vueltasegun hemos puesto el el menu de opciones
                vueltasTotales = PlayerPrefs.GetInt("Vueltas");
                //los participante , segun hemos puesto antes
                participantes = PlayerPrefs.GetInt("Oponentes");
            }
        }
        else//Si es en el modo principal
        {   //Harcodeado a 3 vueltas
            vueltasTotales = 3;
            //los participantes
            if (cochesmax < 10)
            {
                participantes = cochesmax;
            }
            else
            { participantes = 10;}
            //el coche seleccioando para conducirlo
            cocheseleccionado = PlayerPrefs.GetInt("CarCamSel");
        }
        //se asignan estas variables y se dimensionan por las vueltas y participnates
        vueltasTotales2 = vueltasTotales;
        tiempoVuelta = new string[vueltasTotales];
        tiempoVueltaCent = new int[vueltasTotales];
        // The player always takes the last grid slot; every other index becomes a computer-driven
        // car.
        posicionjugador = participantes - 1;
        cocheactual = new coche[participantes];
        distancias = new float[participantes];
        clasifica = new string[participantes];
        puntosOrd = new int[participantes];
        //aqui seleccionamos el coche segun la seleccion antes en el menu de opciones y se instancia
        switch (cocheseleccionado)
        {
            case 0:
                jugador = Instantiate(Resources.Load("Rojo", typeof(GameObject))) as GameObject;
                break;
            case 1:
                jugador = Instantiate(Resources.Load("Azul", typeof(GameObject))) as GameObject;
                break;
            case 2:
                jugador = Instantiate(Resources.Load("Negro", typeof(GameObject))) as GameObject;
                break;
            case 3:
                jugador = Instantiate(Resources.Load("Rojo2", typeof(GameObject))) as GameObject;
                break;
            case 4:
                jugador = Instantiate(Resources.Load("Gris", typeof(GameObject))) as GameObject;
                break;
            case 5:
                jugador = Instantiate(Resources.Load("RojoHalo", typeof(GameObject))) as GameObject;
                break;
            default:
                jugador = Instantiate(Resources.Load("Rojo", typeof(GameObject))) as GameObject;
                break;
        }
        for (int i = 0; i < participantes; i++)
        {   //hasta llenar todas las parrillas con el numero de participantes , 
            if (i != posicionjugador)   //se instancia el coche de la IA y se le asigna todos los datos como el objeto su nombre su posicion.....
            {
                // Incremented before the switch, so rival models run from case 1 up to case 5, then
                // case 0, and round again through all six.
                cocheOPPselec++;
                switch (cocheOPPselec)
                {
                    case 0:
                        cocheactual[i].cocheobjecto = Instantiate(Resources.Load("IArojoNovo", typeof(GameObject))) as GameObject;
                        break;
                    case 1:
                        cocheactual[i].cocheobjecto = Instantiate(Resources.Load("IAazul", typeof(GameObject))) as GameObject;
                        break;
                    case 2:
                        cocheactual[i].cocheobjecto = Instantiate(Resources.Load("IAnegro", typeof(GameObject))) as GameObject;
                        break;
                    case 3:
                        cocheactual[i].cocheobjecto = Instantiate(Resources.Load("IAgris", typeof(GameObject))) as GameObject;
                        break;
                    case 4:
                        cocheactual[i].cocheobjecto = Instantiate(Resources.Load("IArojo2", typeof(GameObject))) as GameObject;
                        break;
                    case 5:
                        cocheactual[i].cocheobjecto = Instantiate(Resources.Load("IArojoHalo", typeof(GameObject))) as GameObject;
                        cocheOPPselec = -1;
                        break;
                    default:
                        break;
                }
                //esots marca como posiciona el coche y la rotacion de los participantes IA en las posiciones de la parrilla
                cocheactual[i].cocheobjecto.transform.position = posparrilla[i].transform.position;
                cocheactual[i].cocheobjecto.transform.rotation = posparrilla[i].transform.rotation;
                //obtenemos achivos y datos concetados al objeto y los almacanamos en la estructura de su propio coche
                cocheactual[i].cocheTransform = cocheactual[i].cocheobjecto.transform;
                cocheactual[i].posicion = i;
                cocheactual[i].distanciarecorrida = 0.0f;
                // CambiarNombres reads cocheactual[e], so e must match i here; both start at 0 and
                // advance once per loop pass.
                CambiarNombres();
                //ahora obtenemo el nombre y lo asignamos
                cocheactual[i].nombre = nombcoch;//variable(nombcoch) de metodo(CambiarNombres) de arriba
                cocheactual[i].scriptTracker = cocheactual[i].cocheobjecto.GetComponent<WaypointProgressTracker>();
                cocheactual[i].mejorTiempo = 999999999;
                cocheactual[i].tiempoTotal = 0;
                cocheactual[i].vueltasrecorridas = 0;
                // One slot more than the lap count, because tvueltas is indexed by
                // vueltasrecorridas, which runs from 1 up to vueltasTotales when a lap time is
                // stored.
                cocheactual[i].tvueltas = new int[vueltasTotales + 1];
                // Championship points are read back from PlayerPrefs using the driver name as the
                // key, so two rivals with the same name share one saved total.
                cocheactual[i].puntosCamp = PlayerPrefs.GetInt(cocheactual[i].nombre);//guarda los puntos
                cocheactual[i].fin = false;
                cocheactual[i].ptsasig = false;
            }
            else//si es el jugador 1 y cuyo indice es el ultimo del array por tanto cocheactual[i] es el C!!!!!!
            {
                //asignamos lo mismo que con los IA pero allan dicho que C es para el coche del jugador
                jugador.transform.position = posparrilla[i].transform.position;
                cocheactual[i].cocheobjecto = jugador;
                cocheactual[i].cocheobjecto.transform.position = posparrilla[i].transform.position;
                cocheactual[i].cocheobjecto.transform.rotation = posparrilla[i].transform.rotation;
                cocheactual[i].cocheTransform = cocheactual[i].cocheobjecto.transform;
                cocheactual[i].posicion = i;
                cocheactual[i].distanciarecorrida = 0.0f;
                cocheactual[i].nombre = "player";
                cocheactual[i].scriptTracker = cocheactual[i].cocheobjecto.GetComponent<WaypointProgressTracker>();
                cocheactual[i].mejorTiempo = 999999999;
                cocheactual[i].tiempoTotal = 0;
                cocheactual[i].vueltasrecorridas = 0;
                cocheactual[i].tvueltas = new int[vueltasTotales + 1];
                // The player's points key is the literal "player", the same string Calculos and
                // OrdenarPunt use to find the player's entry.
                cocheactual[i].puntosCamp = PlayerPrefs.GetInt(cocheactual[i].nombre);//guarda los puntos
                cocheactual[i].fin = false;
                cocheactual[i].ptsasig = false;
            }
            e++;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        //esto es para cojer los objetos UI de la cabecera de tiempos 
        //igulamente se pasan algunas variables de los script de IA para poner sus velocidades y tag que se emplean como colisiones en este cs
        tiempovuelta = GameObject.Find("tiempVuelta").GetComponent<Text>();
        tiemultimavuelta = GameObject.Find("tiempoultima").GetComponent<Text>();
        difernvuelta = GameObject.Find("diferenciatiempos").GetComponent<Text>();
        recordvuelta = GameObject.Find("recordvuelta").GetComponent<Text>();
        vuelta = GameObject.Find("vueltas").GetComponent<Text>();
        posText = GameObject.Find("posicion").GetComponent<Text>();
        semaforo = GameObject.Find("semaforopanel");
        semarojo = GameObject.Find("rojopanel");
        semambar = GameObject.Find("ambarpanel");
        semaverde = GameObject.Find("verdepanel");
        posText.text = "Pos: " + (posicionjugador + 1).ToString() + "/" + participantes.ToString();
        // Fires once per second after a one second delay; timerAtras starts at 4, so the lights go
        // red at 2, amber at 1 and green at 0.
        InvokeRepeating("Cuentaatras", 1, 1); //metodo que hace la cuenta atras
        vueltas = 0;
        vuelta.text = "Lap: " + vueltas.ToString() + "/" + vueltasTotales.ToString();
        tiempovuelta.text = "Time: 00:00:00";
        i_pos_text = 1;
        // Both car controllers hold their cars on the grid until Cuentaatras sets salida back to
        // true.
        ControlCocheIA2.salida = false;
        CarControlIA.salida = false;
        timerAtras = 4;
        centesimas2 = 0;
        tempo2 = 0;
        centesimas = 0;
        tempo = 0;
        centesimas3 = 0;
        tempo3 = 0;
        // The static best lap survives scene reloads, so it is reset here; otherwise a previous
        // race's record would carry over.
        mejorvuelta = 100000;
        minu = 0;
        segun = 0;
        segun2 = 0;
        cente = 0;
        centVuelAnte = 0;
        diferenciaVueltas = 0;
        AsignTablas();
        paneltempos.SetActive(false);
        panelCamp.SetActive(false);
        botonsiguPOs.SetActive(false);
        vueltavalida = false;

    }

    void Update()
    {
        tempo += Time.deltaTime;
        centesimas = (int)(tempo * 100);
        tempo2 += Time.deltaTime;
        centesimas2 = (int)(tempo2 * 100);
        tempo3 += Time.deltaTime;
        centesimas3 = (int)(tempo3 * 100);
        // Nothing is shown on the live lap clock until the countdown has reached zero.
        if (timerAtras <= 0){ CalcularTiempoVuelActual(); }
    }
    //Obtenemos los hijos de los paneles de tiempos y campeonato para retribuir los datos 
    void AsignTablas()
    {
        panetTemGO = paneltempos.transform.Find("tempos").gameObject;
        paneCampGO = panelCamp.transform.Find("tempos").gameObject;
        ObtenrHijos2(panetTemGO);
        ObtenrHijos2(paneCampGO);
    }
    //metodo 2/1 que saca los hijos de los paneles y los asigna a cada uno de los textos correspondientes
    void ObtenrHijos2(GameObject gameobjecto)
    {
        int hijos = gameobjecto.transform.childCount;//cogemos el numero de paneles que tiene
        Transform[] cocheposicionT = new Transform[hijos];//para intanciar las posiciones de los paneles con el tamaño de hijos
        int tam = 0;//variable auxiliar para el dimension del array
        for (int i = 0; i < hijos; i++)
        {
            cocheposicionT[i] = gameobjecto.transform.GetChild(i);//para que grabe los datos de los hijos en cada casilla del array
            // A child named "panel0" is skipped by advancing i, so the Text arrays fill from index
            // 0 with the following panels; this relies on "panel0" not being the last child, or
            // GetChild(i) would be out of range.
            if (cocheposicionT[i].name == "panel0") { i++; cocheposicionT[i] = gameobjecto.transform.GetChild(i); }
            // el panel uno da error por que siempre hay uno de mas por tanto para que no de error va este if para saltarselo
            nom = cocheposicionT[i].transform.Find("nom").gameObject;
            best = cocheposicionT[i].transform.Find("best").gameObject;
            final = cocheposicionT[i].transform.Find("final").gameObject;
            // a cada dato de cada paneles se le asigna la posicion a la que corresponde
            if (gameobjecto == panetTemGO)
            {
                posicionestablaNombre[tam] = nom.GetComponent<Text>();
                posicionestabla[tam] = final.GetComponent<Text>();
                posicionesmejorV[tam] = best.GetComponent<Text>();
            }
            if (gameobjecto == paneCampGO)
            {
                puntCamptablaNombre[tam] = nom.GetComponent<Text>();
                puntCampeonato[tam] = final.GetComponent<Text>();
                // In the championship panel the "best" column holds the points earned this race
                // and "final" holds the running total.
                puntCarrera[tam] = best.GetComponent<Text>();
            }
            tam++;
        }

    }
    //metodo 1/1 que saca los hijos de los paneles y los asigna a cada uno de los textos correspondientes
    void ObtenrHijos()
    {
        int hijos = panetTemGO.transform.childCount;
        Transform[] cocheposicionT = new Transform[hijos];
        int tam = 0;
        for (int i = 0; i < hijos; i++)
        {
            cocheposicionT[i] = panetTemGO.transform.GetChild(i);
            if (cocheposicionT[i].name == "panel0") { i++; cocheposicionT[i] = panetTemGO.transform.GetChild(i); } 
            nom = cocheposicionT[i].transform.Find("nom").gameObject;
            best = cocheposicionT[i].transform.Find("best").gameObject;
            final = cocheposicionT[i].transform.Find("final").gameObject;
            posicionestablaNombre[tam] = nom.GetComponent<Text>();
            posicionestabla[tam] = final.GetComponent<Text>();
            posicionesmejorV[tam] = best.GetComponent<Text>();
            tam++;
        }
    }
    void Cuentaatras2()
    {
        timerAtras2--;
        // Points are awarded when the 20 second wait runs out or the last results row already has
        // a name, meaning every car has finished.
        if (timerAtras2 <= 0 || posicionestablaNombre[participantes - 1].text != string.Empty)
        {
            PuntosCamp();
            botonsiguPOs.SetActive(true);
            CancelInvoke("Cuentaatras2");
        }
    }
    //en esta funcion hacemos los tres colls de la cuenta atras para el principio de la carrera
    void Cuentaatras()
    {
        // Counts down once per tick; the value keeps going negative so the light panel can be
        // removed at -2 and the invoke swapped for Calculos at -5.
        timerAtras--;
        if (timerAtras <= 0)
        {   //los coches al poner esta variables salida a true empezaran a recorrer los waypoint
            ControlCocheIA2.salida = true;
            CarControlIA.salida = true;
            // Runs on every tick once timerAtras is at or below zero, not just once.
            scriptMePausa.NoHaitiempoInterne();
        }
        if (timerAtras ==2)
        {
            semarojo.SetActive(true);
            semambar.SetActive(false);
            semaverde.SetActive(false);
        }
        if (timerAtras == 1)
        {
            semarojo.SetActive(false);
            semambar.SetActive(true);
            semaverde.SetActive(false);
        }
        if (timerAtras == 0)
        {
            semarojo.SetActive(false);
            semambar.SetActive(false);
            semaverde.SetActive(true);
        }
        if (timerAtras <= -2)
        {
            Destroy(semaforo);
        }
        if (timerAtras <= -5)
        {
            CancelInvoke("Cuentaatras");
            // Positions are recalculated every half second from one second after the countdown
            // ends.
            InvokeRepeating("Calculos", 1, 0.5f);}
    }
    void OnTriggerEnter(Collider other)//colision con cualquier objeto
    {
        if(other.tag == "colliderplayer")//es el collider del coche del jugador
        {
            // vueltavalida blocks repeat triggers while the car is still inside the finish line
            // collider; Quitartiempo resets it after its wait.
            if(vueltavalida==false)//vueltavalida para que no de varias vueltas de golpe 
            {
                // The first crossing only starts the clocks, so no lap time is recorded for it.
                if(vueltas!=0)//la primera vez que pasa por la meta no se activa para que las varibles se inicialicen
                {
                    if (vueltas > 0)
                    {if (vueltas > 1)//si es la segunda vuelta para abajo hay un diferencia de tiempos que se muestra
                        {
                        // Positive means this lap was slower than the previous one;
                        // CalcularTiempoDiff shows it in red with "+", or in green with "-" when
                        // faster.
                        diferenciaVueltas = centesimas2 - centVuelAnte;//resta las centesimas de cada vuelta
                        CalcularTiempoDiff(diferenciaVueltas);//en este metodo se muestra el tiempo y el color verde si el tiempo es negaivo
                            }
                        if (mejorvuelta > centesimas2)//comprueba que el ultimo tiempo no mayor al mejor tiempo
                        {
                            mejorvuelta = centesimas2;//si es asi el mejor tiempo pasa a ser el ultimo tiempo de vuelta
                            CalcularTiempoRecorg(mejorvuelta);//en este metodo calcula ese tiempo como mejor tiempo y se pone en
                            tiemultimavuelta.color = Color.green;//se pone el texto en verde para saber que hay un nuevo record
                        }
                        else { tiemultimavuelta.color = Color.red; }//si no es record el texto se pondra en rojo
                    }
                    CalcularTiempo(centesimas2);//calcula el tiempo de la ultima vuelta y asigna en la cabecera en el apartado "Last"
                }
                // Kept before the counters are zeroed so the next lap can be compared against this
                // one.
                centVuelAnte = centesimas2;//para luego en la diferencie de vueltas se reste estos milaiseguntos por los de la siguiente para sacar la diferencia
                //var de inicializazion
                centesimas2 = 0;tempo2 = 0;tempo = 0;centesimas = 0;segundos = 0;minutos = 0;
                vueltas++;//se suma una vuelta
                vuelta.text = "Lap: " + vueltas.ToString() + "/" + vueltasTotales.ToString();//se asigna en el menu de abajo
                vueltavalida = true;//con esto la vuelta ya esta dada y espera a que después de cierto tiempo vuelva a esta valida esto esta en la corutina
                // With 3 laps the race ends on the fourth crossing, since the first crossing only
                // starts the timing.
                if (vueltas == vueltasTotales + 1)//cuando pasa la meta despues de las "x" vueltas en este caso 3 + 1
                {
                    // Freezes the player's final place from the last value Calculos computed.
                    posi = pos;
                    CalcularTiempoRecorg(mejorvuelta);
                    CalcularTiempoJuego();
                    paneltempos.SetActive(true);
                    InvokeRepeating("Cuentaatras2",1,1);
                }
                StartCoroutine("Quitartiempo");
            }
            scriptMePausa.Quitartempointerne();//quita el tiempo de los iternes si había
        }
        else if (other.tag == "collideropp")//es el collider del coche IA
        {
            GameObject cocheOPP = other.gameObject;//objeto del coche Opp
            GameObject cocheselPPChico = cocheOPP.transform.parent.gameObject;// Gameobject para guardar el objeto coche opp y buscar el padre como este la camaraPer...
            for (int i = 0; i < cocheactual.Length; i++)//for con loque hay en la estructura de los coches
            {
                // Cars that have already completed all their laps are ignored on later crossings.
                if (cocheactual[i].vueltasrecorridas <= vueltasTotales)//si las vueltas que a dado el coche son menor o igual a las vueltas totales
                {
                    // cochencontrol is set for every car that has not finished, so once the loop
                    // is done it holds the last such index, not necessarily the car matched below;
                    // the helpers that use it read that value.
                    cochencontrol = i;
                    if (cocheselPPChico == cocheactual[i].cocheobjecto)//comprueba el que el coche chico es igual al coche de la estructura
                    {//nos saltamosla primera vuelta para que no coja 0 segungos t_anterior es variable
                        // The first crossing is skipped by vueltasrecorridas != 0.
                        if (cocheactual[i].vueltasrecorridas != 0)
                        {
                            // centesimas3 is never reset during the race, so subtracting the time
                            // of the previous crossing gives the lap time in hundredths.
                            int difftime = centesimas3 - cocheactual[i].t_anterior;//centesimas es la variable que sigue contando los segundos durante todas las vueltas
                            if (difftime < cocheactual[i].mejorTiempo)//si el t_anterior es mejor que el record se le asigna a si mismo
                            {
                                cocheactual[i].mejorTiempo = difftime;
                            }
                            cocheactual[i].tvueltas[cocheactual[i].vueltasrecorridas] = difftime;
                            // vueltasrecorridas is raised only after this check, so a car has
                            // finished when the crossing that records its last lap happens.
                            if (cocheactual[i].vueltasrecorridas==vueltasTotales)//cuando las vueltas del coche son iguales a las totales el coche termina la carrera y
                            {
                                cocheactual[i].fin = true;//esta variable booleana sirve para que en la posicion de la camioneta comprueba que el coche esta en el tiempos bueno 
                                                          //y no le mete la clastificacion en un tiempoproboblemente mejor

                                CalcularRecordOpo(cocheactual[i].mejorTiempo);
                                CalcularTiempoJuegoParaOpo();//en este metodo se calcula el tiempo total (sumar los tiempos de cada vuelta
                            }
                        }
                        // Incremented on every crossing, including the first, which only starts
                        // the timing.
                        cocheactual[i].vueltasrecorridas = cocheactual[i].vueltasrecorridas + 1;//asigna una vuelta a la variable de el propio coche
                        cocheactual[i].t_anterior = centesimas3;// variable auxiliar que sirve para guardar el tiempo interno del momento no real
                    }
                }

            }
        }
    }
    void Timer()
    {

        centesimas2++;
        centesimas++;//dumento en cada centesima con esto cada vez que se mete en el método suma una centesima en ambas variables
        centesimas3++;
    }
    //calcular el tiempo en minutos segundos y centesimas
    //aqui arriba se ha explicado
    void CalcularTiempo(int tempoInI)
    {
        //cojemos los miliseguntos y mediante matemáricas los dividimos en minutos segundos y centesimas
        minu = tempoInI / 6000; //primero lo divisimos entre 6000 para sacar los numeros de minutos
        segun = tempoInI / 100; //luego las pasamos a segundos pero para segundos
        cente = tempoInI % 100; //el resto de segundos antes de convertirlo en un minuto completo
        // Together with the next check this takes seconds modulo 60, e.g. 7543 hundredths gives
        // minu 1, segun 75, segun2 15, cente 43, shown as 01:15:43.
        if (segun <= 60) { segun2 = segun; } //para asignar bien los segundos necesitamos esto ya que tienes que seguir dividiendo entre 60
        if (segun >= 60) //para esto mediente matematicas para sacar los segundos de diferencia ya que si pasas de un minuto lo que 
        { segun2 = (segun % 60); } //son segundoos reales en los de la struct se necesita que sean diferencias
        tiemultimavuelta.text = string.Format("Last: {0:00}:{1:00}:{2:00}", minu, segun2, cente);//se muestra el tiempo de la 
        // vueltas has already been incremented for the lap just completed, so vueltas - 1 is that
        // lap's slot; this needs vueltas to be at least 1.
        tiempoVuelta[vueltas - 1] = tiemultimavuelta.text;
        tiempoVueltaCent[vueltas - 1] = tempoInI;
    }
    void CalcularTiempoTotal(int tempoInI)
    {
        minu = tempoInI / 6000;segun = tempoInI / 100;cente = tempoInI % 100;
        if (segun <= 60) { segun2 = segun; } 
        if (segun >= 60) { segun2 = (segun % 60);} 
        // The top four rows of the results table show green, the rest red.
        if (i_pos_text <= 4)
        {
            posicionestablaNombre[i_pos_text - 1].color = Color.green;
        }
        else
        {
            posicionestablaNombre[i_pos_text - 1].color = Color.red;
        }
        // i_pos_text is a shared cursor into the results rows: each finishing car, player or
        // rival, writes to the next row in finishing order.
        posicionestablaNombre[i_pos_text - 1].text = i_pos_text.ToString() + ": Player";
        posicionestabla[i_pos_text - 1].text = string.Format("{0:00}:{1:00}:{2:00}", minu, segun2, cente);
        i_pos_text++;
        scriptMePausa.PanelesOFF();
    }
    void CalcularTiempoTotalOponent(int tempoInI)
    {
        minu = tempoInI / 6000;segun = tempoInI / 100;cente = tempoInI % 100;
        if (segun <= 60) { segun2 = segun; }
        // cochencontrol must point at the car that just finished, since its name and total time
        // are written into the current results row.
        if (segun >= 60) { segun2 = (segun % 60);}
        cocheactual[cochencontrol].tempoTotal2 = string.Format("{0:00}:{1:00}:{2:00}", minu, segun2, cente);
        posicionestablaNombre[i_pos_text - 1].text = i_pos_text.ToString() + ": " + cocheactual[cochencontrol].nombre;
        posicionestabla[i_pos_text - 1].text = cocheactual[cochencontrol].tempoTotal2;
        i_pos_text++;
    }
    void CambiarNombres()
    {
        switch (cocheactual[e].cocheobjecto.name)//comprueba el nombre de el objeto segun la instanciacion
        {
            case "IAazul(Clone)"://si este tiene como nombre IAazul
                nom1++;// entradas de i
                if (nom1 == 1) { //segun cuantos coches de este tipo hay se le da un nombre u otro
                    nombcoch = "M.Snaider"; }
                if (nom1 == 2) { 
                    nombcoch = "S.Viesel"; }
                if (nom1 == 3) { 
                    nombcoch = "L.Hamistan"; }
                break;
            case "IAnegro(Clone)":
                nom2++;
                if (nom2 == 1) {
                    nombcoch = "A.Post";}
                if (nom2 == 2) {
                    nombcoch = "N.Laura";}
                if (nom2 == 3) {
                    nombcoch = "N.Piket";}
                break;
            case "IAgris(Clone)":
                nom3++;
                if (nom3 == 1) {
                    nombcoch = "A.Elena"; }
                if (nom3 == 2) {
                    nombcoch = "R.Barpelo"; }
                if (nom3 == 3) {
                    nombcoch = "L.Stewe"; }
                break;
            case "IArojo2(Clone)":
                nom4++;
                if (nom4 == 1) {
                    nombcoch = "O.Alfonso"; }
                if (nom4 == 2) {
                    nombcoch = "D.Hillar"; }
                if (nom4 == 3) {
                    nombcoch = "M.Hominen"; }
                break;
            case "IArojoHalo(Clone)":
                nom5++;
                if (nom5 == 1) {
                    nombcoch = "N.Kansell"; }
                if (nom5 == 2) {
                    nombcoch = "K.Raimonen"; }
                if (nom5 == 3) {
                    nombcoch = "E.Clittipaldi"; }
                break;
            case "IArojoNovo(Clone)":
                nom6++;
                if (nom6 == 1) {
                    nombcoch = "G.Villaneuva"; }
                if (nom6 == 2) {
                    nombcoch = "J.Potton"; }
                if (nom6 == 3) {
                    nombcoch = "D.Coumart"; }
                break;
            default:
                break;
        }
    }
    void CalcularTiempoJuego()
    {
        tiempototal = centesimas3;
        CalcularTiempoTotal(tiempototal);
    }
    void CalcularTiempoJuegoParaOpo()
    {
        cocheactual[cochencontrol].tiempoTotal = centesimas3;
        CalcularTiempoTotalOponent(cocheactual[cochencontrol].tiempoTotal);
    }
    void CalcularTiempoRecorg(int tempoInI)
    {
        minu = tempoInI / 6000;
        segun = tempoInI / 100;
        cente = tempoInI % 100;
        if (segun <= 60) { segun2 = segun; }
        if (segun >= 60) { segun2 = (segun % 60); }
        recordvuelta.text = string.Format("Best: {0:00}:{1:00}:{2:00}", minu, segun2, cente);
        // Writes to the current results row, so it has to run before CalcularTiempoJuego advances
        // i_pos_text.
        posicionesmejorV[i_pos_text - 1].text = string.Format("{0:00}:{1:00}:{2:00}", minu, segun2, cente);
    }
    void CalcularRecordOpo(int tempoInI)
    {
        minu = tempoInI / 6000;
        segun = tempoInI / 100;
        cente = tempoInI % 100;
        if (segun <= 60) { segun2 = segun; }
        if (segun >= 60) { segun2 = (segun % 60); }
        cocheactual[cochencontrol].mellortempo = string.Format("Best: {0:00}:{1:00}:{2:00}", minu, segun2, cente);
        // Uses the same results row that CalcularTiempoTotalOponent is about to fill, which is why
        // it is called first.
        posicionesmejorV[i_pos_text - 1].text = string.Format("{0:00}:{1:00}:{2:00}", minu, segun2, cente);
    }
    void CalcularTiempoDiff(int tempoInI)
    {
        bool negativo = false;
        // The magnitude is formatted as a positive time and the sign is carried only by negativo.
        if (tempoInI < 0) { tempoInI = tempoInI * -1; negativo = true; }
        minu = tempoInI / 6000;
        segun = tempoInI / 100;
        cente = tempoInI % 100;
        if (segun <= 60) { segun2 = segun; }
        if (segun >= 60) { segun2 = (segun % 60); }
      if (negativo) { difernvuelta.color = Color.green; difernvuelta.text = string.Format("-{0:00}:{1:00}:{2:00}", minu, segun2, cente); }
        else { difernvuelta.color = Color.red; difernvuelta.text = string.Format("+{0:00}:{1:00}:{2:00}", minu, segun2, cente); }
    }
    void CalcularTiempoVuelActual()
    {
        // centesimas is recomputed from tempo each frame, so resetting both rolls the clock over
        // each second.
        if (centesimas >= 100) { centesimas = 0; tempo = 0; segundos++; }
        if (segundos >= 60) { segundos = 0; minutos++; }
        if (vueltas != 0) { tiempovuelta.text = string.Format("Time: {0:00}:{1:00}:{2:00}", minutos, segundos, centesimas); }        
    }
    void Calculos()
    {
        for (int i = 0; i < participantes; i++)
        {
            // Distances are rounded up to whole units, so two cars within the same unit count as
            // tied.
            cocheactual[i].distanciarecorrida = Mathf.Ceil(cocheactual[i].scriptTracker.progressDistance);
            distancias[i] = cocheactual[i].distanciarecorrida;
        }//cojo las distancias de los todos los coches y se las asigno a mapa.array posicon
        // Sorted descending, so index 0 is the car furthest along the track, that is, first place.
        Array.Sort(distancias);//ordena arra
        Array.Reverse(distancias);//le da la vuelta
        for (int i = 0; i < participantes; i++)
        {
            for (int j = 0; j < participantes; j++)
            {
                // If cars are tied on distance, each of them matches every equal entry, and the
                // last match sets its position, so tied cars end up sharing a place.
                if (cocheactual[i].distanciarecorrida == distancias[j])
                {
                    if (cocheactual[i].fin != true)
                    {
                        if (cocheactual[i].nombre == "player")
                        {
                            // The player's position is frozen after the finishing crossing, so it
                            // matches posi.
                            if (vueltas != vueltasTotales + 1)
                            {
                                cocheactual[i].posicion = j;
                            }
                        }
                        else
                        {
                            cocheactual[i].posicion = j;
                        }
                    }
                    clasifica[j] = cocheactual[i].nombre + " " + cocheactual[i].posicion;
                    if (cocheactual[i].nombre == "player")
                    {
                        pos = cocheactual[i].posicion;
                        posText.text = "Pos: " + (pos + 1).ToString() + "/" + participantes.ToString();
                    }
                }
            }
        }
    }
    IEnumerator Quitartiempo()
    {
        yield return new WaitForSeconds(3);
        difernvuelta.text = string.Empty;
        vueltavalida = false;
    }
    /// <summary>
    /// Only in championship mode (mododexojo 0); positions are 0-based, so first place earns 26
    /// points and ninth place or lower earns nothing.
    /// </summary>
    public void PuntosCamp()
    {
        if (MenuPrincipal.mododexojo == 0)
        {
            for (int i = 0; i < participantes; i++)
            {
                // Rows are indexed by race position, so two cars sharing a position write over the
                // same row.
                puntCamptablaNombre[cocheactual[i].posicion].text = "-" + cocheactual[i].nombre;
                switch (cocheactual[i].posicion)
                {
                    case 0:
                        puntCarrera[cocheactual[i].posicion].text = "+ 26";
                        cocheactual[i].puntosCamp = cocheactual[i].puntosCamp + 26;
                        puntosOrd[i] = cocheactual[i].puntosCamp;
                        break;
                    case 1:
                        puntCarrera[cocheactual[i].posicion].text = "+ 20";
                        cocheactual[i].puntosCamp = cocheactual[i].puntosCamp + 20;
                        puntosOrd[i] = cocheactual[i].puntosCamp;
                        break;
                    case 2:
                        puntCarrera[cocheactual[i].posicion].text = "+ 18";
                        cocheactual[i].puntosCamp = cocheactual[i].puntosCamp + 18;
                        puntosOrd[i] = cocheactual[i].puntosCamp;
                        break;
                    case 3:
                        puntCarrera[cocheactual[i].posicion].text = "+ 15";
                        cocheactual[i].puntosCamp = cocheactual[i].puntosCamp + 15;
                        puntosOrd[i] = cocheactual[i].puntosCamp;
                        break;
                    case 4:
                        puntCarrera[cocheactual[i].posicion].text = "+ 12";
                        cocheactual[i].puntosCamp = cocheactual[i].puntosCamp + 12;
                        puntosOrd[i] = cocheactual[i].puntosCamp;
                        break;
                    case 5:
                        puntCarrera[cocheactual[i].posicion].text = "+ 6";
                        cocheactual[i].puntosCamp = cocheactual[i].puntosCamp + 6;
                        puntosOrd[i] = cocheactual[i].puntosCamp;
                        break;
                    case 6:
                        puntCarrera[cocheactual[i].posicion].text = "+ 2";
                        cocheactual[i].puntosCamp = cocheactual[i].puntosCamp + 2;
                        puntosOrd[i] = cocheactual[i].puntosCamp;
                        break;
                    case 7:
                        puntCarrera[cocheactual[i].posicion].text = "+ 1";
                        cocheactual[i].puntosCamp = cocheactual[i].puntosCamp + 1;
                        puntosOrd[i] = cocheactual[i].puntosCamp;
                        break;
                    default:
                        puntCarrera[cocheactual[i].posicion].text = "+ 0";
                        cocheactual[i].puntosCamp = cocheactual[i].puntosCamp;
                        puntosOrd[i] = cocheactual[i].puntosCamp;
                        break;
                }
                // posi is the player's finishing place, so the new totals for every driver are
                // saved only when the player finishes in the top four; otherwise this race's
                // points are shown but not kept.
                if (posi < 4)//si queda entre 0 y 3 que es donde se dan los puntos se le reemplaza los nuevos puntos
                {
                    PlayerPrefs.SetInt(cocheactual[i].nombre, cocheactual[i].puntosCamp);
                }
                puntCampeonato[cocheactual[i].posicion].text = cocheactual[i].puntosCamp.ToString();
            }
            // A top-four finish also moves the championship on to the next stage, never past the
            // last circuit's (10).
            if (posi < 4 && PlayerPrefs.GetInt("Faseguardada") < 10)
            {
                PlayerPrefs.SetInt("Faseguardada", PlayerPrefs.GetInt("Faseguardada") + 1);
            }
        }
    }
    public void OrdenarPunt()
    {
        // Ranks totals from highest to lowest; each car is then matched to a rank by its points
        // value.
        Array.Sort(puntosOrd);//ordena arra
        Array.Reverse(puntosOrd);//le da la vuelta
                                  //ordenado el array para poder clasificar en las vueltas de podio
        for (int i = 0; i < participantes; i++)//hay dos for porque puede que el array de la clasifiacion 
        {                       //no coincida con el coche que se ha quedado en esa posicion  el procedimiento es el mismo que antes
            for (int j = 0; j < participantes; j++)
            {
                // ptsasig stops a car from being matched twice, so drivers tied on points fill
                // consecutive ranks instead of repeating.
                if (puntosOrd[i] == cocheactual[j].puntosCamp && cocheactual[j].ptsasig != true)
                {
                    puntCamptablaNombre[i].text = (i + 1) + "- " + cocheactual[j].nombre;
                    puntCarrera[i].text = string.Empty;
                    puntCampeonato[i].text = cocheactual[j].puntosCamp.ToString();
                    cocheactual[j].ptsasig = true;
                    if (cocheactual[j].nombre == "player")
                    {
                        int pos = i + 1;
                        //en prefs se guarda la posicion del jugador para mostrarlo en el paendel campeonatos y que el jugador suba de nivel
                        PlayerPrefs.SetInt("Posicioncam", pos);
                    }
                    break;
                }

            }
        }
    }
}
