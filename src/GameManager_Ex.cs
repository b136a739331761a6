/*
 * Publishes the selected gun and the shooting permission through a static instance.
 */
using UnityEngine;

public class GameManager_Ex : MonoBehaviour
{
	public static GameManager_Ex instance;

	public UT.GUN SelectedGun;

	public bool CanShoot;

	private void Awake()
	{
		GameManager_Ex.instance = this;
	}
}
