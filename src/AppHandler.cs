using System.Collections.Generic;
using UnityEngine;

public class AppHandler : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Objpool()
	{
	}

	public void Actionskinchange(int index)
	{
	}

	public void Actionaccessorieschange(int index)
	{
	}

	public void Actionanimationname(int index)
	{
	}

	public void Actionframechange(int index)
	{
	}

	public void Actioneffect(int index)
	{
	}

	/// <summary>
	/// Static fields are never serialized, so this cannot be set in the Inspector.
	/// </summary>
	public static AppHandler instant;

	[Header("Skin Handler")]
	public GameObject mainchracter;

	/// <summary>
	/// Private but serialized, so the list is filled in the Inspector yet hidden from other
	/// scripts.
	/// </summary>
	[SerializeField]
	private List<Texture> skin;

	[Header("Accessories Handler")]
	[SerializeField]
	private GameObject pospoint;

	[SerializeField]
	private List<GameObject> accessories;

	[SerializeField]
	private List<GameObject> activeobject;

	[Header("Animation Handler")]
	[SerializeField]
	private List<string> animname;

	[Header("Effect Handler")]
	public List<GameObject> partical;

	public List<Sprite> camframe;

	public GameObject camcanvas;
}
