using UnityEngine;

public class UIController : MonoBehaviour
{
    public bool TutorialActive;
    public GameObject ResourcesSection;
    public GameObject MainButtonSection;
    public GameObject MiniMapIconsBackground;
    // Parent of the tutorial steps, its children in play order.
    public GameObject Tutorials;

    /// <summary>
    /// Ends tutorial step num, only while it is the step showing.
    /// </summary>
    public void TutorialEnd(int num)
    {
        TutorialInput step = Tutorials.transform.GetChild(num - 1).GetComponent<TutorialInput>();
        if (step.gameObject.activeInHierarchy)
        {
            step.EndTutorial();
        }
    }
}
