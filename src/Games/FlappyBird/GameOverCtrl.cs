/*
 * Ends a run. It plays the game-over sound, works out the final score, best score and star reward,
 * animates the result with DOTween, and reports the outcome to the platform and game server at
 * once. Score and reward come from theScore times continueCount, and which reward table is used
 * depends on whether continueCount is 1. The animation chain ends in ActivateCanvas, which opens
 * the base end panel, and AddCoinEffect, which pays the stars into MFloat, saves, freezes time and
 * opens the record entry after a real-time wait. The extra methods handle the player's death by
 * obstacle or ground.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using DG.Tweening;
using Launcher.PlatformCommunication;
using UnityEngine;

namespace Games.FlappyBird
{
    public class GameOverCtrl : BaseGameEndCtrl
    {
        public AudioClip gameOverSound;

        [SerializeField] private ObstacleSpawner obstacleSpawner;
        [SerializeField] private AudioClip obstacleHitClip, groundHitClip;
        [SerializeField] private Sprite deadSprite;
        [SerializeField] private SpriteRenderer sprStar;
        [SerializeField] private List<Sprite> stars;

        protected override void Start()
        {
            gameKey = GameKeys.FlappyBird;
            base.Start();
        }

        public void GameOver()
        {
            // A missing or destroyed clip tests false, so GameManager's clip is used instead.
            if (!gameOverSound)
                gameOverSound = GameManager.instance.gameOverSound;

            Constants.SoundFX.PlayClip(gameOverSound);
            // The stored values are read before the score is compared with them.
			MFloat.LoadValues();

            int finalScore, maxScore;
            // This holds only until a branch below overwrites it; it is sent as Stars.
            var finalStarCount = 1.0f;

			// A continueCount of 1 uses the small 1-to-3 star table; any other value uses the
			// larger table in the else branch.
			if (GameManager.instance.continueCount == 1)
            {
                Debug.Log("BEFORE ANIMATION");
                Debug.Log("Values: " + GameManager.instance.theScore);
                Debug.Log("Values: " + GameManager.instance.highScore);
                sprStar.transform.parent.parent.gameObject.SetActive(true);
				// The high score tweens to the new score after half a second; maxScore below is
				// the better of the two.
				if (GameManager.instance.theScore > GameManager.instance.highScore)
				{
					DOTween.To(
						() => GameManager.instance.highScore,
						(newValue) => GameManager.instance.highScore = newValue,
						GameManager.instance.theScore,
						0.1f
					).SetDelay(0.5f);

					DOTween.To(
						() => MFloat.HighScore.Value,
						(newValue) => MFloat.HighScore.Value = newValue,
						GameManager.instance.theScore,
						0.1f
					).SetDelay(0.5f);
				}

				finalScore = GameManager.instance.theScore * GameManager.instance.continueCount;
				// highScore still holds the stored value here, since its tween waits half a
				// second. For example, theScore 120, highScore 90 and continueCount 1 give
				// finalScore 120 and maxScore 120.
				maxScore = Mathf.Max(GameManager.instance.highScore * GameManager.instance.continueCount, finalScore);
				GameManager.FinalScore = finalScore;

                // The bands run on finalScore: below 100 gives 1.0, then +0.4 per hundred, up to
                // 3.0 from 500 on; e.g. 120 gives 1.4.
                if (finalScore < 50) finalStarCount = 1.0f;
                else if (finalScore < 100) finalStarCount = 1.0f;
                else if (finalScore < 200) finalStarCount = 1.4f;
                else if (finalScore < 300) finalStarCount = 1.8f;
                else if (finalScore < 400) finalStarCount = 2.2f;
                else if (finalScore < 500) finalStarCount = 2.6f;
                else if (finalScore < 600) finalStarCount = 3.0f;
                else finalStarCount = 3.0f;

                if(!sprStar.transform.parent.parent.gameObject.activeInHierarchy)
                    sprStar.transform.parent.parent.gameObject.SetActive(true);
                
                // FinalStarRating climbs to the reward over half a second. AddCoinEffect later
                // rounds it into points and stars, so the tween must have finished by then.
                DOTween.To(
                    () => GameManager.FinalStarRating,
                    (newValue) => GameManager.FinalStarRating = newValue,
                    finalStarCount,
                    0.5f
                ).OnStart(()=>GameManager.instance.scoreText.text = "Score 00");
                
                sprStar.transform.parent.parent.localScale = Vector3.zero;
                // The panel pops from zero to full size after 0.5 s and hides the in-game score
                // text as it starts.
                sprStar.transform.parent.parent.DOScale(1, 0.5f).SetEase(Ease.InSine)
                    .OnStart(() => GameManager.instance.scoreText.gameObject.SetActive(false)).SetDelay(0.5f);

                // AddCoinEffect fires about 2.8 seconds after GameOver: the 2.5 s delay plus the
                // 0.3 s slide.
                sprStar.transform.DOLocalMoveX(55f, 0.3f).SetDelay(2.5f).OnComplete(AddCoinEffect);
                
                // The rounded star count picks the sprite: 1.0 and 1.4 give index 1, 1.8 and 2.2
                // give index 2, 2.6 and 3.0 give index 3, so stars needs at least four entries.
                sprStar.sprite = stars[Mathf.RoundToInt(finalStarCount)];
                // The 0.2 s scale tween only delays the opening of the end panel.
                transform.DOScale(Vector3.one, 0.2f).OnComplete(ActivateCanvas);
            }

            else
            {
                finalScore = GameManager.instance.theScore * GameManager.instance.continueCount;
                maxScore = Mathf.Max(GameManager.instance.highScore * GameManager.instance.continueCount, finalScore);
                GameManager.FinalScore = finalScore;

                // Larger rewards: 5 below 50, rising up to 44 from 2000 upward; the star shows the
                // last sprite of stars.
                if (finalScore < 50) finalStarCount = 5.0f;
                else if (finalScore < 100) finalStarCount = 6.0f;
                else if (finalScore < 200) finalStarCount = 8.0f;
                else if (finalScore < 300) finalStarCount = 10.0f;
                else if (finalScore < 400) finalStarCount = 14.0f;
                else if (finalScore < 500) finalStarCount = 18.0f;
                else if (finalScore < 600) finalStarCount = 22.0f;
                else if (finalScore < 1000) finalStarCount = 28.0f;
                else if (finalScore < 2000) finalStarCount = 38.0f;
                else finalStarCount = 44.0f;
                Debug.Log("finalStarCount: " + finalStarCount);
                Debug.Log("finalScore: " + finalScore);
                
                // theScore itself is overwritten, counting up to finalScore over 1.2 s after a 0.5
                // s delay; the rest of this branch starts when that tween ends.
                DOTween.To(
                    () => GameManager.instance.theScore,
                    (newValue) => GameManager.instance.theScore = newValue,
                    finalScore,
                    1.2f
                ).SetDelay(0.5f).OnComplete(() =>
                {
                    DOTween.To(
                        () => GameManager.FinalStarRating,
                        (newValue) => GameManager.FinalStarRating = newValue,
                        finalStarCount,
                        0.5f);
                        
                    // The star flips: it shrinks to zero after half a second, takes its sprite, then
                    // grows back.
                    sprStar.transform.DOScaleX(0f, 0.5f)
                        .OnStart(() => GameManager.instance.scoreText.gameObject.SetActive(false)).SetDelay(0.5f).OnComplete(() =>
                    {
                    // The index is clamped because this table reaches 44, beyond the sprite list;
                    // e.g. 10 stars with five sprites shows index 4.
                    sprStar.sprite = stars[Mathf.Min(Mathf.RoundToInt(finalStarCount), stars.Count - 1)];
                    sprStar.transform.DOScaleX(1f, 0.5f).OnComplete(() =>
                    {
                        // theScore now equals finalScore, so both high scores are set to the
                        // multiplied score when it beats the old one.
                        if (GameManager.instance.theScore > GameManager.instance.highScore)
                        {
                            DOTween.To(
                                () => GameManager.instance.highScore,
                                (newValue) => GameManager.instance.highScore = newValue,
                                finalScore,
                                0.3f
                            ).SetDelay(0.5f);

                            DOTween.To(
                                () => MFloat.HighScore.Value,
                                (newValue) => MFloat.HighScore.Value = newValue,
                                finalScore,
                                0.3f
                            ).SetDelay(0.5f);
                        }
                    });
                    });

                    // Counted from the end of the score tween, AddCoinEffect fires about 4.5 s
                    // after GameOver (0.5 + 1.2 + 2.5 + 0.3).
                    sprStar.transform.DOLocalMoveX(55f, 0.3f).SetDelay(2.5f).OnComplete(AddCoinEffect);
                    transform.DOScale(Vector3.one, 0.2f).OnComplete(ActivateCanvas);
                });
            }

            // Sent at once, without waiting for the animations; maxScore is the best score with
            // this run.
            var reason =
                   "{\"Score\":" + finalScore +
                   ",\"Max Score\":" + maxScore +
                   ",\"Stars\":" + finalStarCount.ToString(CultureInfo.InvariantCulture) +
                   ",\"gameEndReason\":" + "\"" + "player dead" + "\"" + "}"; ;

            // The game is frozen (time scale zero) once the reward is paid, in AddCoinEffect.
            GameService.CreateAPIRequest(eAPIGroupType.RoundRobin, eAPIType.UPLOAD_SCORE, reason, (bool _success) =>
            {
                // The callback only logs the result; nothing waits for it.
                Debug.Log(_success ? "Score certified" : "Score not certified");

            });
            // EndGame goes out at once with finalScore, before any animation or the star payment.
            GameService.Instance.SendMsgCtrl.EndGame(finalScore);
            
            // Same values as the score upload, under other key names; InvariantCulture keeps a
            // decimal point, e.g. 1.4 rather than 1,4.
            var assetReason =
                "{\"PointsEarned\":" + finalScore +
                ",\"MaxPoint\":" + maxScore +
                ",\"Stars\":" + finalStarCount.ToString(CultureInfo.InvariantCulture) +
                ",\"GameEndReason\":" + "\"" + "player dead" + "\"" + "}";
            
            Debug.Log("assetReason: " + assetReason);

            // The query's score is UserData.score, which this method does not set, rather than
            // finalScore.
            GameService.UploadAssetLog(assetReason, UserData.score, (status) =>
            {
                if (status)
                    Debug.Log("Successfully upload asset log");
                else
                    Debug.Log("Upload asset Log failed");
            });
        }

        /// <summary>
        /// The score and format arguments are ignored; the run's own values are used.
        /// </summary>
        public override void GameOver(int currentScore, string scoreFormat = "", string bestScoreFormat = "")
        {
            GameOver();
        }

        /// <summary>
        /// The end panel, with the final score and the best.
        /// </summary>
        private void ActivateCanvas()
        {
            // base.GameOver is called non-virtually, so this does not re-enter the override and
            // restart the whole flow.
            base.GameOver(GameManager.FinalScore);
        }

        private void AddCoinEffect()
        {
            // When every pooled star is in use, no flying star is shown, but the reward below is
            // still paid.
            var pooledStar = Cysariopali.StarPoolManager.instance.GetPooledStar();
            if (pooledStar != null)
            {
                pooledStar.transform.position = sprStar.transform.position;
                // Set before SetActive, because StarPrize reads point in its Start.
                Cysariopali.StarPrize.point = Mathf.RoundToInt(GameManager.FinalStarRating);
                pooledStar.SetActive(true);
            }

            // Stars are capped at 999: 990 plus 28 becomes 999, and a balance already at 999 is
            // left alone.
            if (MFloat.AvailableStars.Value < 999)
            {
                var increasedStars = MFloat.AvailableStars.Value + Mathf.RoundToInt(GameManager.FinalStarRating);
                MFloat.AvailableStars.Value = Mathf.Clamp(increasedStars, 0, 999);
            }
            MFloat.SaveValues();
            
            PlayerProfile.OpenOrCloseMenu(true);
            Constants.SoundFX.PlayClip(GameManager.instance.starObtain);
            // The freeze comes after the save and the sound call and stops the game behind the end
            // screens.
            Time.timeScale = 0;
            StartCoroutine(ENTER_NEW_RECORD());
        }

        private IEnumerator ENTER_NEW_RECORD()
        {
            // A real-time wait is needed, because a scaled wait would never end while timeScale is
            // 0.
            yield return new WaitForSecondsRealtime(0.5f);
            // Lets the end canvas take clicks before the record entry opens.
            GameOverCanvas.instance.GetComponent<CanvasGroup>().blocksRaycasts = true;
            GameOverCanvas.instance.ENTER_NEW_RECORD();
        }

        #region EXTRA

        /// <summary>
        /// called when the player hits an obstacle
        /// </summary>
        public void PlayerDead()
        {
            // The hit sound is delayed half a second; the sprite swap and the death happen at
            // once.
            DOVirtual.DelayedCall(0.5f, () => { Constants.SoundFX.PlayClip(obstacleHitClip); });
            // The third child of this object's parent takes the dead sprite.
            transform.parent.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = deadSprite;
            GameManager.instance.PlayerDead();
        }

        /// <summary>
        /// Runs when player hits ground
        /// </summary>
        public IEnumerator OnPlayerHitGround(float delay)
        {
            // This is a scaled wait, so it stretches while time is slowed and does not end while
            // time is frozen.
            yield return new WaitForSeconds(delay);

            Constants.SoundFX.PlayClip(groundHitClip);
            transform.parent.GetChild(2).GetComponent<UnityEngine.UI.Image>().sprite = deadSprite;

            // in case if the bird hits the ground by chance in continue
            if (GameManager.instance.gamePaused)
            {
                GameManager.instance.ResumeGame();

                StartCoroutine(PlayDieAnimation());
            }
            else
                GameManager.instance.PlayerDead();
        }

        // Play die animation
        private IEnumerator PlayDieAnimation()
        {
            // dead bounce effect
            GameManager.instance.playerBody.AddForce(Vector2.up * 150f);

            // At -2 degrees a frame, 130 frames turn the body 260 degrees, however long each frame
            // takes.
            for (int i = 0; i < 130; i++)
            {
                GameManager.instance.playerBody.rotation -= 2;
                yield return null;
            }
        }

        #endregion
    }
}
