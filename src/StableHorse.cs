/*
 * On start, sets the assigned horse Animator's "Eat_b" flag to true.
 */
using UnityEngine;
using UnityEngine.AI;
public class StableHorse : MonoBehaviour
{
    public GameObject Horse;
    void Start()
    {
        Horse.GetComponent<Animator>().SetBool("Eat_b", true);
    }
}
