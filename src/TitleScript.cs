/*
 * Binds the title buttons. Start, continue and hint each go to HintPop first. OnClick_Start and
 * OnClick_Continue are public and are not bound to any button in this class; they reset or reload
 * the state and then enter the game through StartGame.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// タイトル画面。どのボタンも先にポイントサーバーを確認する（HintPop の ConnectConf）。
/// </summary>
public class TitleScript : MonoBehaviour {

	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

	public static void Initialize() {
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Title"]);
		ClickEvent.SetOnClickEvent(GO["title_start"], () => {
			HintPop.StartConnectConf();
		});
		ClickEvent.SetOnClickEvent(GO["title_continue"], () => {
			HintPop.ContinueConnectConf();
		});
		ClickEvent.SetOnClickEvent(GO["title_hint"], () => {
			HintPop.HintConnectConf();
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["TitlePop"].transform.Find("titlepop_batsu"), () => {
			Control.subLayouts["TitlePop"].SetActive(false);
		});
	}

	public static void OnClick_Start() {
		// NewGame resets progress and the bag but keeps found coins and bought hints.
		Globals.NewGame();
		StartGame();
	}

	public static void OnClick_Continue() {
		// Reads the saved room, flags and items back over the current values.
		Globals.Load();
		StartGame();
	}

	/// <summary>
	/// タイトルを閉じて今の部屋へ
	/// </summary>
	private static void StartGame() {
		// Game is shown before the room layouts are switched. SetActiveRoomLayout also saves, so
		// entering the game writes the current state at once.
		Control.subLayouts["Title"].SetActive(false);
		Control.subLayouts["Game"].SetActive(true);
		GameScript.ChangeTexture();
		GameScript.SetActiveRoomLayout();
		GameScript.ParcentageImage();
		GameScript.SetItemImage();
		GameScript.SetAdPosition();
	}
}
