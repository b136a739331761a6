/*
 * Each time this object is enabled or disabled, shows or hides the power-up guide objects listed
 * in the first SkinInstance found on this object or its children, depending on the stored
 * isFirstSpeed flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Games.BharatRun
{
	public class CheckActiveMain : MonoBehaviour
	{
		private void OnEnable()
		{
			if (ClassRVLocalSerialized.Instance.getOnePropertyIsBool("isFirstSpeed"))
			{
				using (List<MonoBehaviour>.Enumerator enumerator = base.GetComponentInChildren<SkinInstance>().LaBehaviors.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						MonoBehaviour monoBehaviour = enumerator.Current;
						if (monoBehaviour.name.Equals("GuildPowerUp"))
						{
							monoBehaviour.gameObject.SetActive(true);
						}
					}
					return;
				}
			}
			// Reached only when the flag is false. It hides index 1 rather than the entries named
			// GuildPowerUp, and it needs LaBehaviors to hold at least two entries.
			base.GetComponentInChildren<SkinInstance>().LaBehaviors[1].gameObject.SetActive(false);
		}

		private void OnDisable()
		{
			using (List<MonoBehaviour>.Enumerator enumerator = base.GetComponentInChildren<SkinInstance>().LaBehaviors.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					MonoBehaviour monoBehaviour = enumerator.Current;
					if (monoBehaviour.name.Equals("GuildPowerUp"))
					{
						monoBehaviour.gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
