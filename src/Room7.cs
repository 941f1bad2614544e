/*
 * Runs one room of an escape-style puzzle game. Every method is static, and all state lives in
 * shared global flag and counter dictionaries and in two puzzle arrays. Initialize must run first:
 * it caches the room's layouts and child objects and wires each clickable object to a handler.
 * Click handlers change flags, counters or puzzle arrays, then call ChangeImagesByFlag, which
 * moves every object in or out to match the flags. OnChangeRoom resets the detail views and both
 * puzzles, redraws the room, and plays a story event the first time only.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room7 : MonoBehaviour
{
	//シーンで関連付けるゲームオブジェクト
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	/// <summary>
	/// Maps child object names to objects for the main room layout; the empty instance is replaced
	/// in Initialize. The GO_detail maps do the same for detail layouts 1 to 4, and handlers index
	/// them with literal names such as "room7_box1".
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	/// <summary>
	/// On/off state of the nine bamboo-puzzle tiles at indices 1 to 9; index 0 is never read or
	/// written.
	/// </summary>
	public static int[] bamboo_panel = new int[10];
	/// <summary>
	/// Digit (0 to 9) shown on each of the four number tiles at indices 1 to 4; index 0 is never
	/// read or written.
	/// </summary>
	public static int[] panel = new int[5];
	/// <summary>
	/// Needs Control.subLayouts to hold "Room7" and "Room7Detail1" to "Room7Detail4", and each
	/// layout to hold the named children; a missing key throws KeyNotFoundException from the
	/// dictionary indexer.
	/// </summary>
	public static void Initialize()
	{
		detailLayout1 = Control.subLayouts ["Room7Detail1"];
		detailLayout2 = Control.subLayouts ["Room7Detail2"];
		detailLayout3 = Control.subLayouts ["Room7Detail3"];
		detailLayout4 = Control.subLayouts ["Room7Detail4"];
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts ["Room7"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject (detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject (detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject (detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject (detailLayout4);
		ClickEvent.SetOnClickEvent (GO ["room7_box1"], delegate {
			OnClick_CoinUse ();
		});
		ClickEvent.SetOnClickEvent (GO ["room7_jewel"], delegate {
			OnClick_JewelGet ();
		});
		// The five bamboo targets are looked up by path under the "bamboo" child of the room
		// layout, not through the GO map.
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo11"), delegate {
			OnClickDetail_Ax1Use ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo21"), delegate {
			OnClickDetail_Ax2Use ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo31"), delegate {
			OnClickDetail_Ax3Use ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo41"), delegate {
			OnClickDetail_Ax4Use ();
		});
		ClickEvent.SetOnClickEvent (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo51"), delegate {
			OnClickDetail_Ax5Use ();
		});
		ClickEvent.SetOnClickEvent (GO ["room7_fusuma1"], delegate {
			OnClick_FamiryCrestOpen ();
		});
		ClickEvent.SetOnClickEvent (GO ["room7_fusuma2"], delegate {
			OnClick_Escape ();
		});
		// Opening a detail view first switches the arrow mode, then activates the layout; detail 3
		// and detail 4 follow the same pattern.
		ClickEvent.SetOnClickEvent (GO ["room7_box2"], delegate {
			GameScript.SetDetailModeArrow ();
			detailLayout1.SetActive (true);
		});
		ClickEvent.SetOnClickEvent (GO_detail1 ["room7detail1_cloth"], delegate {
			OnClickDetail_ClothGet ();
		});
		// The delegate here never reads i, so no per-iteration copy is needed; i is used only in
		// the Find path, which runs right away.
		for (int i = 1; i <= 2; i++) {
			ClickEvent.SetOnClickEvent (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_quest_paper" + i), delegate {
				GameScript.SetDetailModeArrow ();
				detailLayout2.SetActive (true);
			});
		}
		for (int i = 1; i <= 9; i++) {
			// A C# for-loop variable is shared across iterations, so without this copy every
			// delegate would see i after the loop ends (10). It would then index bamboo_panel[10],
			// which is out of range for the 10-element array.
			int i_copy = i;
			ClickEvent.SetOnClickEvent (GO_detail2 ["panel" + i], delegate {
				if (Globals.flags ["R7_BambooQuestClear"] == false) {
					R7_BambooQuestClickPanel (i_copy);
				}
			});
		}
		ClickEvent.SetOnClickEvent (GO ["room7_picture_frame"], delegate {
			GameScript.SetDetailModeArrow ();
			detailLayout3.SetActive (true);
		});
		ClickEvent.SetOnClickEvent (GO_detail3 ["room7detail3_quest_panel1"], delegate {
			GameScript.SetDetailModeArrow ();
			detailLayout3.SetActive (false);
			detailLayout4.SetActive (true);
		});
		for (int i = 1; i <= 4; i++) {
			// Same copy for the same reason; without it every tile would pass 5, which is past the
			// end of the 5-element panel array.
			int i_copy = i;
			ClickEvent.SetOnClickEvent (GO_detail4 ["number" + i], delegate {
				if (Globals.flags ["R7_PanelQuestClear"] == false) {
					R7_PanelQuestClickPanel (i_copy);
				}
			});
		}
		ClickEvent.SetOnClickEvent (GO_detail4 ["room7detail4_button_ok"], delegate {
			if (Globals.flags ["R7_PanelQuestClear"] == false) {
				R7_PanelQuestClearJudge ();
			}
		});
	}

	/// <summary>
	/// Called on each entry into the room. It closes all four detail views and resets both puzzles,
	/// so an unsolved puzzle's tile progress is lost whenever the player leaves and returns.
	/// </summary>
	public static void OnChangeRoom(){
		detailLayout1.SetActive (false);
		detailLayout2.SetActive (false);
		detailLayout3.SetActive (false);
		detailLayout4.SetActive (false);
		R7_BambooQuestResetPanel ();
		R7_PanelQuestResetPanel ();
		GameScript.SetRoomBackOnlyModeArrow ();
		ChangeImagesByFlag ();
		// The event script ends by setting storyEvent4 to true, so this dialogue plays only on the
		// first entry; the script's final command redraws the room afterwards.
		if (Globals.flags ["storyEvent4"] == false) {
			GameScript.StartEventMode (new string[]{
				"voice 27",
				"textbig まさか私の考えた謎を解かれてしまうとは…@ kyouka_naki",
				"voice 28",
				"textbig 一緒に月に帰りましょう@ charlotte_komari",
				"voice 29",
				"textbig まさかこれで終わりだと思いましたか？？@ kyouka_niga",
				"voice 30",
				"textbig ここから先は、竹から出てから考えた謎です。@ kyouka_ikari",
				"voice 31",
				"textbig 竹から出たら、本も読めるし、文房具もたくさん手に入るし@ kyouka_hohoemi",
				"voice 32",
				"textbig 竹の中みたいにきゅうくつじゃないし@ kyouka_hohoemi",
				"voice 33",
				"textbig 驚くほど暮らしやすくなったのです。@ kyouka_warai",
				"voice 34",
				"textbig 別に竹好きじゃないでしょ！！@ charlotte_odoroki",
				"flag storyEvent4 true",
				"changeimagesbyflag()"
			});
			Debug.Log ("if " + Globals.flags ["storyEvent4"]);
		}
	}

	void Loop()
	{

	}

	//シーン切り替えなどで、表示する画像の切り替え処理(アイテムゲット後、宝箱を開けた後など)
	public static void ChangeImagesByFlag()
	{
		//元設置場所に戻す事を「IN」、隠す事を「OUT」としてここでは記述

		//セットアイテム使用前画像
		if (Globals.flags ["item3Use_Box"] == false) {
			// Until the coin has gone into the box, all ten bamboo images (uncut n1 and cut n2 for
			// bamboo 1 to 5) are hidden.
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo11"));
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo12"));
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo21"));
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo22"));
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo31"));
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo32"));
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo41"));
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo42"));
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo51"));
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo52"));
		}
		//セットアイテム使用後画像
		else {
			// After the coin, each bamboo shows exactly one of its pair: the uncut image n1 while
			// item16Use_n is false, and the cut image n2 once it is true.
			if (Globals.flags ["item16Use_1"] == false) {
				GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo11"));
				GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo12"));
			} else {
				GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo11"));
				GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo12"));
			}
			if (Globals.flags ["item16Use_2"] == false) {
				GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo21"));
				GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo22"));
			} else {
				GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo21"));
				GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo22"));
			}
			if (Globals.flags ["item16Use_3"] == false) {
				GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo31"));
				GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo32"));
			} else {
				GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo31"));
				GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo32"));
			}
			if (Globals.flags ["item16Use_4"] == false) {
				GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo41"));
				GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo42"));
			} else {
				GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo41"));
				GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo42"));
			}
			if (Globals.flags ["item16Use_5"] == false) {
				GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo51"));
				GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo52"));
			} else {
				GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo51"));
				GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo52"));
			}
		}
			
		//かぐや姫の紙の表示
		//硬貨を使う前
		if (Globals.flags ["item3Use_Box"] == false) {
			// The quest paper has three states: both hidden before the coin, paper1 while the
			// bamboo puzzle is unsolved, paper2 once it is solved.
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_quest_paper1"));
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_quest_paper2"));
		}
		//硬貨使った後、謎クリアしてない時
		else if (Globals.flags ["R7_BambooQuestClear"] == false) {
			GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_quest_paper1"));
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_quest_paper2"));
		}
		//クリアした時
		else {
			GameScript.ObjectMoveOut (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_quest_paper1"));
			GameScript.ObjectMoveIn (Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_quest_paper2"));
		}

		//斧の使った回数が5回で、梯子を出現させる
		if (Globals.count ["axUse"] != 5) {
			// The ladder is shown only when the axe-use count is exactly 5, which is the count at
			// which FadeOut_Bamboo starts.
			GameScript.ObjectMoveOut (GO ["room7_ladder"]);
		} else {
			GameScript.ObjectMoveIn (GO ["room7_ladder"]);
		}
			
		//竹薮のフェードアウト
		if (Globals.flags ["fadeOutEnd_Bamboo"] == false) {
			// fadeOutEnd_Bamboo is set in the fade's completion delegate, so the whole bamboo
			// group stays in place until that fade has finished.
			GameScript.ObjectMoveIn (GO ["bamboo"]);
		} else {
			GameScript.ObjectMoveOut (GO ["bamboo"]);
		}
			
		//宝石を出現
		if (Globals.flags ["item15Get"] == false) {
			GameScript.ObjectMoveIn (GO ["room7_jewel"]);
		} else {
			GameScript.ObjectMoveOut (GO ["room7_jewel"]);
		}
			
		//3つ目の部屋への襖を表示
		//襖の絵柄を出現
		if (Globals.flags ["famiryCrestOpen"] == false) {
			// The two sliding-door images swap: fusuma1 is shown until famiryCrestOpen is set,
			// then fusuma2 is shown, and its click starts the ending.
			GameScript.ObjectMoveIn (GO ["room7_fusuma1"]);
			GameScript.ObjectMoveOut (GO ["room7_fusuma2"]);
		} else {
			GameScript.ObjectMoveOut (GO ["room7_fusuma1"]);
			GameScript.ObjectMoveIn (GO ["room7_fusuma2"]);
		}
			
		//第3の謎クリアフラグがオンで家紋出現
		if (Globals.flags ["R7_PanelQuestClear"] == false) {
			GameScript.ObjectMoveOut (GO ["room7_family_crest"]);
		} else {
			GameScript.ObjectMoveIn (GO ["room7_family_crest"]);
		}
		//第1の謎クリアフラグがオフで竹箱表示
		if (Globals.flags ["R7_BambooQuestClear"] == false) {
			GameScript.ObjectMoveIn (GO ["room7_box1"]);
			GameScript.ObjectMoveOut (GO ["room7_box2"]);
		} else {
			GameScript.ObjectMoveOut (GO ["room7_box1"]);
			GameScript.ObjectMoveIn (GO ["room7_box2"]);
		}
			
		//額縁画像
		if (Globals.flags ["R7_PanelQuestClear"] == false) {
			// Both branches move panel2 out; after the panel puzzle is cleared, neither frame
			// image is shown.
			GameScript.ObjectMoveIn (GO ["room7_quest_panel1"]);
			GameScript.ObjectMoveOut (GO ["room7_quest_panel2"]);
		} else {
			GameScript.ObjectMoveOut (GO ["room7_quest_panel1"]);
			GameScript.ObjectMoveOut (GO ["room7_quest_panel2"]);
		}

		//items
		if (Globals.flags ["item13Get"] == false) {
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_cloth"]);
		} else {
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_cloth"]);
		}

		if (Globals.flags ["R7_PanelQuestClear"] == false) {
			GameScript.ObjectMoveIn (GO_detail3 ["room7detail3_quest_panel1"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room7detail3_quest_panel2"]);
		} else {
			GameScript.ObjectMoveOut (GO_detail3 ["room7detail3_quest_panel1"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room7detail3_quest_panel2"]);
		}

	}
		
	//------------------ヒントコイン6を入手
	public static void HintCoin6Get()
	{
		// Bumps the hint-coin counter, then shows the item-get overlay with the coin sprite, plays
		// a sound and a message. It also redraws the room and sends an analytics event tagged "6".
		Globals.coinFlags ["hintCoin6Get"] = true;
		Globals.coinCount ["hintCoin"]++;
		ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_100");
		Control.subLayouts ["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/hintcoin", 1, 1.0f);
		GameScript.StartEventMode (new string[]{ "textonly ヒントコインを入手しました@" });
		ChangeImagesByFlag ();
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "coin", "6"); 
	}

	//------------------硬貨を賽銭箱に入れる
	public static void OnClick_CoinUse()
	{
		// Once item3Use_Box is set, later clicks on the box do nothing.
		if (Globals.flags ["item3Use_Box"] == false) {
			//硬貨3を選択している時
			if (Globals.selectedItem == 3) {
				// The coin works only when item 3 is the selected item. It is consumed, and the
				// progress percentage goes up by 1.
				GameScript.LostItem (3);
				Globals.flags ["item3Use_Box"] = true;
				ChangeImagesByFlag ();
				Sound.PlaySE ("Sound/flash", 1, 1.0f);
				GameScript.StartEventMode (new string[]{ "text えいっ！！@ charlotte_ikari" });
				Globals.count ["parcentage"]++;
				GameScript.ParcentageImage ();
			}
			//それ以外
			else {
				GameScript.StartEventMode (new string[]{ "text お賽銭箱ですね…@ charlotte_niga",
					"text 入れろ…ってこと…？@ charlotte_naki"});
			}
		}
	}

	//------------------ cloth1をクリック
	public static void OnClickDetail_ClothGet()
	{
		// itemAll acts as an inventory-full guard; when it is set, the cloth is not taken, and the
		// player is told to use up items first.
		if (Globals.flags ["itemAll"] == false) {
			GameScript.GetItem (13);
			Globals.flags ["item13Get"] = true;
			ChangeImagesByFlag ();
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_13");
			Control.subLayouts ["ItemGet"].SetActive (true);
			Sound.PlaySE ("Sound/item_get", 1, 1.0f);
			GameScript.StartEventMode (new string[]{ "text 穴が空いてますね@ charlotte_niga","changeimagesbyflag()" });
			Globals.count ["parcentage"]++;
			GameScript.ParcentageImage ();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "10"); 
		} else {
			GameScript.StartEventMode (new string[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
		}
	}

	//------------------宝石獲得
	public static void OnClick_JewelGet()
	{
		// Same inventory guard as the cloth. Taking the jewel sets item15Get, which hides it in
		// ChangeImagesByFlag, and adds 4 to the percentage.
		if (Globals.flags ["itemAll"] == false) {
			GameScript.GetItem (15);
			Globals.flags ["item15Get"] = true;
			ChangeImagesByFlag ();
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_15");
			Control.subLayouts ["ItemGet"].SetActive (true);
			Sound.PlaySE ("Sound/item_get", 1, 1.0f);

			GameScript.StartEventMode (new string[] { "text 宝石を拾いました@ charlotte_warai","changeimagesbyflag()" });
			Globals.count ["parcentage"] += 4;
			GameScript.ParcentageImage ();
		} else {
			GameScript.StartEventMode (new string[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
		}

	}
	//------------------竹を切る
	//竹1を切る。ax1Use
	public static void OnClickDetail_Ax1Use()
	{
		//ax(ID16)を使用していたら
		if (Globals.selectedItem == 16) {
			// Any click on bamboo 1 while the axe (item 16) is selected adds one to the shared
			// axUse count, which the five bamboo handlers share. The fifth counted click, from any
			// of them, triggers the fade and the ladder.
			Globals.count ["axUse"]++;
			if (Globals.count ["axUse"] == 5) {
				// The fade starts before this bamboo's flag is set and before the redraw. The
				// redraw then moves its cut image in, so that image is covered by the fade loop's
				// alpha writes.
				FadeOut_Bamboo ();
			}
			Globals.flags ["item16Use_1"] = true;
			ChangeImagesByFlag ();
			// The same ==5 test picks the sound and line: 4 → sword sound and normal cheer, 5 →
			// special sound and success line.
			if (Globals.count ["axUse"] == 5) {
				Sound.PlaySE ("Sound/special", 1, 1.0f);
				GameScript.StartEventMode (new string[]{ "text やったわ！@ charlotte_warai" });
			} else {
				Sound.PlaySE ("Sound/sword", 1, 1.0f);
				GameScript.StartEventMode (new string[]{ "text えいっ！！@ charlotte_warai" });
			}
		}
		//それ以外
		else {
			GameScript.StartEventMode (new string[]{ "text 光ってますね@ charlotte_ikari" });
		}
	}


	//竹「シンクロニシティ」を切る。ax2Use
	public static void OnClickDetail_Ax2Use()
	{
		//ax(ID16)を使用していたら
		if (Globals.selectedItem == 16) {
			// Same as bamboo 1, but it sets item16Use_2 and so controls the bamboo21/bamboo22
			// pair; bamboo 3 to 5 follow the same pattern with their own flag and pair.
			Globals.count ["axUse"]++;
			if (Globals.count ["axUse"] == 5) {
				FadeOut_Bamboo ();
			}
			Globals.flags ["item16Use_2"] = true;
			ChangeImagesByFlag ();
			if (Globals.count ["axUse"] == 5) {
				Sound.PlaySE ("Sound/special", 1, 1.0f);
				GameScript.StartEventMode (new string[]{ "text やったわ！@ charlotte_warai" });
			} else {
				Sound.PlaySE ("Sound/sword", 1, 1.0f);
				GameScript.StartEventMode (new string[]{ "text えいっ！！@ charlotte_warai" });
			}
		}
			//それ以外
			else {
				GameScript.StartEventMode (new string[]{ "text 光ってますね@ charlotte_ikari" });
			}
	}

	//竹「ウエスト」を切る。ax3Use
	public static void OnClickDetail_Ax3Use()
	{
		//ax(ID16)を使用していたら
		if (Globals.selectedItem == 16) {
			Globals.count ["axUse"]++;
			if (Globals.count ["axUse"] == 5) {
				FadeOut_Bamboo ();
			}
			Globals.flags ["item16Use_3"] = true;
			ChangeImagesByFlag ();
			if (Globals.count ["axUse"] == 5) {
				Sound.PlaySE ("Sound/special", 1, 1.0f);
				GameScript.StartEventMode (new string[]{ "text やったわ！@ charlotte_warai" });
			} else {
				Sound.PlaySE ("Sound/sword", 1, 1.0f);
				GameScript.StartEventMode (new string[]{ "text えいっ！！@ charlotte_warai" });
			}
		}
			//それ以外
			else {
				GameScript.StartEventMode (new string[]{ "text 光ってますね@ charlotte_ikari" });
			}
	}

	//竹「太極」を切る。ax4Use
	public static void OnClickDetail_Ax4Use()
	{
		//ax(ID16)を使用していたら
		if (Globals.selectedItem == 16) {
			Globals.count ["axUse"]++;
			if (Globals.count ["axUse"] == 5) {
				FadeOut_Bamboo ();
			}
			Globals.flags ["item16Use_4"] = true;
			ChangeImagesByFlag ();
			if (Globals.count ["axUse"] == 5) {
				Sound.PlaySE ("Sound/special", 1, 1.0f);
				GameScript.StartEventMode (new string[]{ "text やったわ！@ charlotte_warai" });
			} else {
				Sound.PlaySE ("Sound/sword", 1, 1.0f);
				GameScript.StartEventMode (new string[]{ "text えいっ！！@ charlotte_warai" });
			}
		}
			//それ以外
			else {
				GameScript.StartEventMode (new string[]{ "text 光ってますね@ charlotte_ikari" });
			}
	}

	//竹「理」を切る。ax5Use
	public static void OnClickDetail_Ax5Use()
	{
		//ax(ID16)を使用していたら
		if (Globals.selectedItem == 16) {
			Globals.count ["axUse"]++;
			if (Globals.count ["axUse"] == 5) {
				FadeOut_Bamboo ();
			}
			Globals.flags ["item16Use_5"] = true;
			ChangeImagesByFlag ();
			if (Globals.count ["axUse"] == 5) {
				Sound.PlaySE ("Sound/special", 1, 1.0f);
				GameScript.StartEventMode (new string[]{ "text やったわ！@ charlotte_warai" });
			} else {
				Sound.PlaySE ("Sound/sword", 1, 1.0f);
				GameScript.StartEventMode (new string[]{ "text えいっ！！@ charlotte_warai" });
			}
		}
			//それ以外
			else {
				GameScript.StartEventMode (new string[]{ "text 光ってますね@ charlotte_ikari" });
			}
	}


	//--------------------家紋が出ている時に襖を開く
	public static void OnClick_FamiryCrestOpen()
	{
		//第三のゲームクリアしている場合
		if (Globals.flags ["R7_PanelQuestClear"] == true) {
			// Has an effect only after the panel puzzle is cleared. It sets famiryCrestOpen, which
			// swaps in the second door image, and adds 1 to the percentage.
			Globals.flags ["famiryCrestOpen"] = true;
			ChangeImagesByFlag ();
			Globals.count ["parcentage"]++;
			GameScript.ParcentageImage ();
		}
	}
	//--------------------脱出を試みた時のイベント
	public static void OnClick_Escape()
	{
		// Plays the final voiced dialogue; the script's last command, "gameclear", ends the game
		// after the lines finish.
		GameScript.StartEventMode (new string[]{
			"voice 35",
			"textbig ついに謎を全て解きましたね@ kyouka_naki",
			"voice 36",
			"textbig …@ kyouka_hajirai",
			"voice 37",
			"textbig おじいさま、おばあさま。私は月に帰らなくてはなりません@ kyouka_naki",
			"voice 38",
			"textbig 今まで、直接言えなかったことがあります。@ kyouka_hajirai",
			"voice 39",
			"textbig 大切に育ててくれてありがとう@ kyouka_warai",
			"voice 40",
			"textbig お体に気をつけて、幸せに暮らして下さい。@ kyouka_hohoemi",
			"voice 41",
			"textbig …@ kyouka_komari",
			"voice 42",
			"textbig 毎週、土日は休みがあると思うので帰ってきます。@ kyouka_hohoemi",
			"voice 43",
			"textbig 部屋はそのままにしておいてください@ kyouka_hohoemi",
			"voice 44",
			"textbig 後、私の竹コレクションの部屋もそのままでお願いします。@ kyouka_warai",
			"voice 45",
			"textbig 後、来週発売の『週刊竹の全て』を買っておいて下さい@ kyouka_ikari",
			"voice 46",
			"textbig もうちょっと感動的に別れなさいよ！！@ charlotte_odoroki",
			"gameclear"
		});
	}

	//--------------------竹の謎

	//パネルを初期化して表示
	public static void R7_BambooQuestResetPanel()
	{
		//未クリアの場合
		if (Globals.flags ["R7_BambooQuestClear"] == false) {
			// Unsolved: every tile is set to off (0) and the sprites are redrawn.
			for (int i = 1; i <= 9; i++) {
				bamboo_panel [i] = 0;
			}
			R7_BambooQuestSetPanelImage ();
		}
		//クリアしていたら正解を表示
		else {
			// Solved: the tiles are forced to the answer pattern checked in
			// R7_BambooQuestClearJudge, so the detail view shows the finished solution.
			bamboo_panel [1] = 1;
			bamboo_panel [2] = 0;
			bamboo_panel [3] = 1;
			bamboo_panel [4] = 1;
			bamboo_panel [5] = 1;
			bamboo_panel [6] = 1;
			bamboo_panel [7] = 0;
			bamboo_panel [8] = 0;
			bamboo_panel [9] = 0;
			R7_BambooQuestSetPanelImage ();
		}
	}
	//タグのあるパネルがタップされたときに呼ばれる関数
	public static void R7_BambooQuestClickPanel(int panelNumber)
	{
		//未クリアで、アイテム12を使っているとき
		if (Globals.flags ["R7_BambooQuestClear"] == false && Globals.selectedItem == 12) {
			//そのマスのフラグがオフだったら
			if (bamboo_panel [panelNumber] == 0) {
				//オンにする
				bamboo_panel [panelNumber] = 1;
				R7_BambooQuestSetPanelImage ();
			}
			//マスのフラグがオンだったら
			else if (bamboo_panel [panelNumber] == 1) {
				//オフにして元の画像に戻す
				bamboo_panel [panelNumber] = 0;
				R7_BambooQuestSetPanelImage ();
			}
			// The answer is checked after every toggle, so no confirm button is needed. Clicks
			// without item 12 selected change nothing, and a value other than 0 or 1 would not
			// toggle.
			R7_BambooQuestClearJudge ();
		}

	}
	//タグの付いているパネルに画像を設定
	public static void R7_BambooQuestSetPanelImage()
	{
		for (int i = 1; i <= 9; i++) {
			// The sprite name joins the tile number and its state, so tile 3 when on becomes
			// "room7detail2_panel31" and when off becomes "room7detail2_panel30".
			ImageUtils.ChangeSprite (GO_detail2 ["panel" + i], "room7detail2_panel" + i + bamboo_panel [i]);
		}
	}

	public static void R7_BambooQuestClearJudge()
	{
		// The answer pattern for tiles 1 to 9 is 1,0,1,1,1,1,0,0,0; every other combination leaves
		// the puzzle unsolved with no feedback.
		if (
			bamboo_panel [1] == 1 && bamboo_panel [2] == 0 && bamboo_panel [3] == 1
		        && bamboo_panel [4] == 1 && bamboo_panel [5] == 1 && bamboo_panel [6] == 1
		        && bamboo_panel [7] == 0 && bamboo_panel [8] == 0 && bamboo_panel [9] == 0
		) {
			Globals.flags ["R7_BambooQuestClear"] = true;
			// Solving removes item 12 from the inventory, which the tile clicks required, sets the
			// clear flag, and adds 7 to the percentage.
			GameScript.LostItem (12);
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/zugon", 1, 1.0f);
			GameScript.StartEventMode (new string[]{
				"text 上手くいったみたいですね@ charlotte_warai",
				"changeimagesbyflag()"
			});
			Globals.count ["parcentage"] += 7;
			GameScript.ParcentageImage ();
		}
	}
	//--------------------部屋三 謎
	//各パネルの値を0にして画像を表示
	public static void R7_PanelQuestResetPanel()
	{
		//未クリアの場合
		if (Globals.flags ["R7_PanelQuestClear"] == false) {
			// Unsolved: all four digits go back to 0 and are redrawn.
			panel [1] = 0;
			panel [2] = 0;
			panel [3] = 0;
			panel [4] = 0;
			R7_PanelQuestSetPanelImage ();
		}
		//クリアしていたら正解を表示
		else {
			// Solved: the digits are forced to the answer 5, 4, 6, 2, which matches
			// R7_PanelQuestClearJudge.
			panel [1] = 5;
			panel [2] = 4;
			panel [3] = 6;
			panel [4] = 2;
			R7_PanelQuestSetPanelImage ();
		}
	}
	//タグのあるパネルがタップされたときに呼ばれる関数
	public static void R7_PanelQuestClickPanel(int panelNumber)
	{
		//未クリアなら
		if (Globals.flags ["R7_PanelQuestClear"] == false) {
			//numberの数字を増やし、9より大きくなったら0に戻す
			panel [panelNumber]++;
			// Each click adds 1 and wraps from 9 back to 0; for example, a tile at 9 clicked once
			// shows 0, and one click on a tile at 0 reaches 1.
			if (panel [panelNumber] > 9) {
				panel [panelNumber] = 0;
			}
			//数字の画像に切り替え
			R7_PanelQuestSetPanelImage ();
			Sound.PlaySE ("Sound/put_hi", 1, 1.0f);
		}
		//クリアしてたら
		else {
		}
	}
	//タグの付いているパネルに画像を設定
	public static void R7_PanelQuestSetPanelImage()
	{
		ImageUtils.ChangeSprite (GO_detail4 ["number1"], "room7detail4_number" + panel [1]);
		ImageUtils.ChangeSprite (GO_detail4 ["number2"], "room7detail4_number" + panel [2]);
		ImageUtils.ChangeSprite (GO_detail4 ["number3"], "room7detail4_number" + panel [3]);
		ImageUtils.ChangeSprite (GO_detail4 ["number4"], "room7detail4_number" + panel [4]);
	}

	public static void R7_PanelQuestClearJudge()
	{
		// Runs only from the OK button, not after each tap, unlike the bamboo puzzle.
		if (panel [1] == 5 && panel [2] == 4 && panel [3] == 6 && panel [4] == 2) {
			Globals.flags ["R7_PanelQuestClear"] = true;
			GameScript.LostItem (8);
			GameScript.LostItem (16);
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/special", 1, 1.0f);
			GameScript.StartEventMode (new string[]{
				"text やりました！！@ charlotte_warai"
			});
			// The percentage is set to 99 outright rather than increased, and items 8 and 16 (the
			// axe) are removed.
			Globals.count ["parcentage"] = 99;
			GameScript.ParcentageImage ();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "13");
		} else {
			// Any wrong code sets all four digits back to 0 at once.
			R7_PanelQuestResetPanel ();
		}
	}
	//--------------------竹フェードアウト
	public static void FadeOut_Bamboo()
	{
		//フェードアウト
		Easing.EasyStart ("FadeOut_Bamboo", Easing.Type.QuarticIn, 1.5f, 1, 0, delegate(float result) {

			// The per-step delegate receives the eased value and writes it as the alpha of the
			// bamboo backdrop, the solved quest paper and the five cut-bamboo images.
			Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo").GetComponent<UISprite> ().alpha = result;
			Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_quest_paper2").GetComponent<UISprite> ().alpha = result;
			for (int i = 1; i <= 5; i++) {
				// String concatenation runs left to right, so "room7_bamboo" + 1 + 2 becomes
				// "room7_bamboo12", not "room7_bamboo3"; the loop covers the cut images bamboo12
				// to bamboo52.
				Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo" + i + 2).GetComponent<UISprite> ().alpha = result;
			}

		}, delegate {
			// The completion delegate sets fadeOutEnd_Bamboo, adds 10 to the percentage, and
			// redraws, which moves the whole bamboo group out.
			Globals.flags ["fadeOutEnd_Bamboo"] = true;
			Globals.count ["parcentage"]+=10;
			GameScript.ParcentageImage ();
			ChangeImagesByFlag ();
			// Alphas are put back to 1 after the group is moved out, so these images are not left
			// transparent if they are shown again.
			Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo").GetComponent<UISprite> ().alpha = 1f;
			Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_quest_paper2").GetComponent<UISprite> ().alpha = 1f;
			for (int i = 1; i <= 5; i++) {
				Control.subLayouts ["Room7"].transform.Find ("bamboo/room7_bamboo" + i + 2).GetComponent<UISprite> ().alpha = 1f;
			}		dornetroUnityPlugin2.sendGoogleAnalyticsEvent ("director", "clear", "12");
		});
	}

}
