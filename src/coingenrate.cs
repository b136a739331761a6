/*
 * Activates the object referenced by Coin each time this component is enabled.
 */
using UnityEngine;

public class CoinGenrate : MonoBehaviour
{
	private void OnEnable()
	{
		Coin.SetActive(true);
	}

	public GameObject Coin;
}
