/*
 * When the scene starts, registers each direct child of the root under its name in
 * Control.subLayouts, loads the save, initializes every screen, then shows only Title. Saves the
 * state again when the application quits.
 */
using UnityEngine;

/// <summary>
/// シーンのルートに付く。子がレイアウト。
/// </summary>
public class MainScript : MonoBehaviour {

	void Start() {
		// Emptying the table first means it holds only this scene's children.
		Control.subLayouts.Clear();
		foreach (Transform child in transform) {
			// Two children with the same name keep only the one that comes later.
			Control.subLayouts[child.gameObject.name] = child.gameObject;
		}
		// 見つけたコインと買ったヒントは前回のセーブから
		Globals.Load();

		// Every Initialize indexes Control.subLayouts, so they all run after the layouts are
		// registered.
		GameScript.Initialize();
		TitleScript.Initialize();
		Hint.Initialize();
		HintList.Initialize();
		HintMore.Initialize();
		HintPop.Initialize();
		ItemGet.Initialize();
		Room1.Initialize();
		Room2.Initialize();
		Room3.Initialize();
		Room4.Initialize();
		Room5.Initialize();
		Room6.Initialize();
		Room7.Initialize();

		// Hiding runs after every Initialize, leaving Title as the only layout shown.
		foreach (GameObject layout in Control.subLayouts.Values) {
			layout.SetActive(false);
		}
		Control.subLayouts["Title"].SetActive(true);
	}

	public static void launchOfferWall_metaps() {
		OfferWall.Open();
	}

	void OnApplicationQuit() {
		Globals.Save();
	}
}
