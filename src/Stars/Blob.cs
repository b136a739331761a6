using UnityEngine;

namespace Stars
{
	/// <summary>
	/// The blob that plays a switch: t runs from 0 to 1 over the current switch.
	/// </summary>
	public class Blob : MonoBehaviour
	{
		public Slot rightSlot;

		public float t;

		public SessionAssistant.Switch current;

		private void Awake()
		{
			global::SlotGenerator.blob = this;
		}

		public float SwitchEx(SessionAssistant.Switch s)
		{
			this.current = s;
			this.t = 0f;
			return this.t;
		}
	}
}
