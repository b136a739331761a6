using System.Collections.Generic;

/// <summary>
/// The hint assistant: the solutions found on the board and the one kept for the hint.
/// </summary>
public class SessionAssistant
{
	public class Switch
	{
		public SlotForChip A;

		public SlotForChip B;
	}

	public class Solution
	{
		public List<SessionAssistant.Switch> switches = new List<SessionAssistant.Switch>();

		public int goodMoveCount;

		public float delay;

		public List<Wall> minusWall = new List<Wall>();
	}

	public List<SessionAssistant.Solution> AllSolutions = new List<SessionAssistant.Solution>();

	public SessionAssistant.Solution allowedSolution;

	public bool CheckAssistant()
	{
		return this.AllSolutions.Count > 0;
	}

	/// <summary>
	/// The first solution with a switch on this slot, or null.
	/// </summary>
	public SessionAssistant.Solution MatchAssistant(SlotForChip slot)
	{
		return this.AllSolutions.Find((SessionAssistant.Solution s) => s.switches.Exists((SessionAssistant.Switch w) => w.A == slot || w.B == slot));
	}
}
