using System.Collections.Generic;
using Games.BharatRun;
using UnityEngine;

// Token: 0x0200004D RID: 77
public class ItemAddHero : MonoBehaviour
{
	// Token: 0x040001A7 RID: 423
	public List<SetupItemBody> setupItem;
}
