/*
 * Drives room 5 of the game. Initialize looks up the room layout and five detail sub-layouts, maps
 * their descendant objects by name into static dictionaries, and attaches click handlers that open
 * detail views, use selected items or advance a four-digit panel puzzle. Progress is kept in the
 * shared Globals.flags and Globals.coinFlags tables. Each handler updates a flag and then calls
 * ChangeImagesByFlag, which re-derives every object's visibility and position from those flags.
 * OnChangeRoom resets the view each time the room is entered. Initialize must run first, because
 * every other method reads the layouts and dictionaries it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;


/// <summary>
/// 部屋5
/// </summary>
public class Room5 : MonoBehaviour
{

	/// <summary>
	/// Maps each descendant name of the "Room5" layout to its object. Every lookup below uses an
	/// exact key, so renaming an object in the scene without updating these strings throws
	/// KeyNotFoundException at the lookup.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static GameObject detailLayout1;
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static GameObject detailLayout2;
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static GameObject detailLayout3;
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static GameObject detailLayout4;
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	public static GameObject detailLayout5;
	public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();

	/// <summary>
	/// Digits shown on the puzzle panels number1 to number4, one per index 1 to 4, each kept in the
	/// range 1 to 6. Index 0 is never read. The array is static, so its values persist until
	/// R5_PanelQuestResetPanel or a click changes them.
	/// </summary>
	public static int[] panel = { 0, 1, 1, 1, 1 };

	public static void Initialize()
	{
		// フィールド以外の要素の読み込み
		detailLayout1 = Control.subLayouts["Room5Detail1"];
		detailLayout2 = Control.subLayouts["Room5Detail2"];
		detailLayout3 = Control.subLayouts["Room5Detail3"];
		detailLayout4 = Control.subLayouts["Room5Detail4"];
		detailLayout5 = Control.subLayouts["Room5Detail5"];
	
		// フィールドの子孫オブジェクトを名前にして、配列に入れる。
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts ["Room5"]);
		// Each call replaces the dictionary declared above, so the handlers registered later look
		// up objects in these freshly built maps.
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject (detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject (detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject (detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject (detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject (detailLayout5);

		// ヒントコイン獲得イベントクリック関数
		ClickEvent.SetOnClickEvent (GO_detail4[ "hint_coin7"], delegate() {
			// UPCoin receives two callbacks: the first grants hint coin 7 through HintCoin7Get,
			// and the second activates the TitlePop layout instead. The same pattern repeats for
			// coins 8 and 9.
			HintPop.UPCoin (HintPop.coinGet, delegate() {
				HintCoin7Get ();
			}, delegate() {
				Control.subLayouts ["TitlePop"].SetActive (true);
			});
		});
		ClickEvent.SetOnClickEvent (GO[ "hint_coin8"], delegate() {
			HintPop.UPCoin (HintPop.coinGet, delegate() {
				HintCoin8Get ();
			}, delegate() {
				Control.subLayouts ["TitlePop"].SetActive (true);
			});
		});
		ClickEvent.SetOnClickEvent (GO_detail5[ "hint_coin9"], delegate() {
			HintPop.UPCoin (HintPop.coinGet, delegate() {
				HintCoin9Get ();
			}, delegate() {
				Control.subLayouts ["TitlePop"].SetActive (true);
			});
		});

		// クリックイベント指定
		// ふすまの詳細イベント
		for (var i = 1; i <= 2; i++) {
			// The key is concatenated while the loop runs, so room5_scar_left1 and
			// room5_scar_left2 both get a handler that opens detail layout 1. ChangeImagesByFlag
			// shows only one of them at a time, depending on whether the left side has been cut.
			ClickEvent.SetOnClickEvent (GO["room5_scar_left" + i], delegate() {
				GameScript.SetDetailModeArrow ();
				detailLayout1.SetActive(true);
			});
		}
		ClickEvent.SetOnClickEvent (GO_detail1[ "room5detail1_scar1"], delegate() {
			OnClickDetail_ScissorsUse_Left();
		});
		for (var i = 1; i <= 2; i++) {
			ClickEvent.SetOnClickEvent (GO["room5_scar_right" + i], delegate() {
				GameScript.SetDetailModeArrow ();
				detailLayout2.SetActive(true);
			});
		}
		ClickEvent.SetOnClickEvent (GO_detail2[ "room5detail2_scar1"], delegate() {
			OnClickDetail_ScissorsUse_Right();
		});
		// tree
		ClickEvent.SetOnClickEvent (GO["room5_tree"], delegate() {
			GameScript.SetDetailModeArrow ();
			detailLayout3.SetActive(true);
		});
		// table
		ClickEvent.SetOnClickEvent (GO["room5_table"], delegate() {
			GameScript.SetDetailModeArrow ();
			detailLayout4.SetActive(true);
		});

		// 箱の詳細イベント
		for (var i = 1; i <= 4; i++) {
			// All four box states, quest_box1 to quest_box4, open the same detail layout 5. Only
			// the one matching the current progress is moved in.
			ClickEvent.SetOnClickEvent (GO["room5_quest_box" + i], delegate() {
				GameScript.SetDetailModeArrow ();
				detailLayout5.SetActive(true);
			});
		}
		ClickEvent.SetOnClickEvent (GO_detail5[ "room5detail5_panel3_hole"], delegate() {
			OnClickDetail_DiceUse();
		});
		for (var i = 1; i <= 4; i++) {
			// The copy is required because the delegate runs after the loop. The for-loop variable
			// is shared across iterations, and it ends at 5, so without the copy every panel would
			// call R5_PanelQuestClickPanel(5) and index past the end of the five-element panel
			// array.
			var i_copy = i;
			ClickEvent.SetOnClickEvent (GO_detail5["number" + i_copy], delegate() {
				// Once the puzzle is cleared, panel clicks do nothing. R5_PanelQuestClickPanel
				// repeats this check and also requires item5Use.
				if (Globals.flags["R5_PanelQuestClear"] == false) {
					R5_PanelQuestClickPanel (i_copy);
				}
			});
		}
		// The OK button only judges the answer before the puzzle is cleared. After clearing,
		// ChangeImagesByFlag hides the button once answer_after is tapped.
		ClickEvent.SetOnClickEvent (GO_detail5[ "room5detail5_button_ok"], delegate() {
			if (Globals.flags["R5_PanelQuestClear"] == false) {
				R5_PanelQuestClearJudge ();
			}
		});
		ClickEvent.SetOnClickEvent (GO_detail5[ "answer_after"], delegate() {
			OnClickDetail_AnswerAfterTap();
		});
		ClickEvent.SetOnClickEvent (GO_detail5[ "room5detail5_hairpin"], delegate() {
			OnClickDetail_HairpinGet();
		});

		ClickEvent.SetOnClickEvent (GO_detail4[ "room5detail4_orange"], delegate() {
			GameScript.StartEventMode (new string[] { "text みかんがいっぱいです@ charlotte_warai" });
		});
		ClickEvent.SetOnClickEvent (GO_detail3[ "room5detail3_tree"], delegate() {
			GameScript.StartEventMode (new string[] { "text 立派な盆栽ですね@ charlotte_hohoemi" });
		});
		ClickEvent.SetOnClickEvent (GO_detail2[ "room5detail2_hint"], delegate() {
			GameScript.StartEventMode (new string[] { "text この数字は何でしょう？@ charlotte_odoroki" });
		});
		ClickEvent.SetOnClickEvent (GO_detail1[ "room5detail1_scar2"], delegate() {
			GameScript.StartEventMode (new string[] { "text 何も無いですね@ charlotte_naki" });
		});
	}

	/// <summary>
	/// 部屋移動時の初期化処理
	/// </summary>
	public static void OnChangeRoom()
	{
		// All detail views are hidden, so entering the room always starts on the main view.
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		detailLayout5.SetActive(false);

		// The panels are reset first, so a half-entered wrong answer does not survive leaving and
		// re-entering. The visuals are then rebuilt from the flags.
		R5_PanelQuestResetPanel ();
		GameScript.SetRoomLeftOnlyModeArrow ();
		ChangeImagesByFlag ();
	}

	void Loop (){}



	/// <summary>
	/// 画像をフラグの状態に合わせて変更する
	/// </summary>
	public static void ChangeImagesByFlag() {
		// An uncollected coin sits at its visible spot. A collected coin is moved to x 1500, out
		// of its place in the layout, rather than deactivated.
		if (Globals.coinFlags["hintCoin7Get"] == false) {
			// NOT済（赤）
			GO_detail4 [ "hint_coin7"].transform.localPosition = new Vector3(-175f, 25f, 0f);
		} else {
			// GET済（青）
			GO_detail4 [ "hint_coin7"].transform.localPosition = new Vector3(1500f, 0f, 0f);
		}
		if (Globals.coinFlags["hintCoin8Get"] == false) {
			// NOT済（赤）
			GO [ "hint_coin8"].transform.localPosition = new Vector3(255f, -65f, 0f);
		} else {
			// GET済（青）
			GO[ "hint_coin8"].transform.localPosition = new Vector3(1500f, 0f, 0f);
		}
		if (Globals.coinFlags["hintCoin9Get"] == false) {
			// NOT済（赤）
			GO_detail5[ "hint_coin9"].transform.localPosition = new Vector3(10f, 165f, 0f);
		} else {
			// GET済（青）
			GO_detail5[ "hint_coin9"].transform.localPosition = new Vector3(1500f, 0f, 0f);
		}

		// ふすま左
		if (Globals.flags["item8Use_Scar_5l"] == false) {
			// NOT済（赤）
			GameScript.ObjectMoveIn (GO["room5_scar_left1"]);
			// The room shows the uncut object (left1) until item 8 is used on the left side, then
			// the cut object (left2). The right side below follows the same rule with its own
			// flag.
			GameScript.ObjectMoveOut (GO["room5_scar_left2"]);
		} else {
			// GET済（青）
			GameScript.ObjectMoveOut (GO["room5_scar_left1"]);
			GameScript.ObjectMoveIn (GO["room5_scar_left2"]);
		}
		// ふすま右
		if (Globals.flags["item8Use_Scar_5r"] == false) {
			// NOT済（赤）
			GameScript.ObjectMoveIn (GO["room5_scar_right1"]);
			GameScript.ObjectMoveOut (GO["room5_scar_right2"]);
		} else {
			// GET済（青）
			GameScript.ObjectMoveOut (GO["room5_scar_right1"]);
			GameScript.ObjectMoveIn (GO["room5_scar_right2"]);
		}
		// quest_box
		if (Globals.flags["item5Use"] == false) {
			// NOT済（赤）
			GameScript.ObjectMoveIn (GO["room5_quest_box1"]);
			GameScript.ObjectMoveOut (GO["room5_quest_box2"]);
			GameScript.ObjectMoveOut (GO["room5_quest_box3"]);
			GameScript.ObjectMoveOut (GO["room5_quest_box4"]);
		} else {
			// GET済（青）
			GameScript.ObjectMoveOut (GO["room5_quest_box1"]);
			// The box advances through four states. Box1 shows before the dice is placed. Box2
			// shows after placement until the puzzle is solved. Box3 shows after solving until the
			// hairpin is taken. Box4 shows after that.
			if (Globals.flags["R5_PanelQuestClear"] == false) {
				GameScript.ObjectMoveIn (GO["room5_quest_box2"]);
				GameScript.ObjectMoveOut (GO["room5_quest_box3"]);
				GameScript.ObjectMoveOut (GO["room5_quest_box4"]);
			} else {
				GameScript.ObjectMoveOut (GO["room5_quest_box2"]);
				if (Globals.flags["item6Get"] == false) {
					GameScript.ObjectMoveIn (GO["room5_quest_box3"]);
					GameScript.ObjectMoveOut (GO["room5_quest_box4"]);
				} else {
					GameScript.ObjectMoveOut (GO["room5_quest_box3"]);
					GameScript.ObjectMoveIn (GO["room5_quest_box4"]);
				}
			}
		}

		// スキャーの詳細左
		if (Globals.flags["item8Use_Scar_5l"] == false) {
			// NOT済（赤）
			GameScript.ObjectMoveIn (GO_detail1[ "room5detail1_scar1"]);
			GameScript.ObjectMoveOut (GO_detail1[ "room5detail1_scar2"]);
		} else {
			// GET済（青）
			GameScript.ObjectMoveOut (GO_detail1[ "room5detail1_scar1"]);
			GameScript.ObjectMoveIn (GO_detail1[ "room5detail1_scar2"]);
		}
		// スキャーの詳細右
		if (Globals.flags["item8Use_Scar_5r"] == false) {
			// NOT済（赤）
			GameScript.ObjectMoveIn (GO_detail2[ "room5detail2_scar1"]);
			GameScript.ObjectMoveOut (GO_detail2[ "room5detail2_scar2"]);
			// The hint object in detail 2 only appears once the right side has been cut.
			GameScript.ObjectMoveOut (GO_detail2[ "room5detail2_hint"]);
		} else {
			// GET済（青）
			GameScript.ObjectMoveOut (GO_detail2[ "room5detail2_scar1"]);
			GameScript.ObjectMoveIn (GO_detail2[ "room5detail2_scar2"]);
			GameScript.ObjectMoveIn (GO_detail2[ "room5detail2_hint"]);
		}

		// 箱の詳細1
		if (Globals.flags["item5Use"] == false) {
			// NOT済（赤）
			GameScript.ObjectMoveIn (GO_detail5[ "room5detail5_panel3_hole"]);
			// Panel number3 is parked at x 1500 until item 5 fills the hole, then placed at (89,
			// 25). Together with the item5Use check in R5_PanelQuestClickPanel, this means no
			// panel can change before the hole is filled.
			GO_detail5[ "number3"].transform.localPosition = new Vector3 (1500f, 0f, 0f);
		} else {
			// GET済（青）
			GameScript.ObjectMoveOut (GO_detail5[ "room5detail5_panel3_hole"]);
			GO_detail5[ "number3"].transform.localPosition = new Vector3 (89f, 25f, 0f);
		}
		// 箱の詳細2
		if (Globals.flags["R5_PanelQuestClear"] == false) {
			// 解く前
			GameScript.ObjectMoveOut (GO_detail5[ "answer_after"]);
		} else if (Globals.flags["afterTap"] == false) {
			// 解答表示前
			GameScript.ObjectMoveIn (GO_detail5[ "answer_after"]);
		} else {
			// 解答表示後
			GameScript.ObjectMoveOut (GO_detail5[ "answer_after"]);
		}
		// The door and OK button stay until answer_after has been tapped. After the tap, the
		// hairpin shows only while item 6 has not yet been taken.
		if (Globals.flags["afterTap"] == false) {
			// 解く前
			GameScript.ObjectMoveIn (GO_detail5[ "room5detail5_door"]);
			GameScript.ObjectMoveIn (GO_detail5[ "room5detail5_button_ok"]);
			GameScript.ObjectMoveOut (GO_detail5[ "room5detail5_hairpin"]);
		} else {
			// 解答表示後
			GameScript.ObjectMoveOut (GO_detail5[ "room5detail5_door"]);
			GameScript.ObjectMoveOut (GO_detail5[ "room5detail5_button_ok"]);
			if (Globals.flags["item6Get"] == false) {
				GameScript.ObjectMoveIn (GO_detail5[ "room5detail5_hairpin"]);
			} else {
				GameScript.ObjectMoveOut (GO_detail5[ "room5detail5_hairpin"]);
			}
		}
	}



	/// <summary>
	/// ヒントコイン7取得
	/// </summary>
	public static void HintCoin7Get ()
	{
		// The flag is set before ChangeImagesByFlag runs, so the refresh moves this coin away. The
		// shared hintCoin count goes up by one on each call.
		Globals.coinFlags["hintCoin7Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts ["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/hintcoin");
		GameScript.StartEventMode (new string[] { "textonly ヒントコインを入手しました@" });
		ChangeImagesByFlag ();
		// ゲームアナリティクスにイベントを送信する
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","coin","7");
	}
	
	/// <summary>
	/// ヒントコイン8取得
	/// </summary>
	public static void HintCoin8Get ()
	{
		// Same sequence as coin 7, using coin 8's flag, which moves the coin on the main room
		// layout.
		Globals.coinFlags["hintCoin8Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts ["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/hintcoin");
		GameScript.StartEventMode (new string[] { "textonly ヒントコインを入手しました@" });
		ChangeImagesByFlag ();
		// ゲームアナリティクスにイベントを送信する
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","coin","8");
	}
	
	/// <summary>
	/// ヒントコイン9取得
	/// </summary>
	public static void HintCoin9Get ()
	{
		// Same sequence as coin 7, using coin 9's flag, which moves the coin in detail layout 5.
		Globals.coinFlags["hintCoin9Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts ["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/hintcoin");
		GameScript.StartEventMode (new string[] { "textonly ヒントコインを入手しました@" });
		ChangeImagesByFlag ();
		// ゲームアナリティクスにイベントを送信する
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","coin","9");
	}




	/// <summary>
	/// 	詳細画面の箱の穴をクリック
	/// </summary>
	public static void OnClickDetail_DiceUse(){
		// Succeeds only when item 5 is the selected item. On success the item leaves the
		// inventory, item5Use is set, and the percentage count rises by 1. With any other
		// selection, only a message event starts and no state changes.
		if (Globals.selectedItem==5) {
			GameScript.LostItem (5);
			Globals.flags ["item5Use"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/mono_in");
			GameScript.StartEventMode (new string[]{ "text ぴったりはまりました。@ charlotte_warai" });

			// パーセンテージの加算 + 表示更新
			Globals.count ["parcentage"] += 1;
			// Redraws the percentage display after the count change above.
			GameScript.ParcentageImage ();
			// ゲームアナリティクスにイベントを送信する
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","3");
		} else {
			GameScript.StartEventMode (new string[]{ "text 一つ足りませんね…@ charlotte_naki" });
		}
	}

	/// <summary>
	/// 解答後
	/// </summary>
	public static void OnClickDetail_AnswerAfterTap(){
		// Setting afterTap makes the following ChangeImagesByFlag hide answer_after, the door and
		// the OK button, and show the hairpin if item 6 is not yet taken.
		Globals.flags ["afterTap"] = true;
		ChangeImagesByFlag ();
		Sound.PlaySE ("Sound/zugon");
	}

	/// <summary>
	/// かんざし取得
	/// </summary>
	public static void OnClickDetail_HairpinGet(){
		// When itemAll is true, nothing is granted and the hairpin stays in place. Only the
		// inventory-full message is shown.
		if (Globals.flags["itemAll"] == false) {
			GameScript.GetItem (6);
			Globals.flags["item6Get"] = true;
			ChangeImagesByFlag ();
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find("item"), "item_get_6");
			Control.subLayouts ["ItemGet"].SetActive (true);
			Sound.PlaySE ("Sound/item_get");
			// The event script has two entries: a text line, then a command string that follows
			// it.
			GameScript.StartEventMode (new string[] { 
				"text かんざしが入ってました。@ charlotte_hohoemi",
				"changeimagesbyflag()"
			});

			// パーセンテージの加算 + 表示更新
			Globals.count ["parcentage"] += 1;
			GameScript.ParcentageImage ();
		} else {
			GameScript.StartEventMode (new string[] { 
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
			});
		}
	}


	#region ふすま
/// <summary>
/// 左スキャー
/// </summary>
	public static void OnClickDetail_ScissorsUse_Left(){
		// Succeeds only when item 8 is selected. It sets the left-side flag, and nothing in the
		// shown code clears it. ChangeImagesByFlag then swaps both the room object and the detail
		// object.
		if (Globals.selectedItem == 8) {
			Globals.flags["item8Use_Scar_5l"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/cutting");
			GameScript.StartEventMode (new string[]{ "text よいしょ@ charlotte_warai" });
		} else {  
			GameScript.StartEventMode (new string[] { "text 畳が破れてる@ charlotte_komari" });
		}
	}
	
	/// <summary>
	/// 右スキャー
	/// </summary>
	public static void OnClickDetail_ScissorsUse_Right(){
		// Same as the left side but with the right-side flag. The refresh here also reveals
		// room5detail2_hint.
		if (Globals.selectedItem == 8) {
			Globals.flags["item8Use_Scar_5r"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/cutting");
			GameScript.StartEventMode (new string[]{ "text よいしょ@ charlotte_warai" });
		} else {  
			GameScript.StartEventMode (new string[] { "text 畳が破れてる@ charlotte_komari" });
		}
	}
	#endregion


	#region PanelQuest
	/// <summary>
	/// パネル問題のパネルをリセットする
	/// </summary>
	public static void R5_PanelQuestResetPanel() {
		// Before clearing, every panel returns to 1. After clearing, the panels are forced to the
		// solution 1, 3, 2, 3, so the solved box keeps showing the answer.
		if (Globals.flags["R5_PanelQuestClear"] == false) {
			panel [1] = 1;
			panel [2] = 1;
			panel [3] = 1;
			panel [4] = 1;
			R5_PanelQuestSetPanelImage ();
		} else {
			panel[1] = 1;
			panel[2] = 3;
			panel[3] = 2;
			panel[4] = 3;
			R5_PanelQuestSetPanelImage ();
		}
	}
	
	/// <summary>
	/// パネル問題のパネルをクリック
	/// </summary>
	public static void R5_PanelQuestClickPanel(int panelNumber) {
		// Both conditions must hold: the puzzle is unsolved and the dice has been placed. Example:
		// panel[2] = 6, a click makes it 7, which is greater than 6, so it wraps back to 1.
		if (Globals.flags["R5_PanelQuestClear"] == false && Globals.flags["item5Use"] == true) {
			panel [panelNumber]++;	// 変更
			if (panel [panelNumber] > 6) {	// 最大値を上回っていたら1に戻す
				panel [panelNumber] = 1;
			}
			R5_PanelQuestSetPanelImage ();	// 画像を張り替える
			Sound.PlaySE ("Sound/put_hi");
		} else {
			// クリアしていたら何もしない
		}
	}
	/// <summary>
	/// パネル問題のパネルの画像を設定する
	/// </summary>
	public static void R5_PanelQuestSetPanelImage() {
		// The sprite name is built from the digit. For example, panel[3] = 2 selects
		// "room5detail5_number2".
		ImageUtils.ChangeSprite (GO_detail5["number1"], "room5detail5_number" + panel[1]);
		ImageUtils.ChangeSprite (GO_detail5["number2"], "room5detail5_number" + panel[2]);
		ImageUtils.ChangeSprite (GO_detail5["number3"], "room5detail5_number" + panel[3]);
		ImageUtils.ChangeSprite (GO_detail5["number4"], "room5detail5_number" + panel[4]);
	}
	/// <summary>
	/// パネル問題のパネルのクリア判定
	/// </summary>
	public static void R5_PanelQuestClearJudge() {
		// The only accepted answer is 1, 3, 2, 3 on panels 1 to 4. It sets the clear flag, adds 3
		// to the percentage count and sends an analytics event. Any other combination calls
		// R5_PanelQuestResetPanel, which sets all four panels back to 1 because the clear flag is
		// still false.
		if (panel[1] == 1 && panel[2] == 3 && panel[3] == 2 && panel[4] == 3) {
			// クリア時
			Globals.flags["R5_PanelQuestClear"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE ("Sound/key_open");
			GameScript.StartEventMode(new string[] { "text やりました！！@ charlotte_warai" });
			// パーセンテージの加算 + 表示更新
			Globals.count["parcentage"] += 3;
			GameScript.ParcentageImage();
			// ゲームアナリティクスにイベントを送信する
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","4");
		} else {
			// ミス時は元に戻す
			R5_PanelQuestResetPanel();
		}
	}
	#endregion



}
