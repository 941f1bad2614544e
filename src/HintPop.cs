/*
 * Manages the coin popup shown from the hint screens and the coin balance kept on a point server.
 * Initialize builds the server key from the device and app ids, then wires each panel's buttons,
 * and the Display methods show exactly one of seven panels. LoadFromServer is the only writer of
 * the cached balance. UPCoin and UseCoin refresh through it before calling their success callback,
 * so callers see the new balance. A server failure ends in the failure callback, which the flows
 * here answer by opening the TitlePop layout.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class HintPop {

	/// <summary>
	/// Shared point-server helper used by every load, add and spend call below.
	/// </summary>
	private static LinkBlastPointServerUtils pointUtils = LinkBlastPointServerUtils.GetInstance();
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	private static int coinCount_private = 0;
	/// <summary>
	/// The setter is empty, so assignments through coinCount are discarded and only LoadFromServer
	/// changes the backing field.
	/// </summary>
	public static int coinCount {
		get { return coinCount_private; }
		set { }
	}
	public static int coinGet = 1;
	public static int coinUseHint = 1;
	public static int coinUseHintMore = 3;
	
	/// <summary>
	/// Refreshed by CoinRest as hintCoinRest_default minus the stored hintCoin count.
	/// </summary>
	public static int hintCoinRest = 0;
	public static int hintCoinRest_default = 9;
	
	/// <summary>
	/// Server-side user key. It stays empty until Initialize runs, so server calls made before
	/// Initialize send an empty key.
	/// </summary>
	private static string appUUID = string.Empty;

	public static void Initialize() {
		// The check builds the key only once, even if Initialize is called again.
		if (appUUID == string.Empty) {
			appUUID = com.dornetro.unityLibraries.LS.Globals.UUID + "_" + com.dornetro.unityLibraries.LS.Globals.dornetroAppId;
		}
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["HintPop"]);
		// Both get-coins panels answer yes by opening the offer wall, and their no buttons differ
		// only in which screen's ad layout they restore.
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinGet/hint_popup_yes"), () => {
			MainScript.launchOfferWall_metaps();
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinGet/hint_popup_no"), () => {
			// The popup replaced the ad layout, so closing it puts back the layout of the screen
			// underneath, here the hint list.
			HintList.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet/hint_popup_yes"), () => {
			MainScript.launchOfferWall_metaps();
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet/hint_popup_no"), () => {
			Hint.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinUse/hint_popup_yes"), () => {
			// Spends coinUseHint (1) coin. On success the hint is marked paid and the list is
			// redrawn before the popup closes. On failure the popup closes and TitlePop opens.
			UseCoin(coinUseHint, "hint", () => {
				Globals.coinFlags["coinUse_Hint" + HintList.hintNumber] = true;
				HintList.DisplayHintList();
				Control.subLayouts["HintPop"].SetActive(false);
			}, () => {
				Control.subLayouts["HintPop"].SetActive(false);
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinUse/hint_popup_no"), () => {
			HintList.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse/hint_popup_yes"), () => {
			// Same flow for a more-hint at coinUseHintMore (3) coins, after which DisplayHint
			// re-reads the flag and shows the paid button.
			UseCoin(coinUseHintMore, "hintMore", () => {
				Globals.coinFlags["coinUse_HintMore" + HintList.hintNumber] = true;
				Hint.DisplayHint();
				Control.subLayouts["HintPop"].SetActive(false);
			}, () => {
				Control.subLayouts["HintPop"].SetActive(false);
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse/hint_popup_no"), () => {
			Hint.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		// The three informational panels have only a close button, and each returns to the hint
		// list's ad layout.
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinRest/hint_popup_batsu"), () => {
			HintList.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinComp/hint_popup_batsu"), () => {
			HintList.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["HintPop"].transform.Find("hintCoinNone/hint_popup_batsu"), () => {
			HintList.SetAdPosition();
			Control.subLayouts["HintPop"].SetActive(false);
		});
	}
	
	/// <summary>
	/// Each Display method sets all seven panels so that only its own is active, then shows the
	/// popup and places its ads. Adding a panel means adding it to all seven methods.
	/// </summary>
	public static void DisplayCoinGet_Hint() {
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}
	public static void DisplayCoinGet_HintMore() {
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}
	public static void DisplayCoinUse_Hint() {
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}
	public static void DisplayCoinUse_HintMore() {
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}
	public static void DisplayCoinRest() {
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		// The remaining count is written into the panel's digits before the popup's ads are
		// placed.
		CoinRest();
		SetAdPosition();
	}
	public static void DisplayCoinComp() {
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}
	public static void DisplayCoinNone() {
		Control.subLayouts["HintPop"].transform.Find("hintCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinGet").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintMoreCoinUse").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinComp").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinRest").gameObject.SetActive(false);
		Control.subLayouts["HintPop"].transform.Find("hintCoinNone").gameObject.SetActive(true);
		Control.subLayouts["HintPop"].SetActive(true);
		SetAdPosition();
	}

	public static void CoinRest() {
		// Example: with hintCoin at 4, 9 - 4 leaves 5, and the result is written into the panel's
		// two digit images.
		hintCoinRest = hintCoinRest_default - Globals.coinCount["hintCoin"];
		ImageUtils.SetImageNumbers(hintCoinRest, new Transform[] { Control.subLayouts["HintPop"].transform.Find("hintCoinRest/restCoin/number1").transform, Control.subLayouts["HintPop"].transform.Find("hintCoinRest/restCoin/number2").transform });
	}

	public static void LoadFromServer(Action successAction, Action failedAction) {
		// The server call returns -1 on failure, and any other value is taken as the balance.
		int ret = pointUtils.GetPointByServer(appUUID, 0);

		if (ret != -1) {
			coinCount_private = ret;
			successAction();
		} else {
			// On failure the cached balance drops to 0, so a later coinCount check in Hint opens
			// the get-coins popup instead of offering to spend.
			coinCount_private = 0;
			failedAction();
		}
	}

	public static void UPCoin(int upPoint, Action successAction, Action failedAction) {
		LinkBlastPointServerUtils.PointUpResult result = pointUtils.ServerPointUp(upPoint, appUUID);
		// Only a SUCCESS result goes on to reload the balance. Every other result calls
		// failedAction without touching the cache.
		switch(result) {
			case LinkBlastPointServerUtils.PointUpResult.SUCCESS:
				// failedAction can still run here if the reload after a successful add fails.
				LoadFromServer(successAction, failedAction);
				break;
			default:
				failedAction();
				break;
		}
	}

	public static void UseCoin(int usePoint, string tag, Action successAction, Action failedAction) {
		System.Random rnd = new System.Random();
		// The log id is built from the current time, to ten-thousandths of a second, plus a random
		// fraction, and is sent with the tag alongside the spend.
		string logUUID = DateTime.Now.ToString("yyyyMMddHHmmss.ffff") + "_" + rnd.NextDouble();

		bool result = pointUtils.ServerPointUse(appUUID, usePoint, new string[] {tag, logUUID});

        // After a spend the balance is reloaded, so successAction sees the reduced coinCount. A
        // spend that went through can still end in failedAction if that reload fails.
        if (result) {
			LoadFromServer(successAction, failedAction);
        } else {
	    	failedAction();
		}
	}

	public static void NowPoint() {
		// Writes the fresh balance into the two-digit counters of the HintList, Hint and HintMore
		// layouts.
		LoadFromServer(() => {
			ImageUtils.SetImageNumbers(coinCount, new Transform[] { Control.subLayouts["HintList"].transform.Find("nowPoint/number_1").transform, Control.subLayouts["HintList"].transform.Find("nowPoint/number_2").transform });
			ImageUtils.SetImageNumbers(coinCount, new Transform[] { Control.subLayouts["Hint"].transform.Find("nowPoint/number_1").transform, Control.subLayouts["Hint"].transform.Find("nowPoint/number_2").transform });
			ImageUtils.SetImageNumbers(coinCount, new Transform[] { Control.subLayouts["HintMore"].transform.Find("nowPoint/number_1").transform, Control.subLayouts["HintMore"].transform.Find("nowPoint/number_2").transform });
		}, () => {
			Control.subLayouts["TitlePop"].SetActive(true);
		});
	}
	/// <summary>
	/// These three methods check the server connection before moving on: to start, to continue, or
	/// to the hint list reset to page 1. On failure each opens TitlePop.
	/// </summary>
	public static void StartConnectConf() {
		LoadFromServer(() => {
			TitleScript.OnClick_Start();
		}, () => {
			Control.subLayouts["TitlePop"].SetActive(true);
		});
	}
	public static void ContinueConnectConf() {
		LoadFromServer(() => {
			TitleScript.OnClick_Continue();
		}, () => {
			Control.subLayouts["TitlePop"].SetActive(true);
		});
	}
	public static void HintConnectConf() {
		LoadFromServer(() => {
			HintList.page = 1;
			HintList.DisplayHintList();
		}, () => {
			Control.subLayouts["TitlePop"].SetActive(true);
		});
	}

	/// <summary>
	/// Shows only the bottom icon ad, moved to y -220 while the popup is open.
	/// </summary>
	public static void SetAdPosition() {
		AdManager adManager = AdManager.GetInstance();

		adManager.HideAll();
		adManager.ShowSelect("IMobileIconAd_bottom");
		adManager.Get("IMobileIconAd_bottom").Move(0, -220);
	}
}
