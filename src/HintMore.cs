/*
 * Shows the second hint for HintList.hintNumber as an image "hint_more_N". Its back buttons return
 * to the first hint or to the list, and both of those screens close this one.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// もっとヒント（HintList.hintNumber の2つ目のヒント）
/// </summary>
public class HintMore {

	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	public static void Initialize() {
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["HintMore"]);
		ClickEvent.SetOnClickEvent(GO["hint_more_back"], () => {
			Hint.DisplayHint();
		});
		ClickEvent.SetOnClickEvent(GO["hint_more_back_list"], () => {
			HintList.DisplayHintList();
		});
	}

	/// <summary>
	/// Hides Hint and HintList first, so this is the only hint screen left shown.
	/// </summary>
	public static void DisplayMoreHint() {
		HintPop.NowPoint();
		Control.subLayouts["Hint"].SetActive(false);
		Control.subLayouts["HintList"].SetActive(false);
		Control.subLayouts["HintMore"].SetActive(true);
		ImageUtils.ChangeSprite(GO["hint_more_text"], "hint_more_" + HintList.hintNumber);
	}

	/// <summary>
	/// ヒント画面と同じ広告配置
	/// </summary>
	public static void SetAdPosition() {
		Hint.SetAdPosition();
	}
}
