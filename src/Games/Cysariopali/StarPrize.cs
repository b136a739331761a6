/*
 * Animates one prize star label. At Start it shows the points earned; then each frame it shrinks
 * the label and eases it toward a random nearby local position. Meanwhile a coroutine moves it and
 * later reveals its first child. The static point is shared by all instances and must be set
 * before the object is activated.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace Games.Cysariopali
{
    public class StarPrize : MonoBehaviour
    {
        private Vector3 destination;
        private Vector3 startingPos;

        public static int point;
        private float startTime;

        public TextMeshProUGUI child3DText;

        void Start()
        {
            startingPos = transform.localPosition;
            startTime = Time.timeSinceLevelLoad;
            destination = new Vector3(Random.Range(-0.08f, 0.08f), Random.Range(0.4f, 0.6f), 0);
            // For example, point 2, worth 5 and continueCount 1 give "+10 points"; the plural
            // depends on point alone.
            child3DText.text = "+"+((point * FlappyBird.GameManager.worth) * FlappyBird.GameManager.instance.continueCount)+" "+ (point > 1 ? "points" : "point");
            StartCoroutine(Run());
        }

        private void Update()
        {
            // Scale drops by half a unit per second since Start: 0.5 after one second, 0 after
            // two.
            transform.localScale = Vector3.one * (1 - (Time.timeSinceLevelLoad - startTime) * 0.5f);
            Debug.Log("Value is : "  + transform.localScale);
            if (this.gameObject.activeInHierarchy)
            {
                // SmoothStep clamps its weight, so the move ends after 1/0.7 seconds, about 1.43
                // s.
                transform.localPosition = new Vector3(
                Mathf.Lerp(startingPos.x, destination.x, Mathf.SmoothStep(0, 1, ((Time.timeSinceLevelLoad - startTime) * 0.7f))),
                Mathf.Lerp(startingPos.y, destination.y, Mathf.SmoothStep(0, 1, ((Time.timeSinceLevelLoad - startTime) * 0.7f))),
                startingPos.z
                );
            }
        }

        IEnumerator Run()
        {
            yield return new WaitForSeconds(0.5f);
            transform.position = new Vector3(-5, -5, 0);
            yield return new WaitForSeconds(0.5f);
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
