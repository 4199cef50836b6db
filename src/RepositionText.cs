using UnityEngine;

public class RepositionText : MonoBehaviour {
	public Transform target;

	private RectTransform t;
	public Camera cam;

	// Use this for initialization
	void Start () {
		t = GetComponent<RectTransform> ();
		cam = Camera.main;
	}

	// Update is called once per frame
	void Update () {
		// Screen-space placement each frame keeps the label over a moving target; target and cam
		// must be set.
		t.position = cam.WorldToScreenPoint (target.position);
	}
}
