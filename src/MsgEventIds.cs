/*
 * Holds string ids for message events, extending the keys in GameKeys.
 */
using UnityEngine;

public class MsgEventIds : GameKeys
{
    public const string LaunchScene = "ls";

    public const string GameLivesFeature = "game_lives";
}
