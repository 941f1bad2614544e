/*
 * Drives the hint detail screen. Initialize caches the "Hint" layout's children by name in GO and
 * wires its buttons. DisplayHint must run after Initialize, because it reads GO to swap the hint
 * image for HintList.hintNumber and to choose which of the two more-hint buttons slides in. Coin
 * checks go to HintPop, and ad placement goes to AdManager.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class Hint {
	
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	
	public static void Initialize() {
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Hint"]);
		// The back arrow restores the game screen's ad layout before hiding this screen.
		ClickEvent.SetOnClickEvent(GO["hint_back_arrow"], () => {
			GameScript.SetAdPosition();
			Control.subLayouts["Hint"].SetActive(false);
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO["hint_back_list"], () => {
			HintList.DisplayHintList();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO["hint_more_hint_before"], () => {
			// A more-hint costs HintPop.coinUseHintMore (3). With 2 coins the get-coins popup
			// opens, while 3 or more opens the spend popup.
			if (HintPop.coinCount <= 2) {
				HintPop.DisplayCoinGet_HintMore();
			} else {
				HintPop.DisplayCoinUse_HintMore();
			}
			HintPop.SetAdPosition();
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO["hint_more_hint_after"], () => {
			HintMore.SetAdPosition();
			HintMore.DisplayMoreHint();
		}, UIButtonMessage.Trigger.OnClick);
	}

	public static void DisplayHint() {
		SetAdPosition();
		HintPop.NowPoint();
		Control.subLayouts["HintList"].SetActive(false);
		Control.subLayouts["HintMore"].SetActive(false);
		Control.subLayouts["Hint"].SetActive(true);
		ImageUtils.ChangeSprite(GO["hint_text"], "hint_" + HintList.hintNumber);
		// The per-hint coinFlags entry records that the extra hint is already paid for, so the
		// paid button replaces the buy button.
		if(!Globals.coinFlags["coinUse_HintMore" + HintList.hintNumber]) {
			GameScript.ObjectMoveIn(GO["hint_more_hint_before"]);
			GameScript.ObjectMoveOut(GO["hint_more_hint_after"]);
		} else {
			GameScript.ObjectMoveOut(GO["hint_more_hint_before"]);
			GameScript.ObjectMoveIn(GO["hint_more_hint_after"]);
		}
		// The analytics flag makes this event go out once per hint number.
		if (!Globals.analytics["hint" + HintList.hintNumber]) {
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "hint", "" + HintList.hintNumber);
			Globals.analytics["hint" + HintList.hintNumber] = true;
		}
	}

	public static void SetAdPosition() {
		AdManager adManager = AdManager.GetInstance();

		adManager.HideAll();
		adManager.ShowSelect("IMobileIconAd_bottom", "DornetroBannerAd");
		adManager.Get("IMobileIconAd_bottom").Move(0, -362);
		adManager.Get("DornetroBannerAd").Move(0, -504);
	}
}
