/*
 * Fills the player's name and picture at Start from PersistentData.gameInfo, choosing by game
 * type, and downloads the picture as a texture when a URL is given.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ProfileLoading : MonoBehaviour
{
    public Image picImage;
    public TextMeshProUGUI userName;
    public Sprite defaultPlayerPic;

    void Start()
    {
        // Type "1" shows "Trial" and leaves the picture as it is. Type "2" changes nothing unless
        // the platform is "tournament", which shows the sponsor image. Any other type shows the
        // player's name and picture.
        switch (PersistentData.gameInfo.gameType)
        {
            case "1":
                userName.text = "Trial";
                break;
            case "2":
                if (PersistentData.gameInfo.plateformType == "tournament")
                {
                    userName.text = "Tournament";
                    SetAvtar(PersistentData.gameInfo.extra.data.sponsorImage);
                }                    
                break;
            default:
                userName.text = PersistentData.gameInfo.extra.data.username;
                SetAvtar(PersistentData.gameInfo.extra.data.pic);
                break;
        }
    }

    public void SetAvtar(string picUrl)
    {
        // A null or empty URL sets the default picture at once, without a request.
        if (picUrl != null && picUrl != "")
        {
            StartCoroutine(SetAvtarCorotuine(picUrl));
        }
        else
        {
            picImage.sprite = defaultPlayerPic;
        }
    }

    IEnumerator SetAvtarCorotuine(string url)
    {
        var uwr = new UnityWebRequest(url, UnityWebRequest.kHttpVerbGET);
        uwr.downloadHandler = new DownloadHandlerTexture();
        yield return uwr.SendWebRequest();
        Debug.Log("www.error " + uwr.error);
        // A failed download shows the default picture.
        if (uwr.result != UnityWebRequest.Result.Success)
        {
            // Show results as text
            Debug.Log(uwr.error);
            picImage.sprite = defaultPlayerPic;
        }
        else
        {
            Texture2D img = DownloadHandlerTexture.GetContent(uwr);
            Rect rec = new Rect(0, 0, img.width, img.height);
            // The pivot is at the centre with 100 pixels per unit, and the rectangle covers the
            // whole texture.
            Sprite spriteToUse = Sprite.Create(img, rec, new Vector2(0.5f, 0.5f), 100);
            picImage.sprite = spriteToUse;
        }
        // The request is disposed on both paths once the sprite or the default is set.
        uwr.Dispose();
        yield break;
    }

}
