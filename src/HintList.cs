/*
 * Shows the hint list five entries per page and sends a tapped entry to the hint view or to a coin
 * panel. page and hintNumber are shared static state: page sets which numbers the five buttons
 * stand for, and hintNumber tells the hint and more-hint screens which hint to show. Buttons past
 * Globals.hintAll are moved off-screen with GameScript.ObjectMoveOut and brought back with
 * ObjectMoveIn.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// ヒント一覧。1ページに5つ。
/// </summary>
public class HintList {

	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	/// <summary>
	/// 1-based hint number, shared with Hint and HintMore.
	/// </summary>
	public static int hintNumber = 1;
	public static int page = 1;
	private static int hintPerPage = 5;

	public static void Initialize() {
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["HintList"]);
		for (int i = 1; i <= hintPerPage; i++) {
			int i_copy = i;
			ClickEvent.SetOnClickEvent(GO["hint_list" + i_copy], () => {
				// With 13 hints, page 3 button 3 stands for (3 - 1) * 5 + 3 = 13.
				OnClick_Hint((page - 1) * hintPerPage + i_copy);
			});
		}
		ClickEvent.SetOnClickEvent(GO["hint_list_before"], () => {
			if (page > 1) {
				page--;
				DisplayHintList();
			}
		});
		ClickEvent.SetOnClickEvent(GO["hint_list_next"], () => {
			// Next is allowed only while page * 5 < hintAll; with 13 hints that allows pages 1 to
			// 3.
			if (page * hintPerPage < Globals.hintAll) {
				page++;
				DisplayHintList();
			}
		});
		//部屋に残っているヒントコインの数
		ClickEvent.SetOnClickEvent(GO["hint_list_coin"], () => {
			// Shows the complete panel once the number of found coins reaches
			// HintPop.hintCoinRest_default, and the remaining-coins panel otherwise.
			if (Globals.coinCount["hintCoin"] >= HintPop.hintCoinRest_default) {
				HintPop.DisplayCoinComp();
			} else {
				HintPop.DisplayCoinRest();
			}
		});
		ClickEvent.SetOnClickEvent(GO["hint_list_back"], () => {
			// Restores the game's ad layout before closing; page is kept for the next visit.
			GameScript.SetAdPosition();
			Control.subLayouts["HintList"].SetActive(false);
		});
	}

	public static void DisplayHintList() {
		SetAdPosition();
		HintPop.NowPoint();
		// Hint and HintMore are closed so that only the list is shown.
		Control.subLayouts["Hint"].SetActive(false);
		Control.subLayouts["HintMore"].SetActive(false);
		Control.subLayouts["HintList"].SetActive(true);
		for (int i = 1; i <= hintPerPage; i++) {
			int number = (page - 1) * hintPerPage + i;
			// On page 3, hints 11 to 13 are drawn and buttons 4 and 5 are moved out.
			if (number > Globals.hintAll) {
				GameScript.ObjectMoveOut(GO["hint_list" + i]);
			} else {
				GameScript.ObjectMoveIn(GO["hint_list" + i]);
				// "hint_list_N" once the hint is bought, "hint_list_N_lock" before.
				ImageUtils.ChangeSprite(GO["hint_list" + i], "hint_list_" + number + (Globals.coinFlags["coinUse_Hint" + number] ? "" : "_lock"));
			}
		}
	}

	/// <summary>
	/// 開いていれば表示、閉じていればコインが足りるかで使う／もらうパネル
	/// </summary>
	private static void OnClick_Hint(int number) {
		// Set first, because whichever screen opens next reads it.
		hintNumber = number;
		if (Globals.coinFlags["coinUse_Hint" + number]) {
			Hint.DisplayHint();
		} else if (HintPop.coinCount < HintPop.coinUseHint) {
			HintPop.DisplayCoinGet_Hint();
		} else {
			HintPop.DisplayCoinUse_Hint();
		}
	}

	/// <summary>
	/// ヒント画面と同じ広告配置
	/// </summary>
	public static void SetAdPosition() {
		Hint.SetAdPosition();
	}
}
