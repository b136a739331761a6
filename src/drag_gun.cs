/*
 * Keeps a drag direction; Awake publishes this component as the static instance.
 */
using System;
using UnityEngine;

public class drag_gun : MonoBehaviour
{
	[Serializable]
	public class DragDirection
	{
		public Vector2 direction;
	}

	public static drag_gun instance;

	public DragDirection drag_direction = new DragDirection();

	private void Awake()
	{
		drag_gun.instance = this;
	}
}
