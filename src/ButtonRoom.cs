/*
 * On click, asks the NetworkManagerBox on networkManagerBox to join the room named nameRoom.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class ButtonRoom : MonoBehaviour
{
    public string nameRoom;
    public GameObject networkManagerBox;

    public void ClickButton()
    {
        networkManagerBox.GetComponent<NetworkManagerBox>().OnJoinRoomButton(nameRoom);
    }
}
