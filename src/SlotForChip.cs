/*
 * Holds one slot's chip, and on SetChip asks the session assistant for a solution through this
 * slot. It keeps that solution as allowedSolution when none is stored, or when it needs fewer
 * switches and has goodMoveCount under 3.
 */
using System;
using UnityEngine;

public class SlotForChip : MonoBehaviour
{
	public Chip chip;

	public Slot slot;

	public Slot this[Side side]
	{
		get
		{
			return this.slot[side];
		}
	}

	public Chip GetChip()
	{
		return this.chip;
	}

	public void SetChip(Chip c)
	{
		this.chip = c;
		global::SessionAssistant sessionAssistant = global::SlotGenerator.Owner.sessionAssistant;
		if (sessionAssistant != null)
		{
			global::SessionAssistant.Solution solution = sessionAssistant.MatchAssistant(this);
			if (solution != null && (sessionAssistant.allowedSolution == null || (solution.switches.Count < sessionAssistant.allowedSolution.switches.Count && solution.goodMoveCount < 3)))
			{
				sessionAssistant.allowedSolution = solution;
			}
		}
	}

	public void CrushChip()
	{
		if (this.chip != null)
		{
			this.chip.Destroy(0.2f, false);
			// The reference clears at once, while the chip's Destroy call is passed 0.2.
			this.chip = null;
		}
	}

	public SessionAssistant.Solution MatchAnaliz()
	{
		return global::SlotGenerator.Owner.sessionAssistant.MatchAssistant(this);
	}
}
