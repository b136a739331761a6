using UnityEngine;

public class skyboxrotation : MonoBehaviour {
	Vector3 angle = new Vector3(1, 1, 1);
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		// Grows 1.2 per second of game time, e.g. 12 after 10 s.
		RenderSettings.skybox.SetFloat("_Rotation", Time.time * 1.2f);
	}
}
