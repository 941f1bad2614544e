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

	public static void DisplayMoreHint() {
		HintPop.NowPoint();
		Control.subLayouts["Hint"].SetActive(false);
		Control.subLayouts["HintList"].SetActive(false);
		Control.subLayouts["HintMore"].SetActive(true);
		ImageUtils.ChangeSprite(GO["hint_more_text"], "hint_more_" + HintList.hintNumber);
	}

	public static void SetAdPosition() {
		AdManager adManager = AdManager.GetInstance();

		adManager.HideAll();
		adManager.ShowSelect("IMobileIconAd_bottom", "DornetroBannerAd");
		adManager.Get("IMobileIconAd_bottom").Move(0, -362);
		adManager.Get("DornetroBannerAd").Move(0, -504);
	}
}
