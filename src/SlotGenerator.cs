/*
 * Replays the session assistant's solutions as animations whenever CheckAssistant passes and the
 * previous wait has elapsed. For every switch it stops the slide animations around both slots,
 * then tweens the blob's t to 1 over 0.5 s. Each tween is staggered by Check.switch.delay after
 * its solution's delay, and each wall in minusWall is initialized.
 */
using System.Collections.Generic;
using DG.Tweening;
using Stars;
using UnityEngine;

public partial class SlotGenerator : MonoBehaviour
{
	private void Update()
	{
		// The first check runs at once because lastTime starts at 0. Later checks wait
		// Check.rep.delay times the summed solution delays, so a setting of 2 and a sum of 1.5
		// gives a 3-second gap.
		if (global::SlotGenerator.Owner.sessionAssistant != null && global::SlotGenerator.Owner.sessionAssistant.CheckAssistant() && (this.lastTime <= 0f || Time.time - this.lastTime >= global::Owner.settingdic["Check.rep.delay"] * this.delay))
		{
			this.lastTime = Time.time;
			List<global::SessionAssistant.Solution> allSolutions = global::SlotGenerator.Owner.sessionAssistant.AllSolutions;
			this.delay = 0f;
			foreach (global::SessionAssistant.Solution solution in allSolutions)
			{
				// The next check waits for the sum of this check's solution delays.
				this.delay += solution.delay;
				for (int i = 0; i < solution.switches.Count; i++)
				{
					// index copies i so the getter lambda reads this iteration's switch.
					int index = i;
					global::SlotForChip slotForChip = solution.switches[i].A;
					slotForChip[Side.Top].slideC.Stop(true, true);
					slotForChip[Side.Bottom].slideC.Stop(true, true);
					slotForChip[Side.Left].slideC.Stop(true, true);
					slotForChip[Side.Right].slideC.Stop(true, true);
					slotForChip = solution.switches[i].B;
					slotForChip[Side.Top].slideC.Stop(true, true);
					slotForChip[Side.Bottom].slideC.Stop(true, true);
					slotForChip[Side.Left].slideC.Stop(true, true);
					slotForChip[Side.Right].slideC.Stop(true, true);
					DOTween.To(() => global::SlotGenerator.blob.SwitchEx(solution.switches[index]), delegate(float x)
					{
						global::SlotGenerator.blob.t = x;
					}, 1f, 0.5f).SetDelay(solution.delay + i * global::Owner.settingdic["Check.switch.delay"]);
				}
				foreach (global::Wall wall in solution.minusWall)
				{
					wall.Initialize();
				}
			}
		}
	}

	public Slot slot;

	public SlotForChip slotForChip;

	public Chip chip;

	private bool auto;

	private float lastTime;

	private float delay;
}
