/*
 * Keeps the game's objectives as a list of SingleObjective components.
 */
using UnityEngine;
using System.Collections.Generic;

public class Requirements : MonoBehaviour
{
    public List<SingleObjective> objectives = new List<SingleObjective>();
}
