using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Switches the tavern lamps by sun intensity. At night it walks ten citizens to dance spots and
/// then sends some of them, one at a time, to the centre.
/// </summary>
public class TavernLights : MonoBehaviour
{

    private Light Sun;
    public GameObject Lamps;

    private bool partyStarted = false;
    public GameObject PartyPeople;
    public float sunLight = 0.2f;
    /// <summary>
    /// Sun is checked only every 30 seconds, so the lamps can lag dusk or dawn by up to that long.
    /// </summary>
    private float checkinterval = 30f; //Cada cuantos segundos revisa la intensidad de la luz solar
    private int DancingTurn=0;

    //Posiciones del centro de cada cuadro de baile
    public Transform partyPosition1, partyPosition2, partyPosition3, partyPosition4, partyPosition5, partyPosition6, partyPosition7, partyPosition8, partyPosition9, partyPosition10;
    //Cuadro que uno a uno van bailando brevemente hasta volver
    public Transform partyPositionCenter;
    //Controlador de animaciones de los bailes de cada citizen de la fiesta
    public Animator PartyCitizen1, PartyCitizen2, PartyCitizen3, PartyCitizen4, PartyCitizen5, PartyCitizen6, PartyCitizen7, PartyCitizen8, PartyCitizen9, PartyCitizen10;
    //Navmeshagent de cada citizen de la fiesta
    public NavMeshAgent Agent1, Agent2, Agent3, Agent4, Agent5, Agent6, Agent7, Agent8, Agent9, Agent10;

    //Listas con la info
    List<Transform> positions = new List<Transform>();
    List<Animator> PartyAnimators= new List<Animator>();
    List<NavMeshAgent> Agents = new List<NavMeshAgent>();

    void Start()
    {
        // The lists must be filled before StartParty, which indexes all three with the same index.
        PopulateLists();
        // The coroutine first reads Sun only after its first 30-second wait.
        Sun = GameController.Instance.SunLight;
        StartCoroutine(CheckToLightItUp());
        
    }
    //Paso toda la info a las listas
    public void PopulateLists()
    {
        //Posiciones
        positions.Add(partyPosition1); positions.Add(partyPosition2); positions.Add(partyPosition3);
        positions.Add(partyPosition4); positions.Add(partyPosition5); positions.Add(partyPosition6);
        positions.Add(partyPosition7); positions.Add(partyPosition8); positions.Add(partyPosition9);
        // partyPositionCenter is added last, at index 10. Citizens use indices 0 to 9, so it is
        // never anyone's own spot.
        positions.Add(partyPosition10); positions.Add(partyPositionCenter);
        //Animadores
        PartyAnimators.Add(PartyCitizen1); PartyAnimators.Add(PartyCitizen2); PartyAnimators.Add(PartyCitizen3);
        PartyAnimators.Add(PartyCitizen4); PartyAnimators.Add(PartyCitizen5); PartyAnimators.Add(PartyCitizen6);
        PartyAnimators.Add(PartyCitizen7); PartyAnimators.Add(PartyCitizen8); PartyAnimators.Add(PartyCitizen9);
        PartyAnimators.Add(PartyCitizen10);
        //Agentes
        Agents.Add(Agent1); Agents.Add(Agent2); Agents.Add(Agent3); Agents.Add(Agent4); Agents.Add(Agent5);
        Agents.Add(Agent6); Agents.Add(Agent7); Agents.Add(Agent8); Agents.Add(Agent9); Agents.Add(Agent10);
    }



    //Este método se ejecuta cada checkinterval segundos para ver si hay que encender las lámparas
    public IEnumerator CheckToLightItUp()
    {
        while (true)
        {
            yield return new WaitForSeconds(checkinterval);
            //Si el sol lumina mucho apagamos las lámparas
            if (Sun.intensity > sunLight)
            {
                Lamps.SetActive(false);
                // Clearing partyStarted ends the ShowOff loop at its next pass and lets the party
                // start again the next night.
                partyStarted = false;
                PartyPeople.SetActive(false);

            }//Si hay poca luz solar las encendemos
            else
            {
                Lamps.SetActive(true);
                // De noche inicia la fiesta
                if (!partyStarted)
                {
                    StartParty();
                }
            }
        }
    }

    //Esto sirve para hacer alguna primera llamada a todos los citizens de party antes de iniciarla
    public void StartParty()
    {
        partyStarted = true;
        PartyPeople.SetActive(true); 
        // Index i pairs Agents, positions and PartyAnimators, so all three need at least
        // Agents.Count entries in matching order.
        for (int i=0; i <Agents.Count; i++)
        {
            //Le da una posición
            Agents[i].SetDestination(positions[i].position);
            //Se mueven para llegar a su posición
            PartyAnimators[i].SetBool("Walking", true);
            //Cuando llegan, miran al centro de la pista
            StartCoroutine(StartDancing(i));
        }
    }

    //Al llegar a la posición cada citizen deja de caminar y mira al centro; el 6 arranca los turnos de baile
    public IEnumerator StartDancing(int i)
    {
        yield return new WaitForEndOfFrame();
        while (true)
        {
            yield return new WaitForEndOfFrame();
            // A citizen has arrived once it is within 1 unit of its destination; until then this
            // is checked once per frame.
            if (Vector3.Distance(Agents[i].transform.position, Agents[i].destination) <= 1f)
            {
                PartyAnimators[i].SetBool("Walking", false);
                yield return new WaitForEndOfFrame();
                PartyAnimators[i].transform.LookAt(partyPositionCenter.position + Vector3.up);
                //El 6 va a empezar a bailar por el centro de la pista y volver a su posición inicial
                if (i == 6)
                {
                    StartCoroutine(ShowOff(i));
                }
                break;
            }
        }

    }

    //El 6 es el primero que baila en la pista y vuelve a su posición, y luego van pasando los siguientes hasta el 9
    public IEnumerator ShowOff(int i)
    {
        // aux cycles 6, 7, 8, 9 and then back to 6, so citizens 0 to 5 never take a turn in the
        // centre.
        int aux = 6;
        //Si la fiesta sigue(Esta variable solo se cambia a falso en el método que apaga la fiesta al amanecer)
        while (partyStarted)
        {
            //Esperamos un poco
            yield return new WaitForSeconds(5f);
            //Le decimos que vaya al centro
            Agents[aux].SetDestination(partyPositionCenter.position);
            PartyAnimators[aux].SetBool("Walking", true);

            // Arrival at the centre means being within 0.4 units, polled every 0.1 seconds.
            while (Vector3.Distance(Agents[aux].transform.position, Agents[aux].destination) > 0.4f)
            {
                yield return new WaitForSeconds(0.1f);
                //Cuando esté cerca del centro
                if (Vector3.Distance(Agents[aux].transform.position, Agents[aux].destination) < 0.4f)
                {
                    PartyAnimators[aux].SetBool("Walking", false);
                    //Un int para que elija un baile
                    int Dance = Random.Range(1, 8);
                    //Inicia animación de baile frente al centrol
                    PartyAnimators[aux].SetBool("Dance" + Dance.ToString(), true);
                    // The dance bool stays on for one second; the interval below then waits out
                    // the rest of the animation.
                    yield return new WaitForSeconds(1f);
                    //Dejar de bailar
                    PartyAnimators[aux].SetBool("Dance" + Dance.ToString(), false);
                    //Tiempo que se espera según la duración de la animación para seguir adelante
                    float interval = 0; 
                    // Wait in seconds for each dance. For example, Dance5 adds 30 s to the 5 s
                    // pause and the 1 s hold, so that turn lasts over 36 s plus walking time.
                    switch ("Dance" + Dance.ToString())
                    {
                        case "Dance1":
                        case "Dance2":
                            interval = 20f;
                            break;
                        case "Dance3":
                            interval = 23f;
                            break;
                        case "Dance4":
                        case "Dance7":
                            interval = 20f;
                            break;
                        case "Dance5":
                            interval = 30f;
                            break;
                        case "Dance6":
                            interval = 17f;
                            break;

                    }
                    //Esperamos una duración de la animación completa de baile para seguir mas
                    yield return new WaitForSeconds(interval);
                    //Se va a su posición
                    Agents[aux].SetDestination(positions[aux].position);
                    PartyAnimators[aux].SetBool("Walking", true);

                    while (Vector3.Distance(Agents[aux].transform.position, Agents[aux].destination) > 0.3f) { yield return new WaitForEndOfFrame(); }
                    PartyAnimators[aux].SetBool("Walking", false);
                    PartyAnimators[aux].transform.LookAt(partyPositionCenter.position + Vector3.up);
                    //Cambiar el posiciones para que pasen todos bailando por la pista
                    aux++;
                    //Si ya pasaron todos, volver a empezar
                    if (aux == 10)
                    {
                        aux = 6;
                    }
                }
            }
        }
    }

}
