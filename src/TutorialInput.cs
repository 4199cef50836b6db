/*
 * Runs one tutorial step per enabled object, picked by camTutorialNum: steps 1 to 3 poll raw
 * touches for a one-finger swipe, a two-finger drag and a pinch, steps 4 to 6 toggle tutorialList
 * objects while polling game state, and step 7 only shows two objects. Finished steps go through
 * DisableTutorial, which enables the next sibling under the same parent, so hierarchy order sets
 * the sequence; after the last sibling it restores the main buttons and hides the parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class TutorialInput : MonoBehaviour {
	//a Camera tutorial is divived into several instruction then the player must follow that instruction once completed the tutorial will
	//be destroyed and the next tutorial with a gameobject counterpart run through the instructions: (Example: input1 then input2)
	public int camTutorialNum; 
	private bool initialTouchPositions = false,
	tutorialActivated = false;
	public List<GameObject> tutorialList;

	private float initialDistance;
	Vector3 FirstPoint;
	Vector3 SecondPoint;
	/// <summary>
	/// Drag angles in degrees kept within 0 to 360 for step 2; the Temp copies keep their values
	/// from when a finger last went down, so a new drag continues from the previous one.
	/// </summary>
	float xAngle = 0.0f;
	float yAngle = 0.0f;
	float xAngleTemp = 0.0f;
	float yAngleTemp = 0.0f;
	/// <summary>
	/// Set once no finger is on the screen, so step 3 ignores touches still held when it began.
	/// </summary>
	bool touchforZoom = false;


	/// <summary>
	/// Cached waits reused by every polling loop instead of allocating one per iteration.
	/// </summary>
	private YieldInstruction WaitForOneSecond = new WaitForSeconds (1f);
	private YieldInstruction WaitForHalfSecond = new WaitForSeconds (0.5f);
	private YieldInstruction WaitForaThirdofSecond = new WaitForSeconds (0.3f);
	private Vector2 initialPos1 = new Vector2 ();
	private Vector2 initialPos3 = new Vector2 ();
	private Vector2 initialPos3_2 = new Vector2 ();

	void OnEnable () {
		GameController.Instance.uIC.TutorialActive = true;
		// Step 1 hides these sections; step 4 brings the resources and main button sections back.
		if (camTutorialNum == 1) {
			GameController.Instance.uIC.ResourcesSection.SetActive (false);
			GameController.Instance.uIC.MainButtonSection.SetActive (false);
			GameController.Instance.uIC.MiniMapIconsBackground.SetActive (false);
		}
 
		switch (camTutorialNum) {
		case 1: 
			StartCoroutine (InputTutorial1 ());
			break;
		case 2:
			StartCoroutine (InputTutorial2 ());
			break;
		case 3:
			StartCoroutine (InputTutorial3 ());
			break;
		case 4:
			InputTutorial4 ();
			break;
		case 5:
			InputTutorial5 ();
			break;
		case 6:
			InputTutorial6 ();
			break;
		case 7:
			InputTutorial7 ();
			break;

		}
	}
		
	IEnumerator InputTutorial1 () {
		yield return null;
		while (true) {
			if (Input.touchCount == 1) {
				if (Input.touches [0].phase == TouchPhase.Began) { //initial touch started
					initialTouchPositions = true;
					initialPos1 = Input.GetTouch (0).position;
				} else if (Input.touches [0].phase == TouchPhase.Moved) {//touch moved
					// Only horizontal travel counts: on a 1080 pixel wide screen the finger must
					// move more than 270 pixels from where it began.
					if (Mathf.Abs(initialPos1.x - Input.GetTouch (0).position.x) > Screen.width/4) {
						StartCoroutine (DisableTutorial ());
						break;
					}
				}
			}
			yield return null;
		}
	} 

	IEnumerator InputTutorial2 () {
		while (true) {
			//rotation check
			if (Input.touchCount == 2) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					FirstPoint = Input.GetTouch (0).position;
					xAngleTemp = xAngle;
					yAngleTemp = yAngle;
				}
				if (Input.GetTouch (0).phase == TouchPhase.Moved) {
					SecondPoint = Input.GetTouch (0).position;
					// A drag over the full screen height turns 90 degrees; dragging up 640 pixels
					// on a 1920 pixel screen from 0 gives minus 30, wrapped to 330.
					yAngle = yAngleTemp - (SecondPoint.y - FirstPoint.y) * 90 / Screen.height;
					if (yAngle < 0) {
						yAngle += 360;
					}
					if (yAngle > 360) {
						yAngle -= 360;
					}
					// While yAngle lies between 90 and 270 the horizontal drag is applied with the
					// opposite sign.
					if (yAngle > 90 && yAngle < 270) {
						xAngle = xAngleTemp - (SecondPoint.x - FirstPoint.x) * 180 / Screen.width;
					} else {
						xAngle = xAngleTemp + (SecondPoint.x - FirstPoint.x) * 180 / Screen.width;
					}
					if (xAngle < 0) {
						xAngle += 360;
					}
					if (xAngle > 360) {
						xAngle -= 360;
					}
				}

				// Done once either angle is more than 30 degrees from zero either way, which needs
				// a drag over a third of the screen height or a sixth of its width; exactly 330
				// does not count.
				if ((xAngle > 30 && xAngle < 330) || (yAngle > 30 && yAngle < 330)) {
					// With DisableTutorial's own one second wait, the next step appears about
					// three seconds after the gesture.
					yield return new WaitForSeconds (2.0f);
					StartCoroutine (DisableTutorial ());
					break;
				}
			}
			yield return null;
		}
	}

	IEnumerator InputTutorial3 () {
		while (true) {
			if (touchforZoom && Input.touchCount == 2) {
				// The start distance is taken when the second finger lands; later frames compare
				// the current distance with it.
				if (Input.touches [1].phase == TouchPhase.Began) {
					initialPos3 = Input.GetTouch (0).position;
					initialPos3_2 = Input.GetTouch (1).position;
					initialDistance = Vector2.Distance (initialPos3, initialPos3_2);
				} else {
					// Starting 600 pixels apart, the step ends when the fingers come within 200
					// pixels or spread beyond 720.
					if (Vector2.Distance (Input.GetTouch (0).position, Input.GetTouch (1).position) < initialDistance / 3) { //zoom in
						StartCoroutine (DisableTutorial ());
						break;
					}
					if (Vector2.Distance (Input.GetTouch (0).position, Input.GetTouch (1).position) > initialDistance * 1.2f) { //zoom out
						StartCoroutine (DisableTutorial ());
						break;
					}
				}
			}
			if (Input.touchCount == 0) {
				touchforZoom = true;
			}
			yield return null;
		}
	}

	private void InputTutorial4 () {
		GameController.Instance.uIC.ResourcesSection.SetActive (true);
		// Step 4 hides main buttons 0, 2 and 6, then shows the section with the rest.
		GameController.Instance.uIC.MainButtonSection.transform.GetChild(0).gameObject.SetActive (false);
		GameController.Instance.uIC.MainButtonSection.transform.GetChild(2).gameObject.SetActive (false);
		GameController.Instance.uIC.MainButtonSection.transform.GetChild(6).gameObject.SetActive (false);
		GameController.Instance.uIC.MainButtonSection.SetActive (true);
		StartCoroutine (BuildingPlacement ());

	}

	private void InputTutorial5 () {
		GameController.Instance.uIC.MainButtonSection.transform.GetChild(0).gameObject.SetActive (false);
		GameController.Instance.uIC.MainButtonSection.transform.GetChild(1).gameObject.SetActive (false);
		GameController.Instance.uIC.MainButtonSection.transform.GetChild(2).gameObject.SetActive (false);
		GameController.Instance.uIC.MainButtonSection.transform.GetChild(6).gameObject.SetActive (false);
		StartCoroutine (FirstCitizenCommand ());
	}

	private IEnumerator FirstCitizenCommand() {
		yield return null;
		// Waits, checking every 0.3 seconds, until tutorialList[3] becomes active, then swaps the
		// shown objects.
		while (!tutorialList [3].activeSelf) {
			yield return WaitForaThirdofSecond;
		}
		tutorialList [0].SetActive(false);
		tutorialList [1].SetActive(true);
		tutorialList [2].SetActive(true);
		// The citizen stages read SelectedCitizen: first its NavMeshAgent must have a path, then
		// it must come within 0.5 units of its destination.
		while (!GameController.Instance.citizControl.SelectedCitizen.GetComponent<UnityEngine.AI.NavMeshAgent> ().hasPath) {
			yield return WaitForHalfSecond;
		}
		tutorialList [1].SetActive(false);
		tutorialList [2].SetActive(false);
		while (GameController.Instance.citizControl.SelectedCitizen.GetComponent<UnityEngine.AI.NavMeshAgent>().remainingDistance > 0.5f) {
			yield return WaitForHalfSecond;
		}
		StartCoroutine (AssignCitizenToBuilding ());

	}

	private IEnumerator AssignCitizenToBuilding() {
		yield return null;
		tutorialList[4].SetActive (true);
		// Object 4 stays up until the selected citizen reports Working; the step then ends after
		// one second plus DisableTutorial's end-of-frame wait.
		while (!GameController.Instance.citizControl.SelectedCitizen.Working) {
			yield return WaitForHalfSecond;
		}
		tutorialList [4].SetActive(false);
		yield return WaitForOneSecond;
		StartCoroutine (DisableTutorial());

	}

	IEnumerator BuildingPlacement() {
		yield return new WaitForEndOfFrame ();
		// Three conditions in order: a first entry in BStatsList, the reward of objectives[0]
		// being claimed, then a second entry.
		while (GameController.Instance.buildingControl.BStatsList.Count < 1) {
			yield return WaitForHalfSecond;
		}
		tutorialList [0].SetActive(false);
		tutorialList [1].SetActive(true);
		while (!GameController.Instance.Requirements.objectives[0].ClaimedReward) {
			yield return WaitForHalfSecond;
		}
		yield return WaitForHalfSecond;
		tutorialList [1].SetActive(false);
		tutorialList [2].SetActive(true);
		while (GameController.Instance.buildingControl.BStatsList.Count < 2) {
			yield return WaitForHalfSecond;
		}

		StartCoroutine (DisableTutorial());

	}

	private void InputTutorial6 () {
		tutorialList [0].SetActive (true);
		tutorialList [2].SetActive (true);
		tutorialList [3].SetActive (true);
		StartCoroutine (CombatTutorial ());
	}
	IEnumerator CombatTutorial () {
		yield return null;
		// Progress is signalled by tutorialList entries 1 and then 9 becoming active, checked
		// every 0.3 seconds.
		while (!tutorialList [1].activeSelf) {
			yield return WaitForaThirdofSecond;
		}
		tutorialList [2].SetActive (false);
		tutorialList [3].SetActive (false);
		tutorialList [8].SetActive (true);
		while (!tutorialList [9].activeSelf) {
			yield return WaitForaThirdofSecond;
		}
		yield return WaitForHalfSecond;
		tutorialList [8].SetActive (false);
		tutorialList [4].SetActive (true);
		tutorialList [5].SetActive (true);
		// Objects 4 and 5 stay up until the selected citizen's combatAttitude is set.
		while (!GameController.Instance.citizControl.SelectedCitizen.combatAttitude) {
			yield return WaitForaThirdofSecond;
		}
		tutorialList [4].SetActive (false);
		tutorialList [5].SetActive (false);
		yield return WaitForaThirdofSecond;

		// After the wave loads, the step waits until kingdomUnderAttack clears, then five more
		// seconds.
		GameController.Instance.enemyControl.LoadEnemyWave (); //start wave
		while (GameController.Instance.enemyControl.kingdomUnderAttack) {
			yield return WaitForOneSecond;
		}
		yield return new WaitForSeconds (5f);
		StartCoroutine (DisableTutorial ());
	}

	/// <summary>
	/// Step 7 never finishes by itself; it ends only when EndTutorial is called.
	/// </summary>
	private void InputTutorial7 () {
		tutorialList [0].SetActive (true);
		tutorialList [1].SetActive (true);
	}
	//this determines the next tutorial that will play and will end the current tutorial
	//Uses the GameObject list

	IEnumerator DisableTutorial () {
		// Step 5 advances at the end of the frame; every other step waits one second first.
		if (camTutorialNum == 5) {
			yield return new WaitForEndOfFrame ();
		} else {
			yield return WaitForOneSecond;
		}
		// With four siblings and this one at index 2, 3 is greater than 2 so index 3 is enabled;
		// at index 3 the branch below runs instead.
		if (this.transform.parent.childCount - 1 > this.transform.GetSiblingIndex ()) {
			this.transform.parent.GetChild (this.transform.GetSiblingIndex () + 1).gameObject.SetActive (true);
		} else {
			GameController.Instance.uIC.MainButtonSection.transform.GetChild(0).gameObject.SetActive (true);
			GameController.Instance.uIC.MainButtonSection.transform.GetChild(1).gameObject.SetActive (true);
			GameController.Instance.uIC.MainButtonSection.transform.GetChild(2).gameObject.SetActive (true);
			GameController.Instance.uIC.MainButtonSection.transform.GetChild(6).gameObject.SetActive (true);
			this.transform.parent.gameObject.SetActive (false); //all tutorials played so remove all tutorial background

		}
		// Deactivating this object also stops the coroutines running on it, this one included.
		this.gameObject.SetActive (false);

	}
		
	/// <summary>
	/// Lets other code end the current step and advance the same way a completed gesture does.
	/// </summary>
	public void EndTutorial () {
		StartCoroutine (DisableTutorial ());
	}

}
