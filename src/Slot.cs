using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A board slot: its neighbours by Side and its slide.
/// </summary>
public class Slot : MonoBehaviour
{
	public Slot[] nearSlot = new Slot[9];

	public SlideController slideC = new SlideController();

	public Slot this[Side side]
	{
		get
		{
			return this.nearSlot[(int)side];
		}
	}
}

/// <summary>
/// The slide tween of a slot's chip and the slot spacing.
/// </summary>
[Serializable]
public class SlideController
{
	public float spaceX = 1f;

	public Tween tween;

	/// <summary>
	/// Kills the slide (completing it when asked); kill also forgets it.
	/// </summary>
	public void Stop(bool complete, bool kill)
	{
		if (this.tween != null)
		{
			this.tween.Kill(complete);
		}
		if (kill)
		{
			this.tween = null;
		}
	}
}
