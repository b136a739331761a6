using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class mytimer : MonoBehaviour
{

    public Text _textMesh;
    public bool _isRunning;

    private float _elapsedSeconds;

    // Use this for initialization
    void Start()
    {
        _textMesh.text = "0";
        _elapsedSeconds = 0;
    }

    private IEnumerator CallTimer()
    {
        // The flag is checked only before each wait, so a second already under way is still
        // counted after StopTimer.
        while (_isRunning)
        {
            yield return new WaitForSeconds(1);
            _elapsedSeconds = _elapsedSeconds  + 1;
            _textMesh.text = _elapsedSeconds.ToString();
        }
    }

    public void StartTimer()
    {
        _isRunning = true;
        StartCoroutine(CallTimer());
    }

    /// <summary>
    /// Resets the count without stopping it; a running timer keeps adding from zero.
    /// </summary>
    public void ResetTimer()
    {
        _elapsedSeconds = 0;
        _textMesh.text = _elapsedSeconds.ToString();
    }

    public void StopTimer()
    {
        _isRunning = false;
    }
}
