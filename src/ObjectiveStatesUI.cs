/*
 * Shows reward-available when the SingleObjective's Status is set but its reward is unclaimed,
 * finished once it is claimed, and neither otherwise, rechecked each time the object is enabled.
 */
using UnityEngine;
using System.Collections;

public class ObjectiveStatesUI : MonoBehaviour {

	public SingleObjective s_o;
	public GameObject rewardavailable;
	public GameObject finishedObjective;

	/// <summary>
	/// OnEnable runs before this, so checks before the delay ends use the s_o assigned in the
	/// inspector.
	/// </summary>
	IEnumerator Start () {
		yield return new WaitForSeconds (6.0f);
		s_o = GetComponent<SingleObjective> ();
	}

	public void CheckObjective () {
		if (s_o.Status) {
			if (s_o.ClaimedReward) {
				rewardavailable.SetActive (false);
				finishedObjective.SetActive (true);
			} else {
				rewardavailable.SetActive (true);
				finishedObjective.SetActive (false);
			}
		} else {
			rewardavailable.SetActive (false);
			finishedObjective.SetActive (false);
		}
	}
	
	void OnEnable () {
		CheckObjective ();
	}


}
