// Stand-ins for the third-party plug-ins that src names besides the engine, DOTween, TextMesh Pro
// and LeanTween. Each block below says what it stands in for; each holds only what src uses, or a
// placeholder type where src only imports the namespace.
using System;
using UnityEngine;

// Anti-Cheat Toolkit (CodeStage): ObscuredInt keeps an int "obscured" in memory. Here it holds the
// plain value; arithmetic and comparisons go through the implicit conversions to and from int.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt : IEquatable<ObscuredInt>, IComparable<ObscuredInt>
    {
        [SerializeField] int value;
        ObscuredInt(int value) { this.value = value; }
        public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
        public static implicit operator int(ObscuredInt o) => o.value;
        public bool Equals(ObscuredInt other) => value == other.value;
        public int CompareTo(ObscuredInt other) => value.CompareTo(other.value);
        public override bool Equals(object obj) => obj is ObscuredInt o ? Equals(o) : obj is int i && i == value;
        public override int GetHashCode() => value.GetHashCode();
        public override string ToString() => value.ToString();
    }
}

// Curved World (VacuumShaders): the controller whose bend size the shaders read.
namespace VacuumShaders.CurvedWorld
{
    public class CurvedWorldController : MonoBehaviour
    {
        public float _H_CurvedWorld_Bend_Size;
    }
}

// Curved World (Amazing Assets), Photon Voice, I2 Localization, Cinemachine, TALMEMEX UI and the
// Hypercasual kit: src only imports these namespaces and uses none of their members, so each holds
// one placeholder type that only makes the namespace exist (TALMEMEX_UI.UiAnimation's makes
// TALMEMEX_UI exist too).
namespace AmazingAssets.CurvedWorld { public static class CurvedWorldNamespaceHolder { } }
namespace Photon.Voice.PUN { public static class VoicePunNamespaceHolder { } }
namespace Photon.Voice.Unity { public static class VoiceUnityNamespaceHolder { } }
namespace I2.Loc { public static class I2LocNamespaceHolder { } }
namespace Cinemachine { public static class CinemachineNamespaceHolder { } }
namespace TALMEMEX_UI.UiAnimation { public static class UiAnimationNamespaceHolder { } }
namespace Hypercasual.Gameplay.Utils { public static class HypercasualUtilsNamespaceHolder { } }

// JackSParrot Utils: PSManager, a pool of particle effects fetched by name. Here GetPS hands back
// a handle that records where it was asked to play; nothing is shown.
namespace JackSParrot.Utils
{
    public static class PSManager
    {
        static PSManager() { Engine.Resetting += () => Played.Clear(); }
        /// <summary>Every effect played, in order: its name and position.</summary>
        public static readonly System.Collections.Generic.List<(string name, Vector3 position)> Played = new System.Collections.Generic.List<(string, Vector3)>();
        public static PooledParticleSystem GetPS(string name, Transform parent) => new PooledParticleSystem(name, parent);
    }

    public class PooledParticleSystem
    {
        public string Name { get; }
        public Transform Parent { get; }
        internal PooledParticleSystem(string name, Transform parent) { Name = name; Parent = parent; }
        public void PlayAsync(Vector3 position, Transform parent, bool autoRelease, bool loop) => PSManager.Played.Add((Name, position));
    }
}

// ZendaVo SDK (its own code under the UnityEngine namespace): the swipe direction enum.
namespace UnityEngine.ZendaVoSDK
{
    public class TouchConfig
    {
        public enum Direction { LEFT, RIGHT }
    }
}

// Utilities.Logging: a logging helper; Logg.I writes an info line through Debug.Log.
namespace Utilities.Logging
{
    public static class Logg
    {
        public static void I(string message) => Debug.Log(message);
    }
}

// Photon PUN / Realtime, the match server: here one in-process server keeps the rooms by name and
// this process is one client (LocalPlayer). Joining makes the room if nobody has; leaving drops the
// player, and the room once empty. Players' custom properties are what the clients publish.
namespace ExitGames.Client.Photon { public class Hashtable : System.Collections.Hashtable { } }

namespace Photon.Realtime
{
    public class Player
    {
        public Player(string nickName, int actorNumber) { NickName = nickName; ActorNumber = actorNumber; }
        public string NickName { get; set; }
        public int ActorNumber { get; internal set; }
        public ExitGames.Client.Photon.Hashtable CustomProperties { get; } = new ExitGames.Client.Photon.Hashtable();
        public bool SetCustomProperties(ExitGames.Client.Photon.Hashtable propertiesToSet)
        {
            foreach (System.Collections.DictionaryEntry e in propertiesToSet) CustomProperties[e.Key] = e.Value;
            return true;
        }
    }

    public class Room
    {
        public Room(string name) { Name = name; }
        public string Name { get; }
        public System.Collections.Generic.Dictionary<int, Player> Players { get; } = new System.Collections.Generic.Dictionary<int, Player>();
        public int PlayerCount => Players.Count;
    }

    public class RoomOptions { }
    public class TypedLobby { public static readonly TypedLobby Default = new TypedLobby(); }
}

namespace Photon.Pun
{
    using System.Linq;
    using Photon.Realtime;

    public static class PhotonNetwork
    {
        static readonly System.Collections.Generic.Dictionary<string, Room> rooms = new System.Collections.Generic.Dictionary<string, Room>();
        static PhotonNetwork() { Engine.Resetting += () => { rooms.Clear(); CurrentRoom = null; LocalPlayer = new Player("", 1); }; }

        public static Player LocalPlayer { get; private set; } = new Player("", 1);
        public static Room CurrentRoom { get; private set; }
        public static bool InRoom => CurrentRoom != null;
        public static Player[] PlayerListOthers => CurrentRoom == null ? new Player[0] : CurrentRoom.Players.Values.Where(p => p != LocalPlayer).ToArray();

        public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
        {
            if (InRoom) return false;
            if (!rooms.TryGetValue(roomName, out Room room)) rooms[roomName] = room = new Room(roomName);
            LocalPlayer.ActorNumber = room.Players.Count == 0 ? 1 : room.Players.Keys.Max() + 1;
            room.Players[LocalPlayer.ActorNumber] = LocalPlayer;
            CurrentRoom = room;
            return true;
        }

        public static bool LeaveRoom()
        {
            if (!InRoom) return false;
            CurrentRoom.Players.Remove(LocalPlayer.ActorNumber);
            if (CurrentRoom.PlayerCount == 0) rooms.Remove(CurrentRoom.Name);
            CurrentRoom = null;
            return true;
        }
    }
}
