/*
 * Switches the look of one character and scene by list index, for UI callbacks that pass an index.
 * Awake stores this component in the static instant and fills the accessory pool before any switch
 * method runs. Each Action method looks up a list entry by its index and applies it to the
 * character, the accessory pool, the particle objects or the camera canvas image.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AppHandler : MonoBehaviour
{
	private void Awake()
	{
		AppHandler.instant = this;
		// Accessory indexes depend on this pool, so it has to be filled here in Awake.
		this.Objpool();
	}

	/// <summary>
	/// One hidden copy of each accessory on the point.
	/// </summary>
	private void Objpool()
	{
		foreach (GameObject accessory in this.accessories)
		{
			// Copies are parented to pospoint and appended, so copy i matches accessories[i] only
			// when activeobject starts empty.
			GameObject copy = Object.Instantiate<GameObject>(accessory, this.pospoint.transform);
			copy.SetActive(false);
			this.activeobject.Add(copy);
		}
	}

	public void Actionskinchange(int index)
	{
		// Only the first Renderer found on mainchracter or its children gets the texture.
		this.mainchracter.GetComponentInChildren<Renderer>().material.mainTexture = this.skin[index];
	}

	public void Actionaccessorieschange(int index)
	{
		// Exactly one entry is shown. For example, index 2 shows entry 2 and hides the rest, while
		// an index outside the list, such as -1, hides every entry.
		for (int i = 0; i < this.activeobject.Count; i++)
		{
			this.activeobject[i].SetActive(i == index);
		}
	}

	public void Actionanimationname(int index)
	{
		// Plays the state named at this index on the first Animator found under mainchracter.
		this.mainchracter.GetComponentInChildren<Animator>().Play(this.animname[index]);
	}

	public void Actionframechange(int index)
	{
		this.camcanvas.GetComponentInChildren<Image>().sprite = this.camframe[index];
	}

	public void Actioneffect(int index)
	{
		// Works like the accessory switch: only the entry at index stays active.
		for (int i = 0; i < this.partical.Count; i++)
		{
			this.partical[i].SetActive(i == index);
		}
	}

	/// <summary>
	/// Set in Awake, so it stays null until this component has awoken.
	/// </summary>
	public static AppHandler instant;

	[Header("Skin Handler")]
	public GameObject mainchracter;

	[SerializeField]
	private List<Texture> skin;

	[Header("Accessories Handler")]
	[SerializeField]
	private GameObject pospoint;

	[SerializeField]
	private List<GameObject> accessories;

	/// <summary>
	/// Filled at runtime by Objpool with the hidden accessory copies.
	/// </summary>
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
