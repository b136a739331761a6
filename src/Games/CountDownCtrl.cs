/*
 * Plays a start countdown and then calls the caller's callback. A scale tween first pulses the
 * text, then a coroutine steps the shown number and its clips down to the go clip.
 */
using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Games
{
    [RequireComponent(typeof(AudioSource))]
    public class CountDownCtrl : MonoBehaviour
    {
        [SerializeField]
        private AudioClip threeAudio, twoAudio, oneAudio, goAudio;

        [SerializeField]
        private TextMeshProUGUI countDownText;
        
        private AudioSource audioSource;
        private int counter;

        
        public void StartCountDown(Action onCountDownComplete)
        {
            audioSource = GetComponent<AudioSource>();
            // Scale is reset to 1 so each shrink starts from full size. SetLoops(3, Restart) runs
            // the 0.5-second shrink three times, about 1.5 seconds, before TimerOn starts.
            countDownText.rectTransform.localScale = Vector3.one;
            countDownText.rectTransform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f).SetLoops(3, LoopType.Restart).OnComplete(() =>
            {
                StartCoroutine(TimerOn(onCountDownComplete));
            });
        }
        IEnumerator TimerOn(Action onCountDownComplete)
        {
            counter = 3;
            countDownText.gameObject.SetActive(true);
            // 3, 2 and 1 are shown about one second each, each with its clip, then GO's clip and
            // the callback.
            while (counter > 0)
            {
                countDownText.text = counter.ToString();
                audioSource.PlayOneShot(counter == 3 ? threeAudio : counter == 2 ? twoAudio : oneAudio);
                yield return new WaitForSeconds(1);
                counter -= 1;
            }
            countDownText.gameObject.SetActive(false);
            audioSource.PlayOneShot(goAudio);
            // The callback runs as soon as the go clip starts, without waiting for it to finish.
            onCountDownComplete();
        }
    }
}
