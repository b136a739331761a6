using System.Collections.Generic;
using Games.BharatRun;
using UnityEngine;

public class ItemAddHero : MonoBehaviour
{
	public List<SetupItemBody> setupItem;
}
