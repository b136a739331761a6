using UnityEngine;

public static class Constants
{
	public const string HOMEBTNTEXT = "Home";

	public const string PURCHASEBTNTEXT = "Purchase";

	public const string ADDMONEYBTNTEXT = "Add Money";

	public const string PLAYBTNTEXT = "Play";

	public const string PURCHASESUCCESSTEXT = "Purchase Successfull!!!!";

	public const string PURCHASEFAILEDTEXT = "Purchase Failed!!!!";

	public const string NOLIVESAVAILABLETEXT = "Out of Lives!!!!";

	public const string WALLETTEXT = "Wallet : ";

	public const string OUTOFLIVESTEXT = "Out Of Lives";

	public const string INSUFFICIENTBALANCETEXT = "You are not having enough balance in wallet,select continue to add money in wallet.";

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
