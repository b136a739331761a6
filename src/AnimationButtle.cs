/*
 * Holds a public float field, tms, beside empty Start and Update.
 */
using UnityEngine;

public class AnimationButtle : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public float tms;
}
