using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class SpalshHandler : MonoBehaviour
{
	public Image loadingbar;
	public float faketimer = 0f;
	public float targettime = 4f;
	bool IsActive=false;

	void Start ()
	{
		StartCoroutine("Loading");
	}

	IEnumerator Loading()
	{
		yield return new WaitForSeconds(0f);
		Application.LoadLevelAsync("MenuScene");

	}


	void Update()
	{
		faketimer += Time.deltaTime;
		// Rises 0.01 per frame, not per second: full after 100 frames, about 1.7 s at 60 fps.
		loadingbar.fillAmount += 0.01f ;
	}
}
