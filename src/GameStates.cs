/*
 * Keeps the game's current phase as one enum value; GameStates maps StartGame, GameOver and
 * Tutorial onto it and exposes its last awakened instance statically.
 */
using UnityEngine.UI;
using UnityEngine;

public abstract class GameStateManagerBase : MonoBehaviour
{
    public enum e_GameState
    {
        None,
        Tutorial,
        Playing,
        GameOver
    }

    /// <summary>
    /// Stays None until a transition runs; SetGameState accepts any value in any order, with no
    /// check.
    /// </summary>
    public e_GameState m_GameState = e_GameState.None;

    public void SetGameState(e_GameState NewState)
    {
        m_GameState = NewState;
    }

    public e_GameState GetCurrentState()
    {
        return m_GameState;
    }
    public bool IsGameOver()
    {
        if (m_GameState == e_GameState.GameOver)
        {
            return true;
        }
        return false;
    }
    public abstract void Tutorial();
    public abstract void StartGame();
    public abstract void GameOver();
}

public class GameStates : GameStateManagerBase
{

    private static GameStates instance = null;
    public static GameStates Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        // Each Awake overwrites the reference, so the last one to awake wins.
        instance = this;
    }

    public override void StartGame()
    {
        SetGameState(e_GameState.Playing);
    }
    public override void GameOver()
    {
        SetGameState(e_GameState.GameOver);
    }
    public override void Tutorial()
    {
        SetGameState(e_GameState.Tutorial);
    }
}
