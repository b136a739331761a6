/*
 * Runs a 3-2-1-GO countdown on start, showing each step in a text and playing its clip if set,
 * then allows player input and hides itself; DropEvent jumps straight to that end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountDownCtrl : MonoBehaviour
{
    /// <summary>
    /// In the shown code it becomes true only when the countdown finishes or DropEvent runs.
    /// </summary>
    public bool isPlayerCanOprate=false;
    public Text countDownText;
    public static CountDownCtrl ins;

    public AudioClip ThreeAudio;
    public AudioClip TwoAudio;
    public AudioClip OneAudio;
    public AudioClip GoAudio;

    int counter = 3;
    public AudioSource CountDownAudioSource;

    void Start()
    {
        StartCoroutine(TimerOn());
    }

    IEnumerator TimerOn()
    {
        // Timeline on scaled time: 0.5 s before 3, then 1 s each to 2, 1 and GO, then 0.5 s more,
        // so input opens 4 s after Start.
        yield return new WaitForSeconds(0.5f);
        countDownText.text = counter.ToString();
        if (ThreeAudio != null)
        {
            CountDownAudioSource.clip = ThreeAudio;
            CountDownAudioSource.Play();
            Debug.Log("Playing Sfx==>");
        }

        yield return new WaitForSeconds(1f);
        counter--;
        countDownText.text = counter.ToString();
        if (TwoAudio != null)
        {
            CountDownAudioSource.clip = TwoAudio;
            CountDownAudioSource.Play();
            Debug.Log("Playing Sfx==>");
        }

        yield return new WaitForSeconds(1f);
        counter--;
        countDownText.text = counter.ToString();
        if (OneAudio != null)
        {
            CountDownAudioSource.clip = OneAudio;
            CountDownAudioSource.Play();
            Debug.Log("Playing Sfx==>");
        }


        yield return new WaitForSeconds(1f);
        counter--;
        // counter reaches 0 here, but the text shows GO instead of the number.
        countDownText.text = "GO";
        if (GoAudio != null)
        {
            CountDownAudioSource.clip = GoAudio;
            CountDownAudioSource.Play();
            Debug.Log("Playing Sfx==>");
        }


        yield return new WaitForSeconds(0.5f);
        isPlayerCanOprate = true;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// A turn taken by the player ends the countdown as its last step does.
    /// </summary>
    public void DropEvent()
    {
        isPlayerCanOprate = true;
        // Deactivating the object also stops TimerOn, so no later countdown step runs.
        this.gameObject.SetActive(false);
    }
}
