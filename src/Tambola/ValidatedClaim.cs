/*
 * Holds a claim's play mode, whether it is claimable, and remaining count.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Tambola
{
	public class ValidatedClaim
	{
		public string play_mode { get; set; }
		public bool is_claimable { get; set; }
		public int remaining_count { get; set; }
	}
}
