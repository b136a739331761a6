/*
 * Maps a message event id to a game service and keeps the most recently awakened instance as the
 * static access point.
 */
using UnityEngine;

public class AllGamesServiceCtrl : MonoBehaviour
{
    public static AllGamesServiceCtrl instance;

    void Awake()
    {
        if(instance == null) {
            instance = this;
        } else {
            instance = null;
            instance = this;
        }
    }

    public IGame GetGameService(string msgEventId)
    {
        switch (msgEventId)
        {
            case MsgEventIds.GameLivesFeature:
                return new AllGames.LivesFeature.LivesFeatureService();         
        }
        // Any id other than the lives id gives null, so callers here use ?. to skip the call.
        return null;
    }
}
