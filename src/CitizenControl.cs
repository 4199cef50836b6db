using UnityEngine;

public class CitizenControl : MonoBehaviour
{
    // The citizen the player has selected.
    public CitizenStats SelectedCitizen;
}
