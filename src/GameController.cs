using UnityEngine;

/// <summary>
/// Holds the game's controllers and the sun for the scripts that reach them through Instance.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController Instance;

    public UIController uIC;
    public Light SunLight;
    public CitizenControl citizControl;
    public BuildingControl buildingControl;
    public Requirements Requirements;
    public EnemyControl enemyControl;

    void Awake()
    {
        Instance = this;
    }
}
