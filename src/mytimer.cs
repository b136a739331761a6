/*
 * Shows elapsed whole seconds in a Text, counting up through a coroutine that StartTimer launches
 * and StopTimer ends. ResetTimer zeroes the count without stopping it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class mytimer : MonoBehaviour
{

    public Text _textMesh;
    public bool _isRunning;

    private float _elapsedSeconds;
    private Coroutine _timer;

    // Use this for initialization
    void Start()
    {
        _textMesh.text = "0";
        _elapsedSeconds = 0;
    }

    private IEnumerator CallTimer()
    {
        // The flag is checked before each one-second wait, not after it, so clearing the flag
        // alone still adds one more second. StopTimer avoids this by also stopping the coroutine.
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
        // One counting coroutine at a time, so a second start does not double the speed.
        if (_timer != null) StopCoroutine(_timer);
        _timer = StartCoroutine(CallTimer());
    }

    public void ResetTimer()
    {
        _elapsedSeconds = 0;
        _textMesh.text = _elapsedSeconds.ToString();
    }

    public void StopTimer()
    {
        _isRunning = false;
        if (_timer != null) StopCoroutine(_timer);
    }
}
