using UnityEngine;
using System.Collections.Generic;

public class BuildingControl : MonoBehaviour
{
    // One row for each placed building.
    public List<SQL.Tablas.Playerbuildings> BStatsList = new List<SQL.Tablas.Playerbuildings>();
}
