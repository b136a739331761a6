using UnityEngine;

public class SafeArea : MonoBehaviour
{
	private RectTransform Panel;

	/// <summary>
	/// The last applied rect is cached so Update can skip reapplying when it has not changed.
	/// </summary>
	private Rect LastSafeArea;

	private void Awake()
	{
	}

	private void Update()
	{
	}

	private void Refresh()
	{
	}

	private Rect GetSafeArea()
	{
		return default(Rect);
	}

	private void ApplySafeArea(Rect r)
	{
	}
}
