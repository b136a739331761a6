/*
 * Fills a splash loading bar over targettime seconds while a coroutine waits that long, then
 * starts loading the menu scene asynchronously.
 */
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
		// The coroutine is started by its name as a string, so renaming Loading stops it from
		// running.
		StartCoroutine("Loading");
	}

	IEnumerator Loading()
	{
		yield return new WaitForSeconds(targettime);
		Application.LoadLevelAsync("MenuScene");

	}


	void Update()
	{
		faketimer += Time.deltaTime;
		// Full when the wait for the menu ends.
		loadingbar.fillAmount = faketimer / targettime;
	}
}
