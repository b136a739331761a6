using Photon.Pun;
using Photon.Realtime;
using UnityEngine;

/// <summary>
/// Puts the player into the online match room that a room button names.
/// </summary>
public class NetworkManagerBox : MonoBehaviour
{
    public void OnJoinRoomButton(string roomName)
    {
        PhotonNetwork.LocalPlayer.NickName = PersistentData.gameInfo.extra.data.username;
        PhotonNetwork.JoinOrCreateRoom(roomName, new RoomOptions(), TypedLobby.Default);
    }
}
