/*
 * Drives the menu and shop around a run, with PlayerPrefs as the shared store. "Sound" and "Music"
 * pick which toggle objects show, "TotalJump" and "TotalMagnet" hold power-up counts, and
 * "TotalCoins" holds the balance. Purchases spend stored coins and add to a count, while UsePower
 * and UseMagnet spend one. Hero choice goes to static fields and hat choice to "Selectedhat".
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;

namespace Games.BharatRun;

public class Mainmenu : MonoBehaviour
{
	public static Mainmenu instant;

	public GameObject settingbox;

	[Header("Settings")]
	public GameObject MusicOn;

	[Header("Settings")]
	public GameObject Musicoff;

	public GameObject SoundOn;

	public GameObject Soundoff;

	[Header("Pause")]
	public GameObject PauseBox;

	public static bool IsPasueButton;

	[Header("Shop")]
	public GameObject Shopscreen;

	public Text[] characterselect;

	public Text[] asseccerieslect;

	public GameObject[] characterselectionbutton;

	public GameObject[] asscceriesselectionbutton;

	public int speedpowerprice;

	public int speedpower;

	public Text speedpowertxt;

	public int magnetpowerprice;

	public int magnetpower;

	public Text magnetpowertxt;

	public int[] price;

	private int buyindex;

	public static int capindex;

	public static bool IsCharacterSelect;

	public GirlAnimation girl;

	public EvdeniaAnimation boy;

	public Button playbutton;

	public Button magnetuse;

	public Button poweruse;

	public GameObject powerobjec;

	public GameObject magnetobject;

	public int totalCoin;

	private int magnetCount;

	private int jumpCount;

	public ButtonItemBuy iteambuy;

	public int coins;

	private void Awake()
	{
		instant = this;
	}

	private void Start()
	{
		girl = FindObjectOfType<GirlAnimation>();
		boy = FindObjectOfType<EvdeniaAnimation>();
		iteambuy = FindObjectOfType<ButtonItemBuy>();
		playbutton.onClick.AddListener(Action_PlayClick);
		// A stored value of 0, including an unset key, shows the on object and hides the off one;
		// any other value shows off.
		if (PlayerPrefs.GetInt("Sound", 0) == 0)
		{
			SoundOn.SetActive(value: true);
			Soundoff.SetActive(value: false);
		}
		else
		{
			SoundOn.SetActive(value: false);
			Soundoff.SetActive(value: true);
		}
		if (PlayerPrefs.GetInt("Music", 0) == 0)
		{
			MusicOn.SetActive(value: true);
			Musicoff.SetActive(value: false);
		}
		else
		{
			MusicOn.SetActive(value: false);
			Musicoff.SetActive(value: true);
		}
		// These are cached counts: UsePower and UseMagnet read them again from PlayerPrefs before
		// spending, while purchases add to these cached values.
		jumpCount = PlayerPrefs.GetInt("TotalJump");
		magnetCount = PlayerPrefs.GetInt("TotalMagnet");
		powerobjec.GetComponentInChildren<Text>().text = jumpCount.ToString();
		magnetobject.GetComponentInChildren<Text>().text = magnetCount.ToString();
		coins = PlayerPrefs.GetInt("TotalCoins", 0);
		// Writes back the value just read, so an unset "TotalCoins" is stored as 0.
		TotaoCoinsSave();
		
	}

	public void Action_PlayClick()
	{
		// Build index 8 loads when either power-up count is above zero, otherwise index 2.
		if (jumpCount > 0 || magnetCount > 0)
		{
			SceneManager.LoadSceneAsync(8);
		}
		else
		{
			SceneManager.LoadSceneAsync(2);
		}
	}

	public void Click_Resume()
	{
		Time.timeScale = 1f;
		settingbox.SetActive(value: false);
		IsPasueButton = false;
	}

	public void UsePower()
	{
		jumpCount = PlayerPrefs.GetInt("TotalJump");
		if (jumpCount > 0)
		{
			jumpCount--;
			powerobjec.GetComponentInChildren<Text>().text = jumpCount.ToString();
			Debug.Log("Reject2");
			PlayerPrefs.SetInt("TotalJump", jumpCount);
		}
		// This is also true when nothing was held, so the item image swaps to bulletimage whenever
		// the stored count ends at zero.
		if (jumpCount == 0)
		{
			iteambuy.itemimage.sprite = iteambuy.bulletimage;
		}
	}

	public void UseMagnet()
	{
		magnetCount = PlayerPrefs.GetInt("TotalMagnet");
		if (magnetCount > 0)
		{
			magnetCount--;
			magnetobject.GetComponentInChildren<Text>().text = magnetCount.ToString();
			PlayerPrefs.SetInt("TotalMagnet", magnetCount);
		}
		if (magnetCount == 0)
		{
			iteambuy.itemmagnetimage.sprite = iteambuy.magnetimage;
		}
	}

	public void Action_Shopopenclose()
	{
		if (!Shopscreen.activeSelf)
		{
			Shopscreen.SetActive(value: true);
		}
		else
		{
			Shopscreen.SetActive(value: false);
		}
	}

	public void Action_Accssories(int index)
	{
		// Only a matching index is saved to "Selectedhat"; an index past the array leaves every
		// entry reset to "Select" and saves nothing.
		for (int i = 0; i < asseccerieslect.Length; i++)
		{
			if (index == i)
			{
				asseccerieslect[index].text = "Selected";
				asscceriesselectionbutton[index].SetActive(false);
				PlayerPrefs.SetInt("Selectedhat", index);
			}
			else
			{
				asseccerieslect[i].text = "Select";
				asscceriesselectionbutton[i].SetActive(true);
			}
		}
	}

	public void SelectHero(int index)
	{
		// The chosen hero lives only in the static capindex and IsCharacterSelect, not in
		// PlayerPrefs.
		for (int i = 0; i < characterselect.Length; i++)
		{
			if (index == i)
			{
				characterselect[index].text = "Selected";
				characterselectionbutton[index].SetActive(false);
				capindex = index;
				IsCharacterSelect = true;
			}
			else
			{
				characterselect[i].text = "Select";
				characterselectionbutton[i].SetActive(true);
			}
		}
	}

	public void Action_ItemSelection(int index)
	{
		totalCoin = PlayerPrefs.GetInt("TotalCoins");
		// The check uses the stored balance, not the coins field. With 100 coins and a price[0] of
		// 30, one jump is added and 70 coins are stored.
		if (price[index] <= totalCoin)
		{
			// Indexes other than 0 and 1, such as 2 from CoinsPurchesDress, only deduct coins; an
			// index beyond price throws.
			switch (index)
			{
			case 0:
				speedpowerprice = price[index];
				speedpowertxt.text = "Speed Power :" + price[index];
				speedpower = ++jumpCount;
				PlayerPrefs.SetInt("TotalJump", speedpower);
				powerobjec.GetComponentInChildren<Text>().text = jumpCount.ToString();
				break;
			case 1:
				magnetpowerprice = price[index];
				magnetpowertxt.text = "Magnet Power :" + price[index];
				magnetpower = ++magnetCount;
				PlayerPrefs.SetInt("TotalMagnet", magnetpower);
				magnetobject.GetComponentInChildren<Text>().text = magnetCount.ToString();
				break;
			}
			totalCoin -= price[index];
			PlayerPrefs.SetInt("TotalCoins", totalCoin);
			buyindex++;
			// Keeps the coins field in step, so a later TotaoCoinsSave writes the reduced balance.
			coins = PlayerPrefs.GetInt("TotalCoins");
		}
		else
		{
			Debug.Log("No Enough Coins");
		}
	}

	/// <summary>
	/// Plays the current scene again from its start, unpaused.
	/// </summary>
	public void Click_Restart()
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public void Click_Playagein()
	{
		Action_PlayClick();
	}

	public void Click_Home()
	{
		SceneManager.LoadScene(3);
	}

	public void Coinspick()
	{
		// Destroys the GameObject this menu is on, not a coin object.
		UnityEngine.Object.Destroy(gameObject);
	}

	public void TotaoCoinsSave()
	{
		PlayerPrefs.SetInt("TotalCoins", coins);
	}

	/// <summary>
	/// A dress costs price[2] coins, bought as the power-ups are.
	/// </summary>
	public void CoinsPurchesDress()
	{
		Action_ItemSelection(2);
	}
}
