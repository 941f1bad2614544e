/*
 * Runs one escape-room screen and its seven close-up views: it wires click handlers, records
 * puzzle progress in the shared Globals flags and counters, and redraws the scene from those
 * flags. Initialize must run first, because it caches the layouts and their child-object
 * dictionaries that every other method indexes. Each handler follows the same pattern: set a flag,
 * then call ChangeImagesByFlag, which derives every visible variant from the flags rather than
 * tracking what is on screen. Two puzzles keep their own static arrays: a 16-button on/off grid
 * and a three-digit lock. OnChangeRoom discards partial input in both on entry.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room6 : MonoBehaviour {
	/// <summary>
	/// Close-up layouts taken from Control.subLayouts in Initialize; each stays null until then,
	/// and OnChangeRoom and the click handlers dereference them directly.
	/// </summary>
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;
	public static GameObject detailLayout6;
	public static GameObject detailLayout7;

	/// <summary>
	/// Child objects keyed by name, one dictionary for the room and one per close-up; Initialize
	/// replaces these empty instances with the real lookups.
	/// </summary>
	public static  Dictionary< string, GameObject > GO = new Dictionary< string, GameObject >(); 
	public static  Dictionary< string, GameObject > GO_detail1 = new Dictionary< string, GameObject >(); 
	public static  Dictionary< string, GameObject > GO_detail2 = new Dictionary< string, GameObject >(); 
	public static  Dictionary< string, GameObject > GO_detail3 = new Dictionary< string, GameObject >(); 
	public static  Dictionary< string, GameObject > GO_detail4 = new Dictionary< string, GameObject >(); 
	public static  Dictionary< string, GameObject > GO_detail5 = new Dictionary< string, GameObject >(); 
	public static  Dictionary< string, GameObject > GO_detail6 = new Dictionary< string, GameObject >(); 
	public static  Dictionary< string, GameObject > GO_detail7 = new Dictionary< string, GameObject >(); 



	/// <summary>
	/// Must run once before OnChangeRoom or ChangeImagesByFlag, since it fills the dictionaries
	/// they index; a name missing from a dictionary throws KeyNotFoundException here.
	/// </summary>
	public static void Initialize () {
		detailLayout1 = Control.subLayouts["Room6Detail1"];
		detailLayout2 = Control.subLayouts["Room6Detail2"];
		detailLayout3 = Control.subLayouts["Room6Detail3"];
		detailLayout4 = Control.subLayouts["Room6Detail4"];
		detailLayout5 = Control.subLayouts["Room6Detail5"];
		detailLayout6 = Control.subLayouts["Room6Detail6"];	
		detailLayout7 = Control.subLayouts["Room6Detail7"];	

		// The close-up layouts reuse child names such as "room6detail1_bamboo1", so each needs its
		// own dictionary to keep those keys apart.
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room6"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject(detailLayout6);
		GO_detail7 = GameObjectUtils.FindAllChildrenGameObject(detailLayout7);




		// Both sliding-door objects get handlers, and ChangeImagesByFlag shows only one of them at
		// a time, so the click opens the door while it is closed and changes room once it is open.
		ClickEvent.SetOnClickEvent(GO["room6_fusuma1"], ()=> { OnClick_FusumaOpen();}); 


		ClickEvent.SetOnClickEvent(GO["room6_fusuma2"], ()=> { OnClick_MoveRoom7();}); 


		// The loop builds the keys "room6_bamboo11" and "room6_bamboo12", the closed and tapped
		// variants, so either one opens the same close-up; i is only read while building the key,
		// so the lambda needs no copy of it.
		for (int i = 1; i <= 2; i++) {
			ClickEvent.SetOnClickEvent(GO["room6_bamboo1"+i], ()=> { 
				GameScript.SetDetailModeArrow();
				detailLayout1.SetActive(true);
				GameScript.StartEventMode("text なぜ家の中に竹の子が…@ charlotte_niga");
			}); 
		}
		// The tap in the close-up flips bambooTap1, which swaps the variant in both the room and
		// the close-up.
		ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_bamboo1"], ()=> { OnClickDetail_BambooTap1();}); 

		for (int i = 1; i <= 2; i++) {
			ClickEvent.SetOnClickEvent(GO["room6_bamboo2"+i], ()=> { 
				GameScript.SetDetailModeArrow();
				detailLayout2.SetActive(true);
				GameScript.StartEventMode("text なぜ家の中に竹の子が…@ charlotte_niga");
			}); 
		}
		// Close-up 2 reuses the child name from close-up 1, but this lookup goes through
		// GO_detail2, so it binds that layout's own object.
		ClickEvent.SetOnClickEvent(GO_detail2["room6detail1_bamboo1"], ()=> { OnClickDetail_BambooTap2();}); 
		for (int i = 1; i <= 2; i++) {
			ClickEvent.SetOnClickEvent(GO["room6_bamboo3"+i], ()=> { 
				GameScript.SetDetailModeArrow();
				detailLayout3.SetActive(true);
				GameScript.StartEventMode("text なぜ家の中に竹の子が…@ charlotte_niga");
			}); 
		}
		ClickEvent.SetOnClickEvent(GO_detail3["room6detail1_bamboo1"], ()=> { OnClickDetail_BambooTap3();});

		// The large bamboo has three room variants (untouched, opened, key taken), so this loop
		// runs to 3.
		for (int i = 1; i <= 3; i++) {
			ClickEvent.SetOnClickEvent(GO["room6_bamboo4"+i], ()=> { 
				GameScript.SetDetailModeArrow();
				detailLayout4.SetActive(true);
				GameScript.StartEventMode("text なぜ家の中に竹の子が…@ charlotte_niga");
			}); 
		}
		ClickEvent.SetOnClickEvent(GO_detail4["room6detail1_bamboo1"], ()=> { OnClickDetail_BambooTap4();});
		// The key sits in close-up 4 and is only shown after bambooTap4 is set, so it cannot be
		// clicked before the bamboo is opened.
		ClickEvent.SetOnClickEvent(GO_detail4["room6detail1_key"], ()=> { OnClickDetail_KeyGet();});

		for (int i = 1; i <= 2; i++) {
			ClickEvent.SetOnClickEvent(GO["room6_quest_box"+i], ()=> { 
				GameScript.SetDetailModeArrow();
				 detailLayout5.SetActive(true);
			}); 
		}
		// Box variants 1 and 2 both open close-up 5; clicking the box there tries to use the
		// selected item.
		ClickEvent.SetOnClickEvent(GO_detail5["room6detail5_box"], ()=> { OnClickDetail_ClothUse();});


		for (int i = 1; i <= 3; i++) {
			// A C# for loop shares one variable across iterations, so without this copy every
			// digit handler would see the final value 4 and index past panel2.
			int i_copy = i;
			ClickEvent.SetOnClickEvent(GO_detail5["number"+i_copy], ()=> { if(!Globals.flags["R6_BoxQuestClear"]){R6_BoxQuestClickPanel(i_copy);}}, UIButtonMessage.Trigger.OnClick);
		}

		// The OK button is only moved in after item13Use; the flag check stops judging once the
		// lock is solved.
		ClickEvent.SetOnClickEvent(GO_detail5["room6detail5_button_ok"], ()=> { if(!Globals.flags["R6_BoxQuestClear"]){R6_BoxQuestClearJudge();}}, UIButtonMessage.Trigger.OnClick);

		ClickEvent.SetOnClickEvent(GO["room6_quest_box3"], ()=> {
			GameScript.SetDetailModeArrow();
			detailLayout6.SetActive(true);
		});

		// After the lock is solved, "answer_after" leads from close-up 5 straight to close-up 6,
		// the same view that box variant 3 opens.
		ClickEvent.SetOnClickEvent(GO_detail5["answer_after"], ()=> { GameScript.SetDetailModeArrow(); detailLayout5.SetActive(false); detailLayout6.SetActive(true);}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail6["room6detail6_bar"], ()=> { OnClickDetail_BarGet();}); 

		for (int i = 1; i <= 2; i++) {
			 ClickEvent.SetOnClickEvent(GO["room6_quest_panel"+i], ()=> {
				GameScript.SetDetailModeArrow();
				detailLayout7.SetActive(true);
			});
		}
		// These objects are found by path under "quest" instead of through GO_detail7, and the
		// same Find calls recur in ChangeImagesByFlag and FadeOut_QestPanel.
		ClickEvent.SetOnClickEvent(Control.subLayouts["Room6Detail7"].transform.Find("quest/room6detail7_hole"), ()=> { OnClickDetail_WoodPlateUse();});
		for (int i = 1; i <= 16; i++) {
			int i_copy = i;
			// The path uses i right away and the handler uses i_copy, so button k passes k to
			// R6_PanelQuestClickPanel.
			ClickEvent.SetOnClickEvent(Control.subLayouts["Room6Detail7"].transform.Find("quest/buton" + i), ()=> { if(!Globals.flags["R6_PanelQuestClear"]){R6_PanelQuestClickPanel(i_copy);}});
		}

		ClickEvent.SetOnClickEvent(Control.subLayouts["Room6Detail7"].transform.Find("quest/room6detail7_button_ok"), ()=> { if(!Globals.flags["R6_PanelQuestClear"]){R6_PanelQuestClearJudge();}});
		
	}

	/// <summary>
	/// Called on entering the room: it closes every close-up, throws away unsubmitted puzzle input,
	/// plays the intro once, then redraws.
	/// </summary>
	public static void OnChangeRoom() {
		detailLayout1.SetActive( false );
		detailLayout2.SetActive( false );
		detailLayout3.SetActive( false );
		detailLayout4.SetActive( false );
		detailLayout5.SetActive( false );
		detailLayout6.SetActive( false );
		detailLayout7.SetActive( false );

		// Both resets rebuild their arrays from the clear flags, so a solved puzzle comes back
		// showing its answer and an unsolved one comes back blank.
		R6_PanelQuestResetPanel();
		R6_BoxQuestResetPanel();

		// The event script sets storyEvent3 itself ("flag storyEvent3 true"), so this dialogue
		// plays only on the first visit; its last command redraws the room.
		if (!Globals.flags["storyEvent3"]) {
			GameScript.StartEventMode(
				"voice 20",
				"textbig ここから先に進ませる訳にはいきません。@ kyouka_ikari",
				"voice 21",
				"textbig ここから先の謎は難しくなります@ kyouka_ikari",
				"voice 22",
				"textbig なぜだか分かりますか？@ kyouka_warai",
				"voice 23",
				"textbig なぜでしょう？@ charlotte_niga",
				"voice 24",
				"textbig ここから先の謎は、竹が光りだしてから考えました@ kyouka_hohoemi",
				"voice 25",
				"textbig 光っているとメモもとれるので、飛躍的に作業効率が上がったのです@ kyouka_warai",
				"voice 26",
				"textbig 竹の中のエピソードはいいから！！@ charlotte_ikari",
				"flag storyEvent3 true",
				"changeimagesbyflag()"
			);
		}
		GameScript.SetRoomBackOnlyModeArrow();
		ChangeImagesByFlag();
	}

	void Loop () {

	}

	/// <summary>
	/// Each block maps flags to exactly one visible variant using ObjectMoveIn/ObjectMoveOut, so
	/// any handler can call it after a flag change and the room and close-ups stay consistent.
	/// </summary>
	public static void ChangeImagesByFlag () {
// ふすま
		if (!Globals.flags["fusumaOpen"]) {
			GameScript.ObjectMoveIn(GO["room6_fusuma1"]);
			GameScript.ObjectMoveOut(GO["room6_fusuma2"]);
		} else {
			GameScript.ObjectMoveOut(GO["room6_fusuma1"]);
			GameScript.ObjectMoveIn(GO["room6_fusuma2"]);
		}

// ふすま隙間の竹の子
		if (!Globals.flags["bambooTap1"]) {
			GameScript.ObjectMoveIn(GO["room6_bamboo11"]);
			GameScript.ObjectMoveOut(GO["room6_bamboo12"]);
		} else {
			GameScript.ObjectMoveOut(GO["room6_bamboo11"]);
			GameScript.ObjectMoveIn(GO["room6_bamboo12"]);
		}

// 窓の光っている竹の子
		if (!Globals.flags["bambooTap2"]) {
			GameScript.ObjectMoveIn(GO["room6_bamboo21"]);
			GameScript.ObjectMoveOut(GO["room6_bamboo22"]);
		} else {
			GameScript.ObjectMoveOut(GO["room6_bamboo21"]);
			GameScript.ObjectMoveIn(GO["room6_bamboo22"]);
		}

// 詰め物をしてある竹の子
		if (!Globals.flags["bambooTap3"]) {
			GameScript.ObjectMoveIn(GO["room6_bamboo31"]);
			GameScript.ObjectMoveOut(GO["room6_bamboo32"]);
		} else {
			GameScript.ObjectMoveOut(GO["room6_bamboo31"]);
			GameScript.ObjectMoveIn(GO["room6_bamboo32"]);
		}

// 大きいタケノコ
		if (!Globals.flags["bambooTap4"]) {
			GameScript.ObjectMoveIn(GO["room6_bamboo41"]);
			GameScript.ObjectMoveOut(GO["room6_bamboo42"]);
			GameScript.ObjectMoveOut(GO["room6_bamboo43"]);
		} else {
			GameScript.ObjectMoveOut(GO["room6_bamboo41"]);
			if (!Globals.flags["item10Get"]) {
				GameScript.ObjectMoveIn(GO["room6_bamboo42"]);
				GameScript.ObjectMoveOut(GO["room6_bamboo43"]);
			} else {
				GameScript.ObjectMoveOut(GO["room6_bamboo42"]);
				GameScript.ObjectMoveIn(GO["room6_bamboo43"]);
			}
		}

// 御札がついた箱
		if (!Globals.flags["item13Use"]) {
			GameScript.ObjectMoveIn(GO["room6_quest_box1"]);
			GameScript.ObjectMoveOut(GO["room6_quest_box2"]);
			GameScript.ObjectMoveOut(GO["room6_quest_box3"]);
		} else {
			GameScript.ObjectMoveOut(GO["room6_quest_box1"]);
			if (!Globals.flags["R6_BoxQuestClear"]) {
				GameScript.ObjectMoveIn(GO["room6_quest_box2"]);
				GameScript.ObjectMoveOut(GO["room6_quest_box3"]);
			} else {
				GameScript.ObjectMoveOut(GO["room6_quest_box2"]);
				GameScript.ObjectMoveIn(GO["room6_quest_box3"]);
			}
		}

// コーラの投入口
		if (!Globals.flags["item9Use"]) {
			GameScript.ObjectMoveIn(GO["room6_quest_panel1"]);
			GameScript.ObjectMoveOut(GO["room6_quest_panel2"]);
			GameScript.ObjectMoveOut(GO["room6_quest_panel3"]);
		} else {
			GameScript.ObjectMoveOut(GO["room6_quest_panel1"]);
			if (!Globals.flags["R6_PanelQuestClear"]) {
				GameScript.ObjectMoveIn(GO["room6_quest_panel2"]);
				GameScript.ObjectMoveOut(GO["room6_quest_panel3"]);
			} else {
				GameScript.ObjectMoveOut(GO["room6_quest_panel2"]);
				GameScript.ObjectMoveIn(GO["room6_quest_panel3"]);
			}
		}



		
// 詳細画面の「ふすま隙間の竹の子」
// ふすま隙間の竹の子
		if (!Globals.flags["bambooTap1"]) {
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_bamboo1"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_bamboo2"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_bamboo1"]);
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_bamboo2"]);
		}
		
// 窓の光っている竹の子
		if (!Globals.flags["bambooTap2"]) {
			GameScript.ObjectMoveIn(GO_detail2["room6detail1_bamboo1"]);
			GameScript.ObjectMoveOut(GO_detail2["room6detail1_bamboo2"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail2["room6detail1_bamboo1"]);
			GameScript.ObjectMoveIn(GO_detail2["room6detail1_bamboo2"]);
		}

// 詰め物をしてある竹の子
		if (!Globals.flags["bambooTap3"]) {
			GameScript.ObjectMoveIn(GO_detail3["room6detail1_bamboo1"]);
			GameScript.ObjectMoveOut(GO_detail3["room6detail1_bamboo2"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail3["room6detail1_bamboo1"]);
			GameScript.ObjectMoveIn(GO_detail3["room6detail1_bamboo2"]);
		}

// 大きいタケノコ
		if (!Globals.flags["bambooTap4"]) {
			GameScript.ObjectMoveIn(GO_detail4["room6detail1_bamboo1"]);
			GameScript.ObjectMoveOut(GO_detail4["room6detail1_bamboo2"]);
			GameScript.ObjectMoveOut(GO_detail4["room6detail1_key"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail4["room6detail1_bamboo1"]);
			GameScript.ObjectMoveIn(GO_detail4["room6detail1_bamboo2"]);
			if (!Globals.flags["item10Get"]) {
				GameScript.ObjectMoveIn(GO_detail4["room6detail1_key"]);
			} else {
				GameScript.ObjectMoveOut(GO_detail4["room6detail1_key"]);
			}
		}

// 御札がついた箱
		if (!Globals.flags["item13Use"]) {
			GameScript.ObjectMoveOut(GO_detail5["room6detail5_cloth"]);
			GameScript.ObjectMoveOut(GO_detail5["room6detail5_button_ok"]);
			// The digits are hidden by setting their local position to x 1500, not by
			// ObjectMoveOut, and the else branch puts them back in a row at y −83.
			GO_detail5["number1"].transform.localPosition = new Vector3(1500, 0, 0);
			GO_detail5["number2"].transform.localPosition = new Vector3(1500, 0, 0);
			GO_detail5["number3"].transform.localPosition = new Vector3(1500, 0, 0);
		} else {
			GameScript.ObjectMoveIn(GO_detail5["room6detail5_cloth"]);
			GameScript.ObjectMoveIn(GO_detail5["room6detail5_button_ok"]);
			GO_detail5["number1"].transform.localPosition = new Vector3(-147, -83, 0);
			GO_detail5["number2"].transform.localPosition = new Vector3(-5, -83, 0);
			GO_detail5["number3"].transform.localPosition = new Vector3(138, -83, 0);
		}
		// "answer_after" shows only once the lock is solved, opening the way to close-up 6.
		if (!Globals.flags["R6_BoxQuestClear"]) {
			GameScript.ObjectMoveOut(GO_detail5["answer_after"]);
		} else {
			GameScript.ObjectMoveIn(GO_detail5["answer_after"]);
		}

// 釘抜き
		if (!Globals.flags["item14Get"]) {
			GameScript.ObjectMoveIn(GO_detail6["room6detail6_bar"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail6["room6detail6_bar"]);
		}

// コーラ
		if (!Globals.flags["item9Use"]) {
			GameScript.ObjectMoveIn(Control.subLayouts["Room6Detail7"].transform.Find("quest/room6detail7_hole"));
			GameScript.ObjectMoveOut(Control.subLayouts["Room6Detail7"].transform.Find("quest/room6detail7_button_ok"));
		} else {
			GameScript.ObjectMoveOut(Control.subLayouts["Room6Detail7"].transform.Find("quest/room6detail7_hole"));
			GameScript.ObjectMoveIn(Control.subLayouts["Room6Detail7"].transform.Find("quest/room6detail7_button_ok"));
		}

// パネル配置クエスト
		if (!Globals.flags["fadeOutEnd_QuestPanel"]) {
			GameScript.ObjectMoveIn(GO_detail7["quest"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail7["quest"]);
		}
	}

	/// <summary>
	/// Awards hint coin 6: it sets the coin flag, adds one to the coin count, shows the item-get
	/// overlay with its sound and message, redraws, and sends an analytics event.
	/// </summary>
	public static void HintCoin6Get () {
		Globals.coinFlags["hintCoin6Get"] = true;
		Globals.coinCount["hintCoin"]++;
		
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin");
		GameScript.StartEventMode("textonly ヒントコインを入手しました@");
		
		ChangeImagesByFlag();
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "6");
	}
	


	public static void OnClickDetail_WoodPlateUse () {
		// Works only when item 9 is the selected item; the item is removed, and setting item9Use
		// turns on the panel buttons in R6_PanelQuestClickPanel.
		if (Globals.selectedItem == 9) {
			GameScript.LostItem(9);
			Globals.flags["item9Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/mono_in");
			GameScript.StartEventMode("text ぴったりはまりました。@ charlotte_warai");
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "8");

		} else {
			GameScript.StartEventMode("text この窪みは何でしょう？@ charlotte_komari");
		}
	}
	
	public static void OnClick_FusumaOpen () {
		// The door stays shut until the panel puzzle is solved, so this click does nothing before
		// then.
		if (!Globals.flags["R6_PanelQuestClear"]) return;

		Globals.flags["fusumaOpen"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/wooden_drawer");
	}

	public static void OnClickDetail_BambooTap1 () {
		Globals.flags["bambooTap1"] = true;
		ChangeImagesByFlag();
	}

	public static void OnClickDetail_BambooTap2 () {
		Globals.flags["bambooTap2"] = true;
		ChangeImagesByFlag();
	}

	public static void OnClickDetail_BambooTap3 () {
		Globals.flags["bambooTap3"] = true;
		ChangeImagesByFlag();
	}

	public static void OnClickDetail_BambooTap4 () {
		Globals.flags["bambooTap4"] = true;
		ChangeImagesByFlag();
	}

	public static void OnClickDetail_KeyGet () {
		// The key is not given while itemAll is set; the player is told to use up items first, and
		// no flags change.
		if (!Globals.flags["itemAll"]) {
			GameScript.GetItem(10);
			Globals.flags["item10Get"] = true;
			ChangeImagesByFlag();

			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_10");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get");
			GameScript.StartEventMode("text どこの鍵でしょう？@ charlotte_hohoemi","changeimagesbyflag()");
			
			// Adds one to the completion count and redraws its display; the puzzle clears add 3
			// instead.
			Globals.count["parcentage"]++;
			GameScript.ParcentageImage();
		} else {
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}


	public static void OnClickDetail_ClothUse () {
		// Only item 13 opens the lock view; on success, item13Use brings in the digits and OK
		// button through ChangeImagesByFlag.
		if (Globals.selectedItem == 13) {
			GameScript.LostItem(13);
			Globals.flags["item13Use"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode("text これでいいのかな@ charlotte_warai");
			Globals.count["parcentage"] = Globals.count["parcentage"] + 3;
			GameScript.ParcentageImage();
		} else {
			GameScript.StartEventMode("text 何か仕掛けがあるようですね@ charlotte_naki");
		}
	}

	public static void OnClickDetail_BarGet () {
		// Same inventory-full guard as the key pickup; item 14 sets item14Get, which hides the bar
		// in close-up 6.
		if (!Globals.flags["itemAll"]) {
			GameScript.GetItem(14);
			Globals.flags["item14Get"] = true;
			ChangeImagesByFlag();

			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_14");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get");
			GameScript.StartEventMode("text 釘抜きですね@ charlotte_hohoemi","changeimagesbyflag()");
			
			Globals.count["parcentage"]++;
			GameScript.ParcentageImage();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "11");
		} else {
			GameScript.StartEventMode("textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}


	public static void OnClick_MoveRoom7 () {
		// The current room is set to 7 before the layout switch and redraw are called, and then
		// the screen is blacked out.
		Globals.nowRoom = 7;
		GameScript.SetActiveRoomLayout();
		ChangeImagesByFlag();
		GameScript.BlackOut();
	}


	/// <summary>
	/// Unsolved: all 16 buttons return to state 1. Solved: the answer pattern is rebuilt, with
	/// buttons 3, 12 and 14 in state 2, so the grid keeps showing its solution.
	/// </summary>
	public static void R6_PanelQuestResetPanel() {
		if (!Globals.flags["R6_PanelQuestClear"]) {
			for (int i = 1; i <= 16; i++) {
				panel[i] = 1;
			}
			R6_PanelQuestSetPanelImage();
		} else {
			panel[1] = 1;
			panel[2] = 1;
			panel[3] = 2;
			panel[4] = 1;
			panel[5] = 1;
			panel[6] = 1;
			panel[7] = 1;
			panel[8] = 1;
			panel[9] = 1;
			panel[10] = 1;
			panel[11] = 1;
			panel[12] = 2;
			panel[13] = 1;
			panel[14] = 2;
			panel[15] = 1;
			panel[16] = 1;
			R6_PanelQuestSetPanelImage();
		}
	}
	
	/// <summary>
	/// Index 0 is unused; buttons 1–16 hold state 1 or 2, which selects their sprites.
	/// </summary>
	public static int[] panel = new int[]{0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1};
	
	public static void R6_PanelQuestClickPanel(int panelNumber) {
		// Buttons respond only after item 9 is used and before the puzzle is solved; otherwise the
		// "no response" line plays.
		if (!Globals.flags["R6_PanelQuestClear"] && Globals.flags["item9Use"]) {
			// Toggles between 1 and 2; any other value is left alone, though the click sound still
			// plays.
			if (panel[panelNumber] == 1) {
				panel[panelNumber] = 2;
				R6_PanelQuestSetPanelImage();
			} else if (panel[panelNumber] == 2) {
				panel[panelNumber] = 1;
				R6_PanelQuestSetPanelImage();
			}
			Sound.PlaySE("Sound/put_hi");
		} else {
			GameScript.StartEventMode("text ボタンが反応しません…@ charlotte_naki");
		}
	}
	public static void R6_PanelQuestSetPanelImage() {
		for (int i = 1; i <= 16; i++) {
			// The sprite name joins the button number and its state: button 3 in state 2 gives
			// "room6detail7_buton32", and button 12 in state 1 gives "room6detail7_buton121".
			ImageUtils.ChangeSprite(Control.subLayouts["Room6Detail7"].transform.Find("quest/buton"+i), "room6detail7_buton" + i + panel[i]);
		}
	}
	public static void R6_PanelQuestClearJudge() {
		// Passes only when buttons 3, 12 and 14 are in state 2 and the rest are in state 1; any
		// other pattern wipes the grid back to all 1s.
		if (panel[1] == 1 && panel[2] == 1 && panel[3] == 2 && panel[4] == 1 &&
		    panel[5] == 1 && panel[6] == 1 && panel[7] == 1 && panel[8] == 1 &&
		    panel[9] == 1 && panel[10] == 1 && panel[11] == 1 && panel[12] == 2 &&
		    panel[13] == 1 && panel[14] == 2 && panel[15] == 1 && panel[16] == 1) {
			Globals.flags["R6_PanelQuestClear"] = true;
			// The fade's completion callback, not this method, hides the close-up and sets
			// fadeOutEnd_QuestPanel.
			FadeOut_QestPanel();
			Sound.PlaySE("Sound/flash");
			GameScript.StartEventMode("text わわっ！パネルが！！@ charlotte_odoroki", "changeimagesbyflag()");
			Globals.count["parcentage"] = Globals.count["parcentage"] + 3;
			GameScript.ParcentageImage();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "9");
		} else {
			R6_PanelQuestResetPanel();
		}
	}

	



	/// <summary>
	/// The lock's three digits live at indexes 1 to 3; index 0 is unused, and each value is 0–9 and
	/// picks the sprite "room6detail5_number" plus the digit.
	/// </summary>
	public static int[] panel2 = new int[4];
	
	/// <summary>
	/// Unsolved: every digit resets to 0. Solved: the digits show 3, 6, 4, the answer that
	/// R6_BoxQuestClearJudge checks.
	/// </summary>
	public static void R6_BoxQuestResetPanel() {
		if (!Globals.flags["R6_BoxQuestClear"]) {
			panel2[1] = 0;
			panel2[2] = 0;
			panel2[3] = 0;
			R6_BoxQuestSetPanelImage();
		} else {
			panel2[1] = 3;
			panel2[2] = 6;
			panel2[3] = 4;
			R6_BoxQuestSetPanelImage();
		}
	}

	public static void R6_BoxQuestClickPanel(int panelNumber) {
		if (!Globals.flags["R6_BoxQuestClear"]) {
			panel2[panelNumber]++;
			// A digit wraps from 9 back to 0, so ten clicks return it to where it started.
			if (panel2[panelNumber] > 9) {
				panel2[panelNumber] = 0;
			}
			R6_BoxQuestSetPanelImage();
			Sound.PlaySE("Sound/put_hi");
		} else {
		}
	}
	public static void R6_BoxQuestSetPanelImage() {
		ImageUtils.ChangeSprite(GO_detail5["number1"], "room6detail5_number" + panel2[1]);
		ImageUtils.ChangeSprite(GO_detail5["number2"], "room6detail5_number" + panel2[2]);
		ImageUtils.ChangeSprite(GO_detail5["number3"], "room6detail5_number" + panel2[3]);
	}
	public static void R6_BoxQuestClearJudge() {
		// Only 3-6-4 opens the box; a wrong combination resets all three digits to 0 rather than
		// keeping them.
		if (panel2[1] == 3 && panel2[2] == 6 && panel2[3] == 4) {
			Globals.flags["R6_BoxQuestClear"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open");
			GameScript.StartEventMode("text お、開きました！！@ charlotte_warai");
			Globals.count["parcentage"] = Globals.count["parcentage"] + 3;
			GameScript.ParcentageImage();
		} else {
			R6_BoxQuestResetPanel();
		}
	}

	public static void FadeOut_QestPanel() {
		// Each eased value is written as the alpha of the base, the OK button and all 16 buttons,
		// so the whole grid fades together.
		Easing.EasyStart("fadeOut_questPanel", Easing.Type.QuarticIn, 1.5f, 1f, 0f, (float result) => {
			Control.subLayouts["Room6Detail7"].transform.Find("quest/room6detail7_base").GetComponent<UISprite>().alpha = result;
			Control.subLayouts["Room6Detail7"].transform.Find("quest/room6detail7_button_ok").GetComponent<UISprite>().alpha = result;
			for (int i = 1; i <= 16; i++) {
				Control.subLayouts["Room6Detail7"].transform.Find("quest/buton" + i).GetComponent<UISprite>().alpha = result;
			}
		}, () => {
			// Once the easing ends, the flag set here makes ChangeImagesByFlag move "quest" out,
			// close-up 7 closes, and alpha returns to 1 so these sprites are not left transparent.
			Globals.flags["fadeOutEnd_QuestPanel"] = true;
			GameScript.SetRoomBackOnlyModeArrow();
			detailLayout7.SetActive(false);
			ChangeImagesByFlag();
			Control.subLayouts["Room6Detail7"].transform.Find("quest/room6detail7_base").GetComponent<UISprite>().alpha = 1f;
			Control.subLayouts["Room6Detail7"].transform.Find("quest/room6detail7_button_ok").GetComponent<UISprite>().alpha = 1f;
			for (int i = 1; i <= 16; i++) {
				Control.subLayouts["Room6Detail7"].transform.Find("quest/buton" + i).GetComponent<UISprite>().alpha = 1f;
			}
		});
	}
}
