/*
 * Holds login, tournament and game-state values as static fields shared across the whole process,
 * so any code can read or set them without a reference.
 */
using UnityEngine;


public static class KeyParameter
{
    //Login Details
    public static string X_API_Key;
    public static int UserID;
    public static string Player_Name;
    public static string AvtarUrl;
    public static string App_version;
    public static string gameId;
    public static string game_key;
    public static string Tournament_id;
    public static string authkey;
    public static string can_purchase_life;
    public static string AndBaseUrl;

    // Tournament Data
    public static string CurrentScore;
    public static string BestScore;
    public static float ScoreUpdateFrequency;  // Update Score After certain interval;

    
    public static bool is_game_over;
    public static string tournament_end_date;
    public static string tournament_grace_time;
    public static int games_played;
    /// <summary>
    /// Starts at 5 until something assigns it; the other fields start at their type defaults.
    /// </summary>
    public static int allowed_games_count = 5; // How Many Life Player Has ;
}
