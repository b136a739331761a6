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
            
            // The audio clips are never played here; only the source is fetched.
            audioSource = GetComponent<AudioSource>();
            countDownText.rectTransform.localScale = Vector3.one;
            // Three half-second scale loops, 1.5 seconds, run before the numbers appear.
            countDownText.rectTransform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f).SetLoops(3, LoopType.Restart).OnComplete(() =>
            {
                StartCoroutine(TimerOn(onCountDownComplete));
            });
        }
        IEnumerator TimerOn(Action onCountDownComplete)
        {
            counter = 3;
            countDownText.gameObject.SetActive(true);
            // Loop stops at counter 1, so only 3 and 2 are shown, about one second each, before
            // the callback.
            while (counter > 1)
            {
                countDownText.text = counter.ToString();
                yield return new WaitForSeconds(1);
                counter -= 1;
            }
            // The text is hidden before the callback so game start does not see the countdown
            // still visible.
            countDownText.gameObject.SetActive(false);
            onCountDownComplete();
        }
    }
}
