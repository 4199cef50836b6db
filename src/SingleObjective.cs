using UnityEngine;

public class SingleObjective : MonoBehaviour
{
    // The objective is met.
    public bool Status;
    // Its reward was taken.
    public bool ClaimedReward;
}
