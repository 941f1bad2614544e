/*
 * Runs one room of a point-and-click puzzle. Initialize caches the room's main layout and six
 * detail layouts, gathers each layout's children into string-keyed dictionaries, and wires click
 * handlers onto them. Clicks on main-layout objects open a detail view. Clicks inside a detail
 * view run the OnClickDetail_ handlers, which check the selected item or the itemAll flag, update
 * Globals flags, counters and inventory, and start event text. Every handler that changes a flag
 * then calls ChangeImagesByFlag, which recomputes which objects are moved in or out from the
 * current flags alone. OnChangeRoom closes all detail views and runs the same refresh, so
 * Initialize must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room4 : MonoBehaviour {

	//ゲームオブジェクト
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	public static GameObject detailLayout5;
	public static GameObject detailLayout6;

	/// <summary>
	/// Children of each layout, as returned by GameObjectUtils.FindAllChildrenGameObject. They
	/// start empty and are replaced in Initialize, so any lookup before that throws
	/// KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();//メインレイアウト
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();//ディテールレイアウト1
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();//ディテールレイアウト2
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();//ディテールレイアウト3
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();//ディテールレイアウト4
	public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();//ディテールレイアウト5
	public static Dictionary<string, GameObject> GO_detail6 = new Dictionary<string, GameObject>();//ディテールレイアウト6

	/// <summary>
	/// 初期化
	/// </summary>
	public static void Initialize()
	{
		detailLayout1 = Control.subLayouts["Room4Detail1"];
		detailLayout2 = Control.subLayouts["Room4Detail2"];
		detailLayout3 = Control.subLayouts["Room4Detail3"];
		detailLayout4 = Control.subLayouts["Room4Detail4"];
		detailLayout5 = Control.subLayouts["Room4Detail5"];
		detailLayout6 = Control.subLayouts["Room4Detail6"];
		
		// Every handler below indexes these dictionaries with fixed strings. Renaming a child in
		// the scene therefore makes Initialize throw KeyNotFoundException at the first missing
		// key, rather than failing at click time.
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room4"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);
		GO_detail6 = GameObjectUtils.FindAllChildrenGameObject(detailLayout6);

		// The coin goes through HintPop.UPCoin with two callbacks: the first records the coin via
		// HintCoin6Get, and the second activates the TitlePop layout. Which callback runs is
		// decided inside UPCoin.
		ClickEvent.SetOnClickEvent(GO_detail5["hint_coin6"], delegate{
			HintPop.UPCoin(HintPop.coinGet, delegate {
				HintCoin6Get();
			},delegate{
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		});
		// The lambdas ignore i, so both state images of the left scar open detailLayout1,
		// whichever stage is currently shown.
		for(int i = 1; i <= 2; i++)
		{
			ClickEvent.SetOnClickEvent(GO["room4_scar_left"+i], delegate {
				GameScript.SetDetailModeArrow();
				detailLayout1.SetActive(true);
			});
		}
		ClickEvent.SetOnClickEvent(GO_detail1["room4detail1_scar1"], delegate {
			OnClickDetail_ScissorsUse_Left();
		});
		
		// Same pattern for the three right-scar stages, all opening detailLayout2.
		for(int i = 1; i <= 3; i++)
		{
			ClickEvent.SetOnClickEvent(GO["room4_scar_right"+i], delegate {
				GameScript.SetDetailModeArrow();
				detailLayout2.SetActive(true);
			});
		}
		ClickEvent.SetOnClickEvent(GO_detail2["room4detail2_scar1"], delegate {
			OnClickDetail_ScissorsUse_Right();
		});
		ClickEvent.SetOnClickEvent(GO_detail2["room4detail2_wood_plate"], delegate {
			OnClickDetail_WoodPlateGet();
		});
		
		// All four brazier stages open detailLayout3. The stage on show is chosen in
		// ChangeImagesByFlag.
		for(int i = 1; i <= 4; i++)
		{
			ClickEvent.SetOnClickEvent(GO["room4_brazier"+i], delegate {
				GameScript.SetDetailModeArrow();
				detailLayout3.SetActive(true);
			});
		}
		// Inside detailLayout3 the objects are the puzzle steps in order: ash1 takes item 1,
		// hammer1 takes item 7, and light yields item 8. ChangeImagesByFlag calls ObjectMoveIn on
		// each one only at its own stage.
		ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_ash1"], delegate {
			OnClickDetail_HammerUse_Brazier();
		});
		ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_hammer1"], delegate {
			OnClickDetail_StoneUse();
		});
		ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_light"], delegate {
			OnClickDetail_ScissorsGet();
		});
		
		ClickEvent.SetOnClickEvent(GO["room4_table"], delegate {
			GameScript.SetDetailModeArrow();
			detailLayout4.SetActive(true);
		});
		ClickEvent.SetOnClickEvent(GO_detail4["room4detail4_ink_stone"], delegate {
			OnClickDetail_BrushUse();
		});
		
		// Both mirror stages open detailLayout5, which holds hint coin 6. The mirror stand opens
		// detailLayout6, which holds the board and axe steps.
		for(int i = 1; i <= 2; i++)
		{
			ClickEvent.SetOnClickEvent(GO["room4_mirror"+i], delegate {
				GameScript.SetDetailModeArrow();
				detailLayout5.SetActive(true);
			});
		}
		ClickEvent.SetOnClickEvent(GO["room4_mirror_stand"], delegate {
			GameScript.SetDetailModeArrow();
			detailLayout6.SetActive(true);
		});
		ClickEvent.SetOnClickEvent(GO_detail6["room4detail6_board1"], delegate {
			OnClickDetail_BarUse();
		});
		ClickEvent.SetOnClickEvent(GO_detail6["room4detail6_board2"], delegate {
			OnClickDetail_BoardTap();
		});
		ClickEvent.SetOnClickEvent(GO_detail6["room4detail6_ax_hole"], delegate {
			OnClickDetail_JewelUse();
		});
		ClickEvent.SetOnClickEvent(GO_detail6["room4detail6_ax2"], delegate {
			OnClickDetail_AxGet();
		});
		
		// These handlers only show text and change no flags. scar2 and ash2 speak only once item 9
		// or item 8 has been taken; before that, a click on them does nothing.
		ClickEvent.SetOnClickEvent(GO_detail1["room4detail1_hint"], delegate {
			GameScript.StartEventMode("text この数字は何でしょう？@ charlotte_odoroki");
		});
		ClickEvent.SetOnClickEvent(GO_detail2["room4detail2_scar2"], delegate {
			if(Globals.flags["item9Get"])
				GameScript.StartEventMode("text 何も無いですね@ charlotte_naki");
		});
		ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_ash2"], delegate {
			if(Globals.flags["item8Get"])
				GameScript.StartEventMode("text 火って何か落ち着きますよね～@ charlotte_hohoemi");
		});
		
		ClickEvent.SetOnClickEvent(GO_detail5["room4detail5_mirror_hint"], delegate {
			GameScript.StartEventMode("text さっきまでは何も無かったのに？！@ charlotte_odoroki");
		});
		// The plain mirror line plays only while item7Use is unset. After that, the mirror_hint
		// object carries the text instead.
		ClickEvent.SetOnClickEvent(GO_detail5["room4detail5_mirror"], delegate {
			if(!Globals.flags["item7Use"])
				GameScript.StartEventMode("text 鏡ですね@ charlotte_hohoemi");
		});
		ClickEvent.SetOnClickEvent(GO_detail6["room4detail6_ax1"], delegate {
			GameScript.StartEventMode("text 錆びちゃってますね@ charlotte_komari");
		});
	}
	
	/// <summary>
	/// 部屋の移動時に呼ばれる
	/// </summary>
	public static void OnChangeRoom()
	{
		//ディテールレイアウトを非アクティブに
		detailLayout1.SetActive(false);
		// All six detail views are closed, so coming back into the room starts at the main layout.
		// The flag refresh then rebuilds every stage image.
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		detailLayout5.SetActive(false);
		detailLayout6.SetActive(false);
		//部屋移動矢印を非アクティブに
        GameScript.SetRoomLeftNoneModeArrow();
		//フラグによる表示を行走査
		ChangeImagesByFlag();
	}

    void Loop()
    {
		
    }
	
	/// <summary>
	/// フラグによる表示を行走査
	/// </summary>
	public static void ChangeImagesByFlag()
	{
		// Hint coin 6 sits at (15, -270) inside detailLayout5 until it is collected, then is moved
		// to x 1500.
		if(!Globals.coinFlags["hintCoin6Get"])
			GO_detail5["hint_coin6"].transform.localPosition = new Vector3(15, -270, 0);
		else
			GO_detail5["hint_coin6"].transform.localPosition = new Vector3(1500, 0, 0);
		
		// Complementary images are paired so that one stage of each object is moved in. The left
		// scar shows left1 until item8Use_Scar_4l is set and left2 after.
		if(!Globals.flags["item8Use_Scar_4l"])
		{
			GameScript.ObjectMoveIn(GO["room4_scar_left1"]);
			GameScript.ObjectMoveOut(GO["room4_scar_left2"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room4_scar_left1"]);
			GameScript.ObjectMoveIn(GO["room4_scar_left2"]);
		}
		
		// The right scar has three stages: uncut (right1), cut with the wood plate still there
		// (right2), and cut with item 9 taken (right3). item9Get is consulted only once the cut
		// flag is set.
		if(!Globals.flags["item8Use_Scar_4r"])
		{
			GameScript.ObjectMoveIn(GO["room4_scar_right1"]);
			GameScript.ObjectMoveOut(GO["room4_scar_right2"]);
			GameScript.ObjectMoveOut(GO["room4_scar_right3"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room4_scar_right1"]);
			
			if(!Globals.flags["item9Get"])
			{
				GameScript.ObjectMoveIn(GO["room4_scar_right2"]);
				GameScript.ObjectMoveOut(GO["room4_scar_right3"]);
			}
			else
			{
				GameScript.ObjectMoveOut(GO["room4_scar_right2"]);
				GameScript.ObjectMoveIn(GO["room4_scar_right3"]);
			}
		}
		
		// Brazier stages chain on three flags in order: item1Use_Brazier, item7Use, item8Get. For
		// example, with the first two set and item8Get unset, brazier1, brazier2 and brazier4 go
		// out and brazier3 comes in. A later flag is ignored while an earlier one is unset.
		if(!Globals.flags["item1Use_Brazier"])
		{
			GameScript.ObjectMoveIn(GO["room4_brazier1"]);
			GameScript.ObjectMoveOut(GO["room4_brazier2"]);
			GameScript.ObjectMoveOut(GO["room4_brazier3"]);
			GameScript.ObjectMoveOut(GO["room4_brazier4"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room4_brazier1"]);
			
			if(!Globals.flags["item7Use"])
			{
				GameScript.ObjectMoveIn(GO["room4_brazier2"]);
				GameScript.ObjectMoveOut(GO["room4_brazier3"]);
				GameScript.ObjectMoveOut(GO["room4_brazier4"]);
			}
			else
			{
				GameScript.ObjectMoveOut(GO["room4_brazier2"]);
				
				if(!Globals.flags["item8Get"])
				{
					GameScript.ObjectMoveIn(GO["room4_brazier3"]);
					GameScript.ObjectMoveOut(GO["room4_brazier4"]);
				}
				else
				{
					GameScript.ObjectMoveOut(GO["room4_brazier3"]);
					GameScript.ObjectMoveIn(GO["room4_brazier4"]);
				}
			}
		}
		
		// The mirror swaps to its second image once item7Use is set, the same flag that lights the
		// brazier.
		if(!Globals.flags["item7Use"])
		{
			GameScript.ObjectMoveIn(GO["room4_mirror1"]);
			GameScript.ObjectMoveOut(GO["room4_mirror2"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO["room4_mirror1"]);
			GameScript.ObjectMoveIn(GO["room4_mirror2"]);
		}
		
		
		
		// Detail views follow the same flags as their main-layout counterparts, so the two stay in
		// step. Cutting the left scar also reveals the hint object, whose click shows a question
		// text.
		if(!Globals.flags["item8Use_Scar_4l"])
		{
			GameScript.ObjectMoveIn(GO_detail1["room4detail1_scar1"]);
			GameScript.ObjectMoveOut(GO_detail1["room4detail1_scar2"]);
			GameScript.ObjectMoveOut(GO_detail1["room4detail1_hint"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO_detail1["room4detail1_scar1"]);
			GameScript.ObjectMoveIn(GO_detail1["room4detail1_scar2"]);
			GameScript.ObjectMoveIn(GO_detail1["room4detail1_hint"]);
		}
		
		// The wood plate appears only between the cut and item9Get, matching room4_scar_right2
		// above.
		if(!Globals.flags["item8Use_Scar_4r"])
		{
			GameScript.ObjectMoveIn(GO_detail2["room4detail2_scar1"]);
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_scar2"]);
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_wood_plate"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_scar1"]);
			GameScript.ObjectMoveIn(GO_detail2["room4detail2_scar2"]);
			
			if(!Globals.flags["item9Get"])
				GameScript.ObjectMoveIn(GO_detail2["room4detail2_wood_plate"]);
			else
				GameScript.ObjectMoveOut(GO_detail2["room4detail2_wood_plate"]);
		}
		
		// Hammer images: neither before item 1 is used, hammer1 (the target for item 7) until
		// item7Use is set, then hammer2.
		if(!Globals.flags["item1Use_Brazier"])
		{
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_hammer1"]);
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_hammer2"]);
		}
		else
		{
			if(!Globals.flags["item7Use"])
			{
				GameScript.ObjectMoveIn(GO_detail3["room4detail3_hammer1"]);
				GameScript.ObjectMoveOut(GO_detail3["room4detail3_hammer2"]);
			}
			else
			{
				GameScript.ObjectMoveOut(GO_detail3["room4detail3_hammer1"]);
				GameScript.ObjectMoveIn(GO_detail3["room4detail3_hammer2"]);
			}
		}
		
		// Once the fire is lit, the ash image switches and smoke appears. The light, which hands
		// out item 8, stays until item8Get is set.
		if(!Globals.flags["item7Use"])
		{
			GameScript.ObjectMoveIn(GO_detail3["room4detail3_ash1"]);
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_ash2"]);
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_smoke"]);
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_light"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_ash1"]);
			GameScript.ObjectMoveIn(GO_detail3["room4detail3_ash2"]);
			GameScript.ObjectMoveIn(GO_detail3["room4detail3_smoke"]);
			
			if(!Globals.flags["item8Get"])
				GameScript.ObjectMoveIn(GO_detail3["room4detail3_light"]);
			else
				GameScript.ObjectMoveOut(GO_detail3["room4detail3_light"]);
		}
		
		
		
		if(!Globals.flags["item7Use"])
			GameScript.ObjectMoveOut(GO_detail5["room4detail5_mirror_hint"]);
		else
			GameScript.ObjectMoveIn(GO_detail5["room4detail5_mirror_hint"]);
		

		
		// The board goes through three states: nailed (board1) until item14Use, loose (board2)
		// until boardTap, and after that neither image is moved in.
		if(!Globals.flags["item14Use"])
		{
			GameScript.ObjectMoveIn(GO_detail6["room4detail6_board1"]);
			GameScript.ObjectMoveOut(GO_detail6["room4detail6_board2"]);
		}
		else
		{
			if(!Globals.flags["boardTap"])
			{
				GameScript.ObjectMoveOut(GO_detail6["room4detail6_board1"]);
				GameScript.ObjectMoveIn(GO_detail6["room4detail6_board2"]);
			}
			else
			{
				GameScript.ObjectMoveOut(GO_detail6["room4detail6_board1"]);
				GameScript.ObjectMoveOut(GO_detail6["room4detail6_board2"]);
			}
		}
		// ax_hole accepts item 15 while the rusty ax1 is shown. After item15Use both go out, and
		// ax2 stays until item16Get.
		if(!Globals.flags["item15Use"])
		{
			GameScript.ObjectMoveIn(GO_detail6["room4detail6_ax1"]);
			GameScript.ObjectMoveOut(GO_detail6["room4detail6_ax2"]);
			GameScript.ObjectMoveIn(GO_detail6["room4detail6_ax_hole"]);
		}
		else
		{
			GameScript.ObjectMoveOut(GO_detail6["room4detail6_ax1"]);
			if(!Globals.flags["item16Get"])
				GameScript.ObjectMoveIn(GO_detail6["room4detail6_ax2"]);
			else
				GameScript.ObjectMoveOut(GO_detail6["room4detail6_ax2"]);
			GameScript.ObjectMoveOut(GO_detail6["room4detail6_ax_hole"]);
		}
	}
	
	/// <summary>
	/// Records the coin in both coinFlags and coinCount, shows the ItemGet popup with the coin
	/// sprite, and refreshes so the coin moves to x 1500. The Google Analytics event labels it coin
	/// 6.
	/// </summary>
	public static void HintCoin6Get()
	{
		Globals.coinFlags["hintCoin6Get"] = true;
		Globals.coinCount["hintCoin"]++;
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		Sound.PlaySE("Sound/hintcoin", 1, 1f);
		GameScript.StartEventMode(
				"textonly ヒントコインを入手しました@");
		ChangeImagesByFlag();
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "6");
	}
	
	public static void OnClickDetail_HammerUse_Brazier()
	{
		// Acts only while item 1 is selected and the brazier step is not done. Once it is done,
		// neither branch runs and the click does nothing. LostItem(1) is called only if
		// item1Use_Vase is also set; for example, with the vase step not done, the flag is set and
		// item 1 is kept.
		if(Globals.selectedItem == 1 && !Globals.flags["item1Use_Brazier"])
		{
			if(Globals.flags["item1Use_Vase"])
				GameScript.LostItem(1);
			Globals.flags["item1Use_Brazier"] = true;
			ChangeImagesByFlag();
			GameScript.StartEventMode(
				"text これでいいや@ charlotte_warai");
			// Percentage gains in this room: 3 here, 3 for the bar, and 1 each for the stone,
			// scissors, wood plate, brush and axe, 11 in all.
			Globals.count["parcentage"] += 3;
			GameScript.ParcentageImage();
		}
		else if(!Globals.flags["item1Use_Brazier"])
		{
			GameScript.StartEventMode(
				"text 火鉢ですね。何か燃やすもの無いかしら@ charlotte_hohoemi");
		}
	}
	
	public static void OnClickDetail_StoneUse()
	{
		// Only item 7 is checked here, not item1Use_Brazier. This handler is wired only to
		// hammer1, which ChangeImagesByFlag moves in only after item1Use_Brazier is set.
		if(Globals.selectedItem == 7)
		{
			GameScript.LostItem(7);
			Globals.flags["item7Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/fire", 1, 1f);
			GameScript.StartEventMode(
				"text 火を点けましょ@ charlotte_warai");
			Globals.count["parcentage"]++;
			GameScript.ParcentageImage();
		}
		else
		{
			GameScript.StartEventMode(
				"text 後は、火ね@ charlotte_ikari");
		}
	}
	
	public static void OnClickDetail_ScissorsGet()
	{
		// itemAll blocks every pickup in this class. When it is set, the only effect is the
		// full-inventory message; no flag or percentage changes.
		if(!Globals.flags["itemAll"])
		{
			GameScript.GetItem(8);
			Globals.flags["item8Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_8");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);
			GameScript.StartEventMode(
				"text どうしてこんなところにハサミが！@ charlotte_odoroki",
				"changeimagesbyflag()");
			Globals.count["parcentage"]++;
			GameScript.ParcentageImage();
		}
		else
		{
			GameScript.StartEventMode(
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}
	
	/// <summary>
	/// Item 8 is not removed, so the same scissors cut both scars. Cutting adds no percentage.
	/// </summary>
	public static void OnClickDetail_ScissorsUse_Left()
	{
		if(Globals.selectedItem == 8)
		{
			Globals.flags["item8Use_Scar_4l"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/cutting", 1, 1f);
			GameScript.StartEventMode(
				"text よいしょ@ charlotte_warai");
		}
		else
		{
			GameScript.StartEventMode(
				"text 畳が破れてる@ charlotte_komari");
		}
	}
	
	/// <summary>
	/// Same as the left side, but sets item8Use_Scar_4r, which exposes the wood plate in
	/// detailLayout2.
	/// </summary>
	public static void OnClickDetail_ScissorsUse_Right()
	{
		if(Globals.selectedItem == 8)
		{
			Globals.flags["item8Use_Scar_4r"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/cutting", 1, 1f);
			GameScript.StartEventMode(
				"text よいしょ@ charlotte_warai");
		}
		else
		{
			GameScript.StartEventMode(
				"text 畳が破れてる@ charlotte_komari");
		}
	}
	
	public static void OnClickDetail_WoodPlateGet()
	{
		// Gives item 9. Setting item9Get moves the plate out and switches the right scar to its
		// third stage.
		if(!Globals.flags["itemAll"])
		{
			GameScript.GetItem(9);
			Globals.flags["item9Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_9");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);
			GameScript.StartEventMode(
				"text 何に使うのかしら@ charlotte_komari",
				"changeimagesbyflag()");
			Globals.count["parcentage"]++;
			GameScript.ParcentageImage();
		}
		else
		{
			GameScript.StartEventMode(
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}
	
	public static void OnClickDetail_BrushUse()
	{
		// Swaps item 11 for item 12. The itemAll check comes after the item check but before
		// LostItem, so with itemAll set nothing is lost or gained.
		if(Globals.selectedItem == 11)
		{
			if(!Globals.flags["itemAll"])
			{
				GameScript.LostItem(11);
				Globals.flags["item11Use"] = true;
				GameScript.GetItem(12);
				Globals.flags["item12Get"] = true;
				ChangeImagesByFlag();
				ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_12");
				Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/item_get", 1, 1f);
				GameScript.StartEventMode(
					"text 墨が付きました。@ charlotte_warai",
					"changeimagesbyflag()");
				Globals.count["parcentage"]++;
				GameScript.ParcentageImage();
				dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "7");
			}
			else
			{
				GameScript.StartEventMode(
					"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
			}
		}
		else
		{
			GameScript.StartEventMode(
				"text 筆が見当たらないわね@ charlotte_naki");
		}
	}
	
	public static void OnClickDetail_BarUse()
	{
		// Removes item 14 and frees the board through item14Use, worth 3 percentage points.
		if(Globals.selectedItem == 14)
		{
			GameScript.LostItem(14);
			Globals.flags["item14Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/nail", 1, 1f);
			GameScript.StartEventMode(
				"text 抜けました!@ charlotte_warai");
			Globals.count["parcentage"] += 3;
			GameScript.ParcentageImage();
		}
		else
		{
			GameScript.StartEventMode(
				"text 釘で止められてます@ charlotte_naki");
		}
	}
	
	/// <summary>
	/// There is no item check. board2 is the only object wired here, and it is moved in only
	/// between item14Use and boardTap. Setting boardTap moves both board images out.
	/// </summary>
	public static void OnClickDetail_BoardTap()
	{
		Globals.flags["boardTap"] = true;
		ChangeImagesByFlag();
		Sound.PlaySE("Sound/zugon", 1, 1f);
	}
	
	public static void OnClickDetail_JewelUse()
	{
		// Places item 15 in ax_hole. The refresh then moves ax1 and the hole out and ax2 in, which
		// OnClickDetail_AxGet collects.
		if(Globals.selectedItem == 15)
		{
			GameScript.LostItem(15);
			Globals.flags["item15Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/flash", 1, 1f);
			GameScript.StartEventMode(
				"text わっ！斧が！！@ charlotte_odoroki");
		}
		else
		{
			GameScript.StartEventMode(
				"text 窪みがありますね@ charlotte_hohoemi");
		}
	}
	
	/// <summary>
	/// Gives item 16, and setting item16Get moves ax2 out.
	/// </summary>
	public static void OnClickDetail_AxGet()
	{
		if(!Globals.flags["itemAll"])
		{
			GameScript.GetItem(16);
			Globals.flags["item16Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_16");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1f);
			GameScript.StartEventMode(
				"text 金の斧ゲットです！@ charlotte_warai",
				"changeimagesbyflag()");
			Globals.count["parcentage"]++;
			GameScript.ParcentageImage();
		}
		else
		{
			GameScript.StartEventMode(
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@");
		}
	}
}
