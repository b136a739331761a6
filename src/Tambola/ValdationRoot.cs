/*
 * Holds a validation reply: status code, success flag, message and data.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Tambola
{
	public class ValdationRoot
	{
		public int status { get; set; }
		public bool success { get; set; }
		public ValidatedData data { get; set; }
		public string message { get; set; }
	}
}
