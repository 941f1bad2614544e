/*
 * Wires the click handlers for one room and its two close-up sub-layouts, and keeps each object's
 * visibility in step with the global flags. Initialize must run first, because it fills the
 * detail-layout fields and the three name-keyed object dictionaries that every other method
 * indexes. Each handler changes values in Globals, then calls ChangeImagesByFlag to redraw the
 * room and both detail views from those flags. OnChangeRoom resets the view on entry and, until
 * the openingEvent flag is set, plays the opening script, whose last lines set that flag and
 * redraw again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class Room1 : MonoBehaviour {
	
	/*
	 * レイアウト
	 */
	
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
    
	/*
	 * 関数一発化用フラグ
	 */
	private static Action fc = null;
	private static Action fd = null;
	private static Action fe = null;
	private static Action ff = null;
	private static Action fg = null;
	private static Action fh = null;
	private static Action fi = null;
	private static Action fj = null;
	private static Action fk = null;
	private static Action fl = null;
	private static Action fm = null;
	private static Action fn = null;
    
	/// <summary>
	/// These dictionaries are keyed by child object name and are replaced wholesale in Initialize.
	/// An indexer lookup before Initialize, or with a name missing from the layout, throws
	/// KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
    
	public static void Initialize() {
		detailLayout1 = Control.subLayouts["Room1Detail1"];
		detailLayout2 = Control.subLayouts["Room1Detail2"];
		
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room1"]);
		
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		
		//ヒント小銭ゲット
		ClickEvent.SetOnClickEvent (GO["hint_coin1"], () => {
			// HintPop.UPCoin decides which of the two callbacks runs. The first records the coin
			// through HintCoin1Get; the second opens the TitlePop sub-layout.
			HintPop.UPCoin(HintPop.coinGet,() => {
				HintCoin1Get();
			}, () => {
				Control.subLayouts["TitlePop"].SetActive(true);
			});
		});
		
		//チュートリアル
		ClickEvent.SetOnClickEvent(GO["tutorial"], () => {
			OnClick_Tutorial();
		});
		
		//部屋移動
		ClickEvent.SetOnClickEvent (GO["room1_fusuma2"], () => {
			OnClick_MoveArea2();
		});
		
		//詳細へ(太鼓)
		for(int i = 1; i <= 3; i ++) {
			// All three drum stages open the same close-up. The variable i only builds the lookup
			// key at registration, so the handler does not depend on the captured loop variable.
			ClickEvent.SetOnClickEvent (GO["room1_drum" + i], () => {
				GameScript.SetDetailModeArrow();
				detailLayout1.SetActive(true);
			});
		}
		
		//詳細1 太鼓ゲット
		ClickEvent.SetOnClickEvent (GO_detail1["room1detail1_drum_hole1"], ()=> {
			OnClickDetail_VasePieceUse();
		});
		ClickEvent.SetOnClickEvent (GO_detail1["room1detail1_drum_money"], ()=> {
			OnClickDetail_CoinGet();
		});
		
		//詳細へ（畳の破けた穴）
		for(int i = 1; i <= 2; i ++) {
			// Both tatami states open detail layout 2. Inside it, the flag decides whether scar1,
			// which runs the scissors handler, or scar2, which shows a message, is the visible
			// target.
			ClickEvent.SetOnClickEvent (GO["room1_scar" + i], () => {
				GameScript.SetDetailModeArrow();
				detailLayout2.SetActive(true);
			});
		}
		
		ClickEvent.SetOnClickEvent (GO_detail2["room1detail2_scar1"], ()=> {
			OnClickDetail_ScissorsUse();
		});
		
		//置物 見つめるイベント発生
		ClickEvent.SetOnClickEvent (GO["room1_screen"], ()=> {
		    GameScript.StartEventMode(new string[] {
		        "text 派手な屏風ですね@ charlotte_niga"
		    });
		});

		ClickEvent.SetOnClickEvent (GO_detail2["room1detail2_scar2"], ()=> {
		    GameScript.StartEventMode(new string[] {
		        "text 何も無いですね@ charlotte_naki"
		    });
		});
	}
	
	public static void OnChangeRoom() {
		// The close-ups are closed first, so entering the room never leaves a detail view open
		// from an earlier visit.
		detailLayout1.SetActive (false);
		detailLayout2.SetActive (false);
		
		GameScript.SetRoomModeArrow ();
		
		ChangeImagesByFlag();

		Globals.flags["GameStarted"] = true;

		// Trace: on the first entry openingEvent is false, so the redraw above moves the tutorial
		// out. The script's closing "flag openingEvent true" and "changeimagesbyflag()" lines then
		// move it in, because tutorial is still false.
		if(!Globals.flags["openingEvent"]) {
            GameScript.StartEventMode(new string[] {
                "flag parcentageImageOff true",
                "changeimagesbyflag()",
                "voice 1",
                "textbig かぐや姫、月に帰りますよ。@ charlotte_komari",
                "voice 2",
                "textbig 嫌です。私はこの村で暮らします。@ kyouka_ikari",
                "voice 3",
                "textbig 竹の中で過ごした幼少期、あれは私の人生感を変えました@ kyouka_hohoemi",
                "voice 4",
                "textbig この村が、この星が大好きです！！@ kyouka_ikari",
                "voice 5",
                "textbig 話はおしまいです。もしどうしても月に帰したいのなら@ kyouka_hohoemi",
                "voice 6",
                "textbig 私が竹の中に居たころに考えた謎をすべて解き、私に会いに来てください。@ kyouka_warai",
                "voice 7",
                "textbig では@ kyouka_warai",
                "voice 8",
                "textbig 竹の中でそんなことを考えていたの…@ charlotte_niga",
                "flag openingEvent true",
                "changeimagesbyflag()"
            });
		}
	}
	void Loop() {}
	
	/*
	 * フラグで開閉するものをここに書く
	 */
	public static void ChangeImagesByFlag() {
		// The tutorial object is shown only in the window after the opening and before it is
		// clicked.
		if(!Globals.flags["openingEvent"]) {
			GameScript.ObjectMoveOut(GO["tutorial"]);
		}else if(!Globals.flags["tutorial"]) {
			GameScript.ObjectMoveIn(GO["tutorial"]);
		}else {
			GameScript.ObjectMoveOut(GO["tutorial"]);
		}
		
		if(!Globals.coinFlags["hintCoin1Get"]) {
			// A collected coin is moved to x=1500 rather than deactivated. Its click handler stays
			// registered.
			GO["hint_coin1"].transform.localPosition = new Vector3(310, -40, 0);
		}else {
			GO["hint_coin1"].transform.localPosition = new Vector3(1500, 0, 0);
		}
		
		// Only fusuma2 carries a click handler, so the move to area 2 is reachable only once
		// buttonPushTap is true.
		if(!Globals.flags["buttonPushTap"]) {
			GameScript.ObjectMoveIn (GO["room1_fusuma1"]);
			GameScript.ObjectMoveOut (GO["room1_fusuma2"]);
		}else {
			GameScript.ObjectMoveOut (GO["room1_fusuma1"]);
			GameScript.ObjectMoveIn (GO["room1_fusuma2"]);
		}
		
		//太鼓
		if (!Globals.flags ["item2Use"]) {
			GameScript.ObjectMoveIn (GO["room1_drum1"]);
			GameScript.ObjectMoveOut (GO["room1_drum2"]);
			GameScript.ObjectMoveOut (GO["room1_drum3"]);
		} else {
			GameScript.ObjectMoveOut (GO["room1_drum1"]);
			if(!Globals.flags["item3Get"]) {
				GameScript.ObjectMoveIn(GO["room1_drum2"]);
				GameScript.ObjectMoveOut (GO["room1_drum3"]);
			}else {
				GameScript.ObjectMoveOut(GO["room1_drum2"]);
				GameScript.ObjectMoveIn (GO["room1_drum3"]);
			}
		}
		
		//畳の破けた穴
		if(!Globals.flags["item8Use_Scar_1"]) {
			GameScript.ObjectMoveIn (GO["room1_scar1"]);
			GameScript.ObjectMoveOut (GO["room1_scar2"]);
		}else {
			GameScript.ObjectMoveOut (GO["room1_scar1"]);
			GameScript.ObjectMoveIn (GO["room1_scar2"]);
		}
		
		/* 
		 * NOTE: 
		 * GO_detail...(詳細)の中では、
		 * 　透明化しているオブジェクトを表示
		 * 透明化しているが効果を発揮しているオブジェクトは非表示
		 * する。
		 * なので、両方のフラグがtrueの場合は
		 * 透明化されているオブジェクトは非表示になる
		 * 
		 * ・太鼓の穴
		 * ・小銭
		 */
		
		//太鼓の穴
		if(!Globals.flags["item2Use"]) {
			GameScript.ObjectMoveIn(GO_detail1["room1detail1_drum_hole1"]);
			GameScript.ObjectMoveOut(GO_detail1["room1detail1_drum_hole2"]);
			GameScript.ObjectMoveOut(GO_detail1["room1detail1_drum_money"]);
		}else {
			if(!Globals.flags["item3Get"]) {
				GameScript.ObjectMoveOut(GO_detail1["room1detail1_drum_hole1"]);
				GameScript.ObjectMoveIn(GO_detail1["room1detail1_drum_hole2"]);
				GameScript.ObjectMoveIn(GO_detail1["room1detail1_drum_money"]);
			}else {
				GameScript.ObjectMoveOut(GO_detail1["room1detail1_drum_hole1"]);
				GameScript.ObjectMoveIn(GO_detail1["room1detail1_drum_hole2"]);
				GameScript.ObjectMoveOut(GO_detail1["room1detail1_drum_money"]);
			}
		}
		
		//畳の破けた穴
		if(!Globals.flags["item8Use_Scar_1"]) {
			GameScript.ObjectMoveIn (GO_detail2["room1detail2_scar1"]);
			GameScript.ObjectMoveOut (GO_detail2["room1detail2_scar2"]);
		}else {
			GameScript.ObjectMoveOut (GO_detail2["room1detail2_scar1"]);
			GameScript.ObjectMoveIn (GO_detail2["room1detail2_scar2"]);
		}
	}
	
	/*
	 * ヒントコインゲット追加処理
	 */
	public static void HintCoin1Get() {
		// The flag is set before the redraw on the last lines, so the coin moves away in that same
		// redraw. The counter is incremented with no upper bound.
		Globals.coinFlags["hintCoin1Get"] = true;
		Globals.coinCount["hintCoin"] ++;
		
		//アイテムゲット表示
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_100");
		Control.subLayouts["ItemGet"].SetActive(true);
		
		Sound.PlaySE("Sound/hintcoin", 1, 1);
		
		GameScript.StartEventMode(new string[] {
			"textonly ヒントコインを入手しました@"
		});
		ChangeImagesByFlag();
	    dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "1");
	}
	
	/*
	 * 以下、詳細捜査
	 */
	
	/*
	 * チュートリアルがクリックされたら
	 */
	public static void OnClick_Tutorial() {
		// Setting tutorial to true makes the redraw below hide the tutorial object for good.
		Globals.flags["tutorial"] = true;
		Globals.flags["parcentageImageOff"] = false;
		GameScript.ParcentageImage();
		ChangeImagesByFlag();
	}
	
	/*
	 * 太鼓の穴が開いているオブジェクトがクリックされたら
	 */
	
	public static void OnClickDetail_VasePieceUse() {
		//選択中のアイテムが壺の破片だったら
		if(Globals.selectedItem == 2) {
			
			//アイテム消去と、壺の破片使用済み状態に。
			GameScript.LostItem (2);
			// This flag is set before the redraw, so the drum switches to drum2 and the money
			// becomes clickable in detail 1.
			Globals.flags ["item2Use"] = true;
			
			//再描画して穴状態をチェンジ
			ChangeImagesByFlag();
			
			Sound.PlaySE("Sound/cutting", 1, 1);
			
			GameScript.StartEventMode(new string[] {
				"text 広げちゃえ～@ charlotte_warai"
			});
			
			// Using the piece adds 2 to the progress counter; picking up the coin adds 1 more.
			Globals.count["parcentage"] += 2;
			GameScript.ParcentageImage();
			
		}else {
			GameScript.StartEventMode(new string[] {
				"text この太鼓穴が開いちゃってる@ charlotte_komari"
			});
		}
	}
	
	
	/*
	 * 太鼓の中の小銭がクリックされたら
	 */
	
	public static void OnClickDetail_CoinGet() {
		// When itemAll is true, nothing is granted and no flag changes, so the coin stays
		// clickable for a later try.
		if(!Globals.flags["itemAll"]) {
			//アイテム追加、アイテム取得状態に。
			GameScript.GetItem (3);
			// With item3Get true, the redraw hides the money and shows drum3, so this handler
			// cannot fire twice.
			Globals.flags ["item3Get"] = true;
			
			
			//再描画して小銭を表示
			ChangeImagesByFlag();
			
			//アイテムゲット表示
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_3");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/item_get", 1, 1);
			
			// The script ends with changeimagesbyflag(), which redraws again once the text has
			// been shown.
			GameScript.StartEventMode(new string[] {
				"text あれっ?小銭が入ってる@ charlotte_warai",
				"changeimagesbyflag()"
			});
			
			Globals.count["parcentage"] += 1;
			GameScript.ParcentageImage();
		}else {
			GameScript.StartEventMode(new string[] {
				"textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@"
			});
		}
	}
	
	
	/*
	 * エリア2への移動場所がクリックされたら
	 */
	public static void OnClick_MoveArea2() {
		// The area and room numbers are changed before the layout calls that follow and before the
		// redraw.
		Globals.nowArea = 2;
		Globals.nowRoom = 4;
		
		GameScript.ChangeTexture();
		GameScript.SetActiveRoomLayout ();
		ChangeImagesByFlag();
		
		GameScript.BlackOut();
	}
	
	
	/*
	 * 畳の壊れたところで鋏を使ったら
	 */
	public static void OnClickDetail_ScissorsUse() {
		//選択中のアイテムが鋏だったら
		if(Globals.selectedItem == 8) {
			//畳の壊れたところの鋏使用フラグをtrueにして
			Globals.flags["item8Use_Scar_1"] = true;

			//再描画
			ChangeImagesByFlag();
			
			// At this point the flag has already swapped scar1 for scar2 in the room and in detail
			// 2. Later taps therefore reach scar2's message instead of this handler.
			Sound.PlaySE("Sound/cutting", 1, 1);
			
			GameScript.StartEventMode(new string[] {
				"text よいしょ@ charlotte_warai"
			});
			
		}else {
			// Any other selected item, or none, only shows a remark, and the flag stays false.
			GameScript.StartEventMode(new string[] {
				"text 畳が破れてる@ charlotte_komari"
			});
		}
	}
	
}
