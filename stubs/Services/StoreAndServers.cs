// Stand-ins for the outside services the lives store calls: the app store's billing
// (GameBilling: it answers unpaid unless a test's own call sets Paid), the game's data server
// (DataManager) and the ad network (AdsManager). None of them is rebuilt; each records its calls.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Store billing stand-in: no purchase is paid unless a test sets Paid.</summary>
public class GameBilling
{
    public static GameBilling instance = new GameBilling();
    public readonly List<string> Requests = new List<string>();
    public bool Paid;
    static GameBilling() { Engine.Resetting += () => instance = new GameBilling(); }

    public void PurchaseConsumable(string skuId)
    {
        Requests.Add(skuId);
        Debug.Log(Paid ? "Billing: purchased " + skuId : "Billing: " + skuId + " not paid");
    }
}

/// <summary>Game data server stand-in: records each fetch.</summary>
public class DataManager
{
    public static DataManager instance = new DataManager();
    public readonly List<bool> Fetches = new List<bool>();
    static DataManager() { Engine.Resetting += () => instance = new DataManager(); }

    public IEnumerator GetGameDataFromServer(bool showLoader)
    {
        Fetches.Add(showLoader);
        yield return null;
    }
}

/// <summary>Ad network stand-in: a scene object that records the ads it was asked to show.</summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager instance;
    public int InterstitialsShown;
    void Awake() { instance = this; }
    public void ShowInterstitialAd() => InterstitialsShown++;
}
