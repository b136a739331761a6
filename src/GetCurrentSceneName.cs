/*
 * Returns the active scene and also stores it in m_scene for later reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GetCurrentSceneName
{
    public static Scene m_scene;
    public static Scene Getscene()
    {
        return m_scene = SceneManager.GetActiveScene();
    }
}
