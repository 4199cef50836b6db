/*
 * Pointer entering this object calls TutorialEnd with 2 on uIC.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ExampleClass : MonoBehaviour, IPointerEnterHandler {
	public void OnPointerEnter (PointerEventData eventData) {
		GameController.Instance.uIC.TutorialEnd (2);
	}
}
