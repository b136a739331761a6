using UnityEngine;

// Token: 0x02000128 RID: 296
public static class Constants
{
	// Token: 0x0400062B RID: 1579
	public const string HOMEBTNTEXT = "Home";

	// Token: 0x0400062C RID: 1580
	public const string PURCHASEBTNTEXT = "Purchase";

	// Token: 0x0400062D RID: 1581
	public const string ADDMONEYBTNTEXT = "Add Money";

	// Token: 0x0400062E RID: 1582
	public const string PLAYBTNTEXT = "Play";

	// Token: 0x0400062F RID: 1583
	public const string PURCHASESUCCESSTEXT = "Purchase Successfull!!!!";

	// Token: 0x04000630 RID: 1584
	public const string PURCHASEFAILEDTEXT = "Purchase Failed!!!!";

	// Token: 0x04000631 RID: 1585
	public const string NOLIVESAVAILABLETEXT = "Out of Lives!!!!";

	// Token: 0x04000632 RID: 1586
	public const string WALLETTEXT = "Wallet : ";

	// Token: 0x04000633 RID: 1587
	public const string OUTOFLIVESTEXT = "Out Of Lives";

	// Token: 0x04000634 RID: 1588
	public const string INSUFFICIENTBALANCETEXT = "You are not having enough balance in wallet,select continue to add money in wallet.";

	// Token: 0x04000635 RID: 1589
	public const int DEFAULT_PACKID = -1;

	/// <summary>
	/// One-shot sound effects, played on one shared source.
	/// </summary>
	public static class SoundFX
	{
		private static AudioSource source;

		public static void PlayClip(AudioClip clip)
		{
			if (source == null)
				source = new GameObject("SoundFX").AddComponent<AudioSource>();
			source.PlayOneShot(clip);
		}
	}
}
