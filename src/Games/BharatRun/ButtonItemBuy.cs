/*
 * Turns a shop or help button's item code into the target name carried by a ButtonSubmit on the
 * same object, then hands that ButtonSubmit to GamePlayController for loading. ClickButton writes
 * nameobj and codeItem onto the ButtonSubmit. AddForeDown then passes that same component to
 * StartLoadAssets, so it sees whatever ClickButton last wrote. The speed power-up code also clears
 * the stored isFirstSpeed flag, which CheckActiveMain reads to decide whether to show its power-up
 * guide.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

namespace Games.BharatRun
{
	public class ButtonItemBuy : MonoBehaviour
	{
		/// <summary>
		/// ClickButton compares this against fixed strings, case-sensitively. A code with no
		/// matching branch leaves the ButtonSubmit untouched, and a null value throws on the first
		/// Equals.
		/// </summary>
		public string codeItem;

		/// <summary>
		/// The power-up images the main menu swaps to the buy sprite when none is left.
		/// </summary>
		public Image itemimage;

		public Sprite bulletimage;

		public Image itemmagnetimage;

		public Sprite magnetimage;

		/// <summary>
		/// Tests the codes one at a time and stops at the first match. Each matching branch sets
		/// both ButtonSubmit fields; for example, "bigcoin" gives nameobj "IDButtonExGold2".
		/// GetComponent runs again for every assignment, so the ButtonSubmit must sit on this same
		/// GameObject, or the field access throws.
		/// </summary>
		public void ClickButton()
		{
			if (this.codeItem.Equals("smallcoin"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonExGold";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("bigcoin"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonExGold2";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("mediumcoin"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonExGold3";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("starter_pack"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonStarterPack";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("help_starterpack"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonHelpStarterpack";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("nostockover"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonNoStock";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("get_monthly"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonWin7Day";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("speed_powerup"))
			{
				// Only this branch does anything beyond filling the ButtonSubmit: it also ends the
				// first-time speed guide.
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonSpeed";
				this.RemoveGuide();
				return;
			}
			if (this.codeItem.Equals("help_win7day"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonHelpWin7Day";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("coin_exchange"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButton7Coin";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("energy_powerup"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonMan";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("shield_powerup_hack"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonEnergyShield";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("help_exchange"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonHelpExchange";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("flag_exchange"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDPlayFlag";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("coin7_exchange"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDPlayCoin7";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("shield_powerup"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonMedusa";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("mutiply_powerup"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonStar";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("magnetic_powerup"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonGun";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("help_special"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonHelpSpecial";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
			if (this.codeItem.Equals("golden_run"))
			{
				base.GetComponent<ButtonSubmit>().nameobj = "IDButtonSpecialPack";
				base.GetComponent<ButtonSubmit>().codeItem = this.codeItem;
				return;
			}
		}

		/// <summary>
		/// Sends the ButtonSubmit as it stands. If ClickButton has not run first, it still carries
		/// whatever nameobj and codeItem it had before.
		/// </summary>
		public void AddForeDown()
		{
			GamePlayController.instance.StartLoadAssets(base.GetComponent<ButtonSubmit>());
		}

		/// <summary>
		/// Writes false only when the stored flag is true, so repeated clicks leave storage alone.
		/// Once the flag is false, CheckActiveMain's OnEnable stops turning the GuildPowerUp guide
		/// on.
		/// </summary>
		private void RemoveGuide()
		{
			if (ClassRVLocalSerialized.Instance.getOnePropertyIsBool("isFirstSpeed"))
			{
				ClassRVLocalSerialized.Instance.setBoolProperty("isFirstSpeed", false);
			}
		}
	}
}
