/*
 * Breaks a wall: it plays BrickdestroyParticle at its position and lifts its sorting order. After
 * 0.5 s it squashes the Y scale, slides 0.5 left while fading, and then destroys itself.
 */
using System;
using DG.Tweening;
using JackSParrot.Utils;
using UnityEngine;

public class Wall : MonoBehaviour
{
	public void Initialize()
	{
		PSManager.GetPS("BrickdestroyParticle", null).PlayAsync(base.transform.position, null, true, false);
		// Each stage lasts the local distance to the blob's right slot in seconds, so a wall 2
		// units away scales for 2 s, then moves for 2 s while fading over the first 1.
		float stageDuration = Vector3.Distance(base.transform.localPosition, SlotGenerator.blob.rightSlot.transform.localPosition);
		SpriteRenderer spriteRenderer = base.gameObject.GetComponent<SpriteRenderer>();
		spriteRenderer.sortingOrder++;
		DOTween.Sequence().Append(base.transform.DOScaleY(SlotGenerator.blob.rightSlot.slideC.spaceX / 9f, stageDuration).SetEase(Ease.OutCubic)).Append(base.transform.DOMoveX(base.transform.position.x - 0.5f, stageDuration).SetEase(Ease.OutCubic)).Join(spriteRenderer.DOFade(0f, stageDuration / 2f)).SetDelay(0.5f).OnComplete(delegate
		{
			UnityEngine.Object.Destroy(base.gameObject);
		});
	}

	public int x;

	public int y;

	public bool h;
}
