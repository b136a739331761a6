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
		Panel = GetComponent<RectTransform>();
		Refresh();
	}

	private void Update()
	{
		Refresh();
	}

	private void Refresh()
	{
		Rect safeArea = GetSafeArea();
		if (safeArea != LastSafeArea)
		{
			ApplySafeArea(safeArea);
		}
	}

	private Rect GetSafeArea()
	{
		return Screen.safeArea;
	}

	/// <summary>
	/// Anchors the panel to the safe area, as fractions of the screen.
	/// </summary>
	private void ApplySafeArea(Rect r)
	{
		LastSafeArea = r;
		Panel.anchorMin = new Vector2(r.x / Screen.width, r.y / Screen.height);
		Panel.anchorMax = new Vector2(r.xMax / Screen.width, r.yMax / Screen.height);
	}
}
