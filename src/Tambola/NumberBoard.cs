/*
 * Opens and closes a number board panel by animating UI with coroutines. Each OnClick closes other
 * popups, sends a rule message and flips isObjectOpen. On open it rolls the parent image's fill to
 * a height set by the grid's child count, fills each child image, and moves and turns the arrow.
 * On close it runs the same animations back toward zero. On every click the spawner object is
 * reset, then snapped to a small scale at a lower position; it stays hidden while the board is
 * open and shown after it closes.
 */
using Games.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tambola
{
    public class NumberBoard : MonoBehaviour
    {
        public Image parentImage;
        public GridLayoutGroup gridLayout;
        public List<GameObject> childObjects;
        public GameObject ArrowPanel;
        /// <summary>
        /// false means closed, so the first click opens the board.
        /// </summary>
        private bool isObjectOpen = false;
        public GameObject spawnerObject;
        /// <summary>
        /// Used only by ScaleGameObject: 1 means none of the scale applied yet, and 0 or below ends
        /// its loop.
        /// </summary>
        private float scaleProgressLeft = 1f;

        private Vector3 initialScale = new Vector3(1f, 1f, 1f);
        /// <summary>
        /// The size spawnerObject is snapped to at the end of every click.
        /// </summary>
        private Vector3 finalScale = new Vector3(0.1f, 0.05f, 1f);

        /// <summary>
        /// Arrow panel positions for the closed and open board; only y changes, from 60 down to 30.
        /// </summary>
        private Vector3 initialButtonPosition = new Vector3(750f, 60f, 0f);
        private Vector3 finalButtonPosition = new Vector3(750f, 30f, 0f);

        /// <summary>
        /// Arrow z rotation is 270° while closed and 90° while open.
        /// </summary>
        private Vector3 initialButtonRotation = new Vector3(0f, 0f, 270f);
        private Vector3 finalButtonRotation = new Vector3(0f, 0f, 90f);

        /// <summary>
        /// spawnerObject is put back at the first position at the start of every click and ends at
        /// the second.
        /// </summary>
        private Vector3 InitialpawnerObjectPosition = new Vector3(450f, 830f, 0f);
        private Vector3 FinalspawnerObjectPosition = new Vector3(450f, 600f, 0f);

        private void Start()
        {
            if (spawnerObject != null) spawnerObject.SetActive(false);
        }

        public void OnClick()
        {
            // Other popups are closed first, each only if its singleton exists.
            if (GamePlayManager.Ins != null) GamePlayManager.Ins.OpenPopupClose();
            if (UIManager.Ins != null) UIManager.Ins.CloseSoundPopup();
            // A fresh GameService still reaches the shared static send controller.
            new GameService().SendMsgCtrl.SendRuleMsgEvent(2);
            if (spawnerObject != null)
            {
                // The reset comes before the toggle, so ScaleGameObject starts from full size at
                // the upper position on every click.
                spawnerObject.transform.localPosition = InitialpawnerObjectPosition;
                spawnerObject.transform.localScale = initialScale;
            }

            isObjectOpen = !isObjectOpen;

            if (isObjectOpen)
            {
                if (spawnerObject != null) spawnerObject.SetActive(true);

                // Calculate the target fill amount based on rows
                float rows = gridLayout.transform.childCount / 10f;

                float targetFillAmount = (1f / 3f) * Mathf.Ceil(rows);

                if (ArrowPanel != null)
                {

                    // The arrow moves down over 0.5 s and turns over 1 s, with both coroutines
                    // running side by side.
                    StartCoroutine(MoveButton(finalButtonPosition));
                  
                    StartCoroutine(RotateButton(finalButtonRotation));
                }

                if (parentImage != null)
                {
                    StartCoroutine(RollDownImage(targetFillAmount));
                }

                // Each child is shown first, and its fill starts only after RollDownChildImage's
                // one-second wait. A null entry still gets a coroutine, which ends without
                // changing anything.
                foreach (GameObject childObject in childObjects)
                {
                    if (childObject != null)
                    {
                        childObject.SetActive(true);
                    }
                    StartCoroutine(RollDownChildImage(childObject, 1f));
                }

                // Hidden again in the same call, so the spawner is not visible while the board is
                // open.
                if (spawnerObject != null) spawnerObject.SetActive(false);
            }
            else
            {
                if (spawnerObject != null) spawnerObject.SetActive(true);
                // The parent fill starts dropping at once, while the children are hidden at once
                // and their fill resets only after the one-second wait.
                if (parentImage != null) StartCoroutine(RollDownImage(0f));

                foreach (GameObject childObject in childObjects)
                {
                    if (childObject != null)
                    {
                        childObject.SetActive(false);
                    }
                    StartCoroutine(RollDownChildImage(childObject, 0f));
                }

                if (ArrowPanel != null)
                {
                    StartCoroutine(MoveButton(initialButtonPosition));
                    StartCoroutine(RotateButton(initialButtonRotation));
                }
            }
            // Runs on both open and close. The scale and position are already set when
            // StartCoroutine returns, because the loop finishes before the first yield.
            if (spawnerObject != null)
            {
                StartCoroutine(ScaleGameObject(finalScale, FinalspawnerObjectPosition));
            }
        }

        /// <summary>
        /// Moves fillAmount by 0.02 every 0.01 s until it reaches the target, up when opening and
        /// down when closing.
        /// </summary>
        private IEnumerator RollDownImage(float targetFillAmount)
        {
            // Image.fillAmount is kept within 0 to 1, so without this cap a target such as 4 rows'
            // 4/3 would never be reached and the loop would not end.
            targetFillAmount = Mathf.Min(targetFillAmount, 1f);
            if (parentImage != null)
            {
                // MoveTowards lands exactly on the target, so the != test does end the loop. Going
                // from 0 to 2/3 takes 34 steps, each waiting at least 0.01 s.
                while (parentImage.fillAmount != targetFillAmount)
                {
                    parentImage.fillAmount = Mathf.MoveTowards(parentImage.fillAmount, targetFillAmount, 0.02f);
                    yield return new WaitForSeconds(0.01f);
                }
            }
        }

        private IEnumerator RollDownChildImage(GameObject childObject, float targetFillAmount)
        {
            yield return new WaitForSeconds(1f);//Used just for animation
            if (childObject != null)
            {
                Image childImage = childObject.GetComponent<Image>();

                if (childImage != null)
                {
                    // Uses the same stepping as RollDownImage; a child with no Image component is
                    // left alone.
                    while (childImage.fillAmount != targetFillAmount)
                    {
                        childImage.fillAmount = Mathf.MoveTowards(childImage.fillAmount, targetFillAmount, 0.02f);
                        yield return new WaitForSeconds(0.01f);
                    }
                }
            }
        }

        /// <summary>
        /// Lerps from wherever the arrow is now to the target over 0.5 s of frame time. Callers
        /// start it only when ArrowPanel is set, since GetComponent is called on it without a
        /// check.
        /// </summary>
        private IEnumerator MoveButton(Vector3 targetPosition)
        {
            RectTransform arrowTransform = ArrowPanel.GetComponent<RectTransform>();
            if (arrowTransform != null)
            {
                Vector3 startPosition = arrowTransform.localPosition;
                float elapsedTime = 0f;
                float duration = 0.5f; // Adjust the duration of the movement as needed

                while (elapsedTime < duration)
                {
                    Vector3 newPosition = Vector3.Lerp(startPosition, targetPosition, (elapsedTime / duration));
                    arrowTransform.localPosition = newPosition;
                    elapsedTime += Time.deltaTime;
                    yield return null;
                }

                // A final snap, because the last loop step stops just short of t = 1.
                arrowTransform.localPosition = targetPosition;
            }
        }

        private IEnumerator RotateButton(Vector3 targetRotation)
        {
            if (ArrowPanel != null)
            {
                Quaternion startRotation = ArrowPanel.transform.localRotation;
                Quaternion endRotation = Quaternion.Euler(targetRotation);
                float elapsedTime = 0f;
                // The turn lasts 1 s, twice as long as the move, so the arrow keeps turning after
                // it has stopped moving.
                float duration = 1f; // Adjust the duration of the rotation as needed

                while (elapsedTime < duration)
                {
                    ArrowPanel.transform.localRotation = Quaternion.Lerp(startRotation, endRotation, (elapsedTime / duration));
                    elapsedTime += Time.deltaTime;
                    yield return null;
                }

                // Snaps to the exact end rotation, since the last frame's t stays below 1.
                ArrowPanel.transform.localRotation = Quaternion.Euler(targetRotation);
            }
        }

        /// <summary>
        /// Finishes in a single frame. Each pass subtracts InverseLerp(1, 0.1, 0.1) = 1 from
        /// scaleProgressLeft, so each call goes from 1 to 0 in one step and applies the target.
        /// </summary>
        private IEnumerator ScaleGameObject(Vector3 targetScale, Vector3 TargetPosition)
        {
            // Reset so each call starts a fresh pass, whatever an earlier call left behind.
            scaleProgressLeft = 1f;
            // Get the initial scale and position of the object
            Vector3 startScale = spawnerObject.transform.localScale;
            Vector3 startPosition = spawnerObject.transform.localPosition;
            while (scaleProgressLeft > 0f)
            {
                scaleProgressLeft -= Mathf.InverseLerp(1f, 0.1f, targetScale.x);
                applyScale();
                // With target x 0.1 the progress goes from 1 to exactly 0, not below, so this
                // branch is skipped and applyScale's Lerp at t = 1 sets the target. A target x of
                // 0.55 would instead take two passes of 0.5.
                if (scaleProgressLeft < 0)
                {
                    spawnerObject.transform.localScale = targetScale;
                    spawnerObject.transform.localPosition = TargetPosition;
                }
            }
            // Gradually scale the object to the target scale
            void applyScale()
            {
                spawnerObject.transform.localScale = Vector3.Lerp(startScale, targetScale, 1f - scaleProgressLeft);
                spawnerObject.transform.localPosition = Vector3.Lerp(startPosition, TargetPosition, 1f - scaleProgressLeft);
            }
            yield return null;
        }

    }
}
