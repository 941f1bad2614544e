/*
 * Runs the second room of a puzzle scene. Initialize caches the room layout and its five detail
 * sub-layouts, looks up their child objects by name and wires each clickable child to a handler.
 * Each handler checks the selected item or the inventory-full flag, updates Globals.flags,
 * counters and the item list through GameScript, then calls ChangeImagesByFlag, which works out
 * every visible stage from those flags alone. OnChangeRoom closes the detail views and wipes any
 * unfinished wing-panel input. The wing-panel puzzle keeps its progress in the static button,
 * count and count_button fields, and R2_WingPanelClearJudge checks them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;


public class Room2 : MonoBehaviour
{
	/// <summary>
	/// Detail view opened from either stage of the left tatami scar (room2_scar_left1/2);
	/// OnChangeRoom hides it.
	/// </summary>
	public static GameObject detailLayout1;

	/// <summary>
	/// Detail view opened from either stage of the right tatami scar.
	/// </summary>
	public static GameObject detailLayout2;

	/// <summary>
	/// Detail view for the goldfish bowl, holding the fish, the dice and the bubble objects.
	/// </summary>
	public static GameObject detailLayout3;

	/// <summary>
	/// Detail view for the door handle, where the hairpin part is used and then tapped.
	/// </summary>
	public static GameObject detailLayout4;

	/// <summary>
	/// Detail view for the windmill, holding the plate, the four wings, the OK button and the push
	/// button.
	/// </summary>
	public static GameObject detailLayout5;

	/// <summary>
	/// Children of the Room2 layout, keyed by object name and replaced in Initialize; a Dictionary
	/// indexer throws KeyNotFoundException on a missing key, so scene object names must match every
	/// key used here.
	/// </summary>
	public static Dictionary<string,GameObject> GO = new Dictionary<string, GameObject>(); 
	/// <summary>
	/// Children of detail layout 1, filled by Initialize; GO_detail2 to GO_detail5 follow the same
	/// pattern for their layouts.
	/// </summary>
	public static Dictionary<string,GameObject> GO_detail1 = new Dictionary<string, GameObject>(); 
	public static Dictionary<string,GameObject> GO_detail2 = new Dictionary<string, GameObject>(); 
	public static Dictionary<string,GameObject> GO_detail3 = new Dictionary<string, GameObject>(); 
	public static Dictionary<string,GameObject> GO_detail4 = new Dictionary<string, GameObject>(); 
	public static Dictionary<string,GameObject> GO_detail5 = new Dictionary<string, GameObject>(); 

	/// <summary>
	/// Wing values, indexed 1 to 4 with index 0 unused; each tap on wing n cycles button[n] through
	/// 0,1,2,3,4 and back to 0, and the value becomes the last character of that wing's sprite
	/// name.
	/// </summary>
	public static int[] button = new int[5];// ボタンの値を格納する
	/// <summary>
	/// count[k] holds the number of the wing touched k-th in the current attempt, k = 1 to 4; only
	/// the first tap on a wing is recorded, so later taps never change the order.
	/// </summary>
	public static int[] count = new int[5];
	/// <summary>
	/// Number of distinct wings touched in this attempt; the buttonNum flags block repeats, so it
	/// rises at most to 4 and count[count_button] stays inside the array.
	/// </summary>
	public static int count_button = 0;//押された順番を格納する

	/// <summary>
	/// Must run before OnChangeRoom, ChangeImagesByFlag or any handler here, because they all read
	/// the layouts and dictionaries it fills; it reads Control.subLayouts by fixed keys, so those
	/// layouts must already be registered.
	/// </summary>
	public static void Initialize (){ //数値の初期化
		detailLayout1 = Control.subLayouts [ "Room2Detail1" ];
		detailLayout2 = Control.subLayouts [ "Room2Detail2" ];
		detailLayout3 = Control.subLayouts [ "Room2Detail3" ];
		detailLayout4 = Control.subLayouts [ "Room2Detail4" ];
		detailLayout5 = Control.subLayouts [ "Room2Detail5" ];

		// Every click registration below indexes these maps, so one missing child name stops
		// Initialize with an exception before the rest are wired.
		GO = GameObjectUtils.FindAllChildrenGameObject (Control.subLayouts [ "Room2" ]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject (detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject (detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject (detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject (detailLayout4);
		GO_detail5 = GameObjectUtils.FindAllChildrenGameObject (detailLayout5);

		//クリック判定---------
		ClickEvent.SetOnClickEvent (GO ["hint_coin2"], () => {
			// The first callback grants the coin through HintCoin2Get and the second activates the
			// TitlePop layout; HintPop.UPCoin decides which one runs.
			HintPop.UPCoin(HintPop.coinGet, () =>
				{
					HintCoin2Get();
				}, () =>
				{
					Control.subLayouts["TitlePop"].SetActive(true);
				});

		});
			
		ClickEvent.SetOnClickEvent (GO ["room2_vase_left1"], () => {
			OnClick_HammerUse_Vase();
		});
		// The loop variable only builds the lookup key at registration time and the handlers never
		// read it, so no per-iteration copy is needed, unlike the wing loop further down.
		for (int i = 1; i <= 2; i++) {
			ClickEvent.SetOnClickEvent (GO ["room2_vase_right" + i], () => {
				OnClick_VaseTap();
			});
		}
		ClickEvent.SetOnClickEvent (GO ["room2_vase_left2"], () => {
			OnClick_VasePieceGet();
		});
		ClickEvent.SetOnClickEvent (GO ["room2_door_stone"], () => {
			OnClick_StoneGet();
		});
		ClickEvent.SetOnClickEvent (GO ["room2_door4"], () => {
			OnClick_DoorOpenTap();
		});
		ClickEvent.SetOnClickEvent (GO ["room2_door5"], () => {
			OnClick_MoveArea3();
		});

		// Both stages of the left scar open detail view 1, so the scar can be examined before and
		// after cutting.
		for (int i = 1; i <= 2; i++) {
			ClickEvent.SetOnClickEvent (GO ["room2_scar_left" + i], () => {
				GameScript.SetDetailModeArrow();
				detailLayout1.SetActive (true); 
			});
		}
		// Only the uncut scar1 takes the scissors; after cutting, the hint and scar2 objects show
		// instead, with their own dialogue wired at the end.
		ClickEvent.SetOnClickEvent (GO_detail1 ["room2detail1_scar1"], () => {
			OnClickDetail_ScissorsUse_Left();
		});

		for (int i = 1; i <= 2; i++) {
			ClickEvent.SetOnClickEvent (GO ["room2_scar_right" + i], () => {
				GameScript.SetDetailModeArrow();
				detailLayout2.SetActive (true); 
			});
		}
		ClickEvent.SetOnClickEvent (GO_detail2 ["room2detail2_scar1"], () => {
			OnClickDetail_ScissorsUse_Right();
		});

		// All three bowl stages open detail view 3, so the bowl can be examined before feeding,
		// after feeding and after the dice is taken.
		for (int i = 1; i <= 3; i++) {
			ClickEvent.SetOnClickEvent (GO ["room2_goldfish" + i], () => {
				GameScript.SetDetailModeArrow();
				detailLayout3.SetActive (true); 
			});
		}
		ClickEvent.SetOnClickEvent (GO_detail3 ["room2detail3_fishbowl"], () => {
			OnClickDetail_FishBaitUse();
		});
		ClickEvent.SetOnClickEvent (GO_detail3 ["room2detail3_dice"], () => {
			OnClickDetail_DiceGet();
		});
		// Tapping a revived fish plays its bubble sequence and a dialogue line; these fish objects
		// are only moved in once item4Use is set.
		ClickEvent.SetOnClickEvent (GO_detail3 ["room2detail3_fish_left2"], () => {
			BubbleLeftAnime();
			GameScript.StartEventMode(new string[]{"text 元気になりました！@ charlotte_warai"});
		});
		ClickEvent.SetOnClickEvent (GO_detail3 ["room2detail3_fish_right2"], () => {
			BubbleRightAnime();
			GameScript.StartEventMode(new string[]{"text 元気になりました！@ charlotte_warai"});
		});

		// door1 to door3 open the handle detail; door4 and door5 have their own handlers above for
		// the later stages.
		for (int i = 1; i <= 3; i++) {
			ClickEvent.SetOnClickEvent (GO ["room2_door" + i], () => {
				GameScript.SetDetailModeArrow();
				detailLayout4.SetActive (true); 
			});
		}
		// handle1 takes the hairpin part and handle2 is tapped afterwards; ChangeImagesByFlag
		// shows only one of them at a time.
		ClickEvent.SetOnClickEvent (GO_detail4 ["room2detail4_handle1"], () => {
			OnClickDetail_HairpinUse();
		});
		ClickEvent.SetOnClickEvent (GO_detail4 ["room2detail4_handle2"], () => {
			OnClickDetail_HairpinTap();
		});

		// All four windmill stages open detail view 5, so the plate, the puzzle and the push
		// button stay reachable at every stage.
		for (int i = 1; i <= 4; i++) {
			ClickEvent.SetOnClickEvent (GO ["room2_windmill" + i], () => {
				GameScript.SetDetailModeArrow();
				detailLayout5.SetActive (true); 
			});
		}
		ClickEvent.SetOnClickEvent (GO_detail5 ["room2detail5_plate1"], () => {
			OnClickDetail_CoinUse();
		});
		ClickEvent.SetOnClickEvent (GO_detail5 ["room2detail5_plate2"], () => {
			OnClickDetail_PlateTap();
		});
		for (int i = 1; i <= 4; i++) {
			// A C# for loop shares one variable across iterations, so each lambda needs its own
			// copy; without it every wing handler would receive 5 after the loop ends instead of
			// its wing number.
			int copyOf_i = i;
			ClickEvent.SetOnClickEvent (GO_detail5 ["wing" + copyOf_i], () => {
				R2_WingPanelClickPanel(copyOf_i);
			});
		}
		ClickEvent.SetOnClickEvent (GO_detail5 ["room2detail5_button_ok"], () => {
			// Without this guard a cleared panel would pass the judge again, since clicks are
			// ignored after clearing and count and button keep their solved values, and the
			// progress bonus and analytics event would repeat.
			if(Globals.flags["R2_WingPanelQuestClear"] == false)
				R2_WingPanelClearJudge();
		});
		ClickEvent.SetOnClickEvent (GO_detail5 ["room2detail5_button_push1"], () => {
			OnClickDetail_ButtonPushTap();
		});

		ClickEvent.SetOnClickEvent (GO_detail1 ["room2detail1_hint"], () => {
			GameScript.StartEventMode(new string[]{"text この数字は何でしょう？@ charlotte_odoroki"});
		});
		ClickEvent.SetOnClickEvent (GO_detail2 ["room2detail2_scar2"], () => {
			GameScript.StartEventMode(new string[]{"text 何も無いですね@ charlotte_naki"});
		});

	}

	/// <summary>
	/// Closing every detail view and resetting the wing panel means a half-entered wing order never
	/// outlasts a room change, while a cleared panel is redrawn in its solved state.
	/// </summary>
	public static void OnChangeRoom(){ //部屋の移動をする時に各PanelをInactiveにする
		detailLayout1.SetActive (false); 
		detailLayout2.SetActive (false); 
		detailLayout3.SetActive (false); 
		detailLayout4.SetActive (false); 
		detailLayout5.SetActive (false); 

		R2_WingPanelResetPanel ();

		// ChangeImagesByFlag runs last so the room reappears with stages that match the current
		// flags.
		GameScript.SetRoomLeftOnlyModeArrow ();

		ChangeImagesByFlag (); 
	}

	void Loop () {

	}
	//=========================================================================================
	public static void ChangeImagesByFlag (){

		//THE Room2HintCoin----------
		if (!Globals.coinFlags ["hintCoin2Get"])
			GO ["hint_coin2"].transform.localPosition = new Vector3 (310, 50, 0);
		else
			GO ["hint_coin2"].transform.localPosition = new Vector3 (1500, 0, 0);

		//THE 背景画像-----------
		if (Globals.flags ["changeBackground1"] == false) {
			// The dark overlay follows changeBackground1 alone; the door story script in
			// OnClick_DoorOpenTap names that flag at its start and its end.
			GameScript.ObjectMoveOut(GO ["black_background"]);
		} else {
			GameScript.ObjectMoveIn(GO ["black_background"]);
		}

		//坪の不自然なところ----------
		if (Globals.flags ["item1Use_Vase"] == false) {
			// Vase stages: left1 until the hammer is used, then left2 until the shard is taken,
			// then left3; item2Get is read only once item1Use_Vase is set, so item2Get alone never
			// hides left1.
			GameScript.ObjectMoveIn(GO ["room2_vase_left1"]);
			GameScript.ObjectMoveOut(GO ["room2_vase_left2"]);
			GameScript.ObjectMoveOut(GO ["room2_vase_left3"]);
		} else {
			GameScript.ObjectMoveOut(GO ["room2_vase_left1"]);
			if (Globals.flags ["item2Get"] == false) {
				GameScript.ObjectMoveIn(GO ["room2_vase_left2"]);
				GameScript.ObjectMoveOut(GO ["room2_vase_left3"]);
			} else {
				GameScript.ObjectMoveOut(GO ["room2_vase_left2"]);
				GameScript.ObjectMoveIn(GO ["room2_vase_left3"]);
			}
		}

		//坪の叩いたところ-----------
		if (Globals.flags ["vaseTap"] == false) {
			// vaseTap is a toggle flipped by OnClick_VaseTap, so this pair alternates with each
			// tap.
			GameScript.ObjectMoveIn(GO ["room2_vase_right1"]);
			GameScript.ObjectMoveOut(GO ["room2_vase_right2"]);
		} else {
			GameScript.ObjectMoveOut(GO ["room2_vase_right1"]);
			GameScript.ObjectMoveIn(GO ["room2_vase_right2"]);
		}

		//THE 扉---------
		if (Globals.flags ["item6Use"] == false) {
			// Door stages chain item6Use, hairpinTap and buttonPush: door2, then door3, then
			// door4, then door5; door1 is moved out in every branch.
			GameScript.ObjectMoveOut(GO ["room2_door1"]);
			GameScript.ObjectMoveIn(GO ["room2_door2"]);
			GameScript.ObjectMoveOut(GO ["room2_door3"]);
			GameScript.ObjectMoveOut(GO ["room2_door4"]);
			GameScript.ObjectMoveOut(GO ["room2_door5"]);
		} else {
			GameScript.ObjectMoveOut(GO ["room2_door1"]);
			GameScript.ObjectMoveOut(GO ["room2_door2"]);
			if (Globals.flags ["hairpinTap"] == false) {
				GameScript.ObjectMoveIn(GO ["room2_door3"]);
				GameScript.ObjectMoveOut(GO ["room2_door4"]);
				GameScript.ObjectMoveOut(GO ["room2_door5"]);
			} else {
				GameScript.ObjectMoveOut(GO ["room2_door3"]);
				if (Globals.flags ["buttonPush"] == false) {
					GameScript.ObjectMoveIn(GO ["room2_door4"]);
					GameScript.ObjectMoveOut(GO ["room2_door5"]);
				} else {
					GameScript.ObjectMoveOut(GO ["room2_door4"]);
					GameScript.ObjectMoveIn(GO ["room2_door5"]);
				}
			}
		}

		//TheStone--------------
		if (Globals.flags ["storyEvent2"] == false) {
			// The stone shows only after storyEvent2 is set and before item7Get, so it stays
			// hidden both before the door story and after pickup.
			GameScript.ObjectMoveOut(GO ["room2_door_stone"]);
		} else {
			if (Globals.flags ["item7Get"] == false) {
				GameScript.ObjectMoveIn(GO ["room2_door_stone"]);
			} else {
				GameScript.ObjectMoveOut(GO ["room2_door_stone"]);
			}
		}

		//Room2の左畳傷-----------
		if (Globals.flags ["item8Use_Scar_2l"] == false) {
			// The room view of each scar and its detail view read the same flag, so both switch
			// together when the scissors are used.
			GameScript.ObjectMoveIn(GO ["room2_scar_left1"]);
			GameScript.ObjectMoveOut(GO ["room2_scar_left2"]);
		} else {
			GameScript.ObjectMoveOut(GO ["room2_scar_left1"]);
			GameScript.ObjectMoveIn(GO ["room2_scar_left2"]);
		}

		//Room2の右畳傷-----------
		if (Globals.flags ["item8Use_Scar_2r"] == false) {
			GameScript.ObjectMoveIn(GO ["room2_scar_right1"]);
			GameScript.ObjectMoveOut(GO ["room2_scar_right2"]);
		} else {
			GameScript.ObjectMoveOut(GO ["room2_scar_right1"]);
			GameScript.ObjectMoveIn(GO ["room2_scar_right2"]);
		}

		//Room2の水槽----------
		if (Globals.flags ["item4Use"] == false) {
			// Bowl stages: goldfish1 before feeding, goldfish2 after feeding while the dice is
			// still there, goldfish3 once the dice is taken.
			GameScript.ObjectMoveIn(GO ["room2_goldfish1"]);
			GameScript.ObjectMoveOut(GO ["room2_goldfish2"]);
			GameScript.ObjectMoveOut(GO ["room2_goldfish3"]);
		} else {
			GameScript.ObjectMoveOut(GO ["room2_goldfish1"]);
			if (Globals.flags ["item5Get"] == false) {
				GameScript.ObjectMoveIn(GO ["room2_goldfish2"]);
				GameScript.ObjectMoveOut(GO ["room2_goldfish3"]);
			} else {
				GameScript.ObjectMoveOut(GO ["room2_goldfish2"]);
				GameScript.ObjectMoveIn(GO ["room2_goldfish3"]);
			}
		}
			
		//Room2の風車-------------
		if (Globals.flags ["item3Use"] == false) {
			// Windmill stages chain item3Use, plateTap and R2_WingPanelQuestClear; windmill4
			// stands for the solved puzzle.
			GameScript.ObjectMoveIn(GO ["room2_windmill1"]);
			GameScript.ObjectMoveOut(GO ["room2_windmill2"]);
			GameScript.ObjectMoveOut(GO ["room2_windmill3"]);
			GameScript.ObjectMoveOut(GO ["room2_windmill4"]);
		} else {
			GameScript.ObjectMoveOut(GO ["room2_windmill1"]);
			if (Globals.flags ["plateTap"] == false) {
				GameScript.ObjectMoveIn(GO ["room2_windmill2"]);
				GameScript.ObjectMoveOut(GO ["room2_windmill3"]);
				GameScript.ObjectMoveOut(GO ["room2_windmill4"]);
			} else {
				GameScript.ObjectMoveOut(GO ["room2_windmill2"]);
				if (Globals.flags ["R2_WingPanelQuestClear"] == false) {
					GameScript.ObjectMoveIn(GO ["room2_windmill3"]);
					GameScript.ObjectMoveOut(GO ["room2_windmill4"]);
				} else {
					GameScript.ObjectMoveOut(GO ["room2_windmill3"]);
					GameScript.ObjectMoveIn(GO ["room2_windmill4"]);
				}
			}
		}

		//傷の詳細1--------- 
		if (Globals.flags ["item8Use_Scar_2l"] == false) {
			GameScript.ObjectMoveIn(GO_detail1 ["room2detail1_scar1"]);
			GameScript.ObjectMoveOut(GO_detail1 ["room2detail1_scar2"]);
			GameScript.ObjectMoveOut(GO_detail1 ["room2detail1_hint"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail1 ["room2detail1_scar1"]);
			GameScript.ObjectMoveIn(GO_detail1 ["room2detail1_scar2"]);
			GameScript.ObjectMoveIn(GO_detail1 ["room2detail1_hint"]);
		}

		//傷の詳細2--------- 
		if (Globals.flags ["item8Use_Scar_2r"] == false) {
			GameScript.ObjectMoveIn(GO_detail2 ["room2detail2_scar1"]);
			GameScript.ObjectMoveOut(GO_detail2 ["room2detail2_scar2"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail2 ["room2detail2_scar1"]);
			GameScript.ObjectMoveIn(GO_detail2 ["room2detail2_scar2"]);
		}

		//水槽の元気になる魚----------
		if (Globals.flags ["item4Use"] == false) {                                    //エサを使う前
			// Feeding swaps both fish to their second sprites and shows the dice until item5Get;
			// before feeding the dice stays hidden whatever item5Get holds.
			GameScript.ObjectMoveIn (GO_detail3 ["room2detail3_fish_left1"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room2detail3_fish_left2"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room2detail3_fish_right1"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room2detail3_fish_right2"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room2detail3_dice"]);
		} else {                                                       
			GameScript.ObjectMoveOut (GO_detail3 ["room2detail3_fish_left1"]);
			GameScript.ObjectMoveIn (GO_detail3 ["room2detail3_fish_left2"]);
			GameScript.ObjectMoveOut (GO_detail3 ["room2detail3_fish_right1"]);
			GameScript.ObjectMoveIn( GO_detail3 ["room2detail3_fish_right2"]);
			if (Globals.flags ["item5Get"] == false) {
				GameScript.ObjectMoveIn ( GO_detail3 ["room2detail3_dice"]);               //エサ使用後、サイコロを取る前
			} else {
				GameScript.ObjectMoveOut (GO_detail3 ["room2detail3_dice"]);               //エサ使用後、サイコロ取得後
			}
		}

		// Each refresh moves all eight bubbles out; only BubbleLeftAnime and BubbleRightAnime move
		// them in, so a refresh during a sequence clears the bubbles shown so far.
		GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_l1"]);
		GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_l2"]);
		GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_l3"]);
		GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_l4"]);
		GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_r1"]);
		GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_r2"]);
		GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_r3"]);
		GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_r4"]);

		//ピン使用の詳細---------
		if (Globals.flags ["item6Use"] == false) {
			// Handle detail: handle1 waits for the hairpin part, handle2 waits for
			// OnClickDetail_HairpinTap, and once hairpinTap is set door2 replaces door1 and both
			// handles go.
			GameScript.ObjectMoveIn(GO_detail4 ["room2detail4_door1"]);
			GameScript.ObjectMoveOut(GO_detail4 ["room2detail4_door2"]);
			GameScript.ObjectMoveIn(GO_detail4 ["room2detail4_handle1"]);
			GameScript.ObjectMoveOut(GO_detail4 ["room2detail4_handle2"]);
		} else {
			if (Globals.flags ["hairpinTap"] == false) {
				GameScript.ObjectMoveIn(GO_detail4 ["room2detail4_door1"]);
				GameScript.ObjectMoveOut(GO_detail4 ["room2detail4_door2"]);
				GameScript.ObjectMoveOut(GO_detail4 ["room2detail4_handle1"]);
				GameScript.ObjectMoveIn(GO_detail4 ["room2detail4_handle2"]);
			} else {
				GameScript.ObjectMoveOut(GO_detail4 ["room2detail4_door1"]);
				GameScript.ObjectMoveIn(GO_detail4 ["room2detail4_door2"]);
				GameScript.ObjectMoveOut(GO_detail4 ["room2detail4_handle1"]);
				GameScript.ObjectMoveOut(GO_detail4 ["room2detail4_handle2"]);
			}
		}

		//THE Wing Panel--------
		if (Globals.flags ["item3Use"] == false) {
			// plate1 waits for item 3 and plate2 for one tap that sets plateTap; after that
			// neither plate shows.
			GameScript.ObjectMoveIn(GO_detail5 ["room2detail5_plate1"]);
			GameScript.ObjectMoveOut(GO_detail5 ["room2detail5_plate2"]);
		} else {
			if (Globals.flags ["plateTap"] == false) {
				GameScript.ObjectMoveOut(GO_detail5 ["room2detail5_plate1"]);
				GameScript.ObjectMoveIn(GO_detail5 ["room2detail5_plate2"]);
			} else {
				GameScript.ObjectMoveOut(GO_detail5 ["room2detail5_plate1"]);
				GameScript.ObjectMoveOut(GO_detail5 ["room2detail5_plate2"]);
			}
		}
			
		if (Globals.flags ["R2_WingPanelQuestClear"] == false) {
			// OK is offered only until the puzzle is cleared; after that the push button appears
			// and switches from push1 to push2 once buttonPushTap is set.
			GameScript.ObjectMoveIn(GO_detail5 ["room2detail5_button_ok"]);
			GameScript.ObjectMoveOut(GO_detail5 ["room2detail5_button_push1"]);
			GameScript.ObjectMoveOut(GO_detail5 ["room2detail5_button_push2"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail5 ["room2detail5_button_ok"]);
			if (Globals.flags ["buttonPushTap"] == false) {
				GameScript.ObjectMoveIn(GO_detail5 ["room2detail5_button_push1"]);
				GameScript.ObjectMoveOut(GO_detail5 ["room2detail5_button_push2"]);
			} else {
				GameScript.ObjectMoveOut(GO_detail5 ["room2detail5_button_push1"]);
				GameScript.ObjectMoveIn(GO_detail5 ["room2detail5_button_push2"]);
			}
		}

	}
	//===========================================================================================
	public static void HintCoin2Get(){
		// The flag is set before the refresh at the end, so ChangeImagesByFlag moves the coin to
		// x=1500 instead of its visible spot at (310, 50).
		Globals.coinFlags ["hintCoin2Get"] = true;
		Globals.coinCount ["hintCoin"] ++ ;	//ヒントコイン+1
		// The ItemGet popup has one child named item whose sprite is swapped for each pickup
		// before the layout is activated.
		ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_100");
		Control.subLayouts ["ItemGet"].SetActive (true);
		Sound.PlaySE ("Sound/hintcoin", 1, 1f);
		GameScript.StartEventMode (new string[] { "textonly ヒントコインを入手しました@" });
		ChangeImagesByFlag ();
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "coin", "2");
	}

	/// <summary>
	/// Only item 1 breaks this vase; it is removed from inventory here only when item1Use_Brazier
	/// is already set, so it stays held if the vase is broken first.
	/// </summary>
	public static void OnClick_HammerUse_Vase(){
		if(Globals.selectedItem == 1){
			if (Globals.flags["item1Use_Brazier"] == true){
				GameScript.LostItem (1);    //火バサミ
			}
			Globals.flags["item1Use_Vase"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/stone_break", 1, 1f);
			GameScript.StartEventMode(new string[] { "text えいっ！！@ charlotte_ikari"});
			//進行度--------
			Globals.count["parcentage"]++;
			// Each progress step raises count["parcentage"] and then calls ParcentageImage; the
			// step sizes differ, from 1 here up to 7 for the wing puzzle.
			GameScript.ParcentageImage();				
		} else {
			GameScript.StartEventMode(new string[] { "text 何でこの壷だけ蓋が開かないんだろう@ charlotte_komari", "text 怪しい…@ charlotte_ikari"});
		}
	}

	/// <summary>
	/// Holding item 1 only shows a failure line; otherwise each tap toggles vaseTap, and only the
	/// false-to-true direction shows dialogue.
	/// </summary>
	public static void OnClick_VaseTap(){
		if(Globals.selectedItem == 1){
			GameScript.StartEventMode(new string[] { "text あれっ！割れない@ charlotte_naki"});
		} else {
			if (Globals.flags["vaseTap"] == false){
				Globals.flags["vaseTap"] = true;
				ChangeImagesByFlag ();
				GameScript.StartEventMode(new string[] { "text かぐや姫～、ってこんなとこにはいないよね@ charlotte_niga"});
			} else {
				Globals.flags["vaseTap"] = false;
				ChangeImagesByFlag ();					
			}
		}
	}

	/// <summary>
	/// Blocked while itemAll is set; on success the item is added and item2Get is set before the
	/// refresh, so the vase moves on to left3 and the popup shows the shard sprite.
	/// </summary>
	public static void OnClick_VasePieceGet(){
		if (Globals.flags["itemAll"] == false) {
			GameScript.GetItem(2);  // 壷の破片
			Globals.flags["item2Get"] = true;
			ChangeImagesByFlag ();
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_2");
			Control.subLayouts ["ItemGet"].SetActive (true);
			Sound.PlaySE ("Sound/item_get", 1, 1f);
			GameScript.StartEventMode(new string[] { "text この破片、何か役に立つかしら@ charlotte_warai", "changeimagesbyflag()" });
			//進行度--------
			Globals.count["parcentage"]++;
			GameScript.ParcentageImage();
		} else {
			GameScript.StartEventMode (new string[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
		}
	}

	/// <summary>
	/// Item 3 opens the windmill plate and is not removed from inventory here, unlike the bait and
	/// the hairpin part.
	/// </summary>
	public static void OnClickDetail_CoinUse (){
		if (Globals.selectedItem == 3) {
			Globals.flags ["item3Use"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/nail", 1, 1f);
			GameScript.StartEventMode (new string[] { "text 開きました@ charlotte_warai" });
			//進行度--------
			Globals.count ["parcentage"]++;
			GameScript.ParcentageImage ();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "1");
		} else {
			GameScript.StartEventMode (new string[] { "text ネジで止められてる…@ charlotte_komari" });
		}
	}

	/// <summary>
	/// No item check: any tap on plate2 sets plateTap, and plate2 shows only after item3Use, which
	/// keeps the steps in order.
	/// </summary>
	public static void OnClickDetail_PlateTap (){
		Globals.flags ["plateTap"] = true;
		ChangeImagesByFlag ();
		Sound.PlaySE ("Sound/zugon", 1, 1f);
	}

	/// <summary>
	/// Sets buttonPushTap, which swaps push1 for push2, and adds 4 progress; the button itself
	/// shows only after the wing puzzle is cleared.
	/// </summary>
	public static void OnClickDetail_ButtonPushTap (){
		Globals.flags ["buttonPushTap"] = true;
		ChangeImagesByFlag ();
		Sound.PlaySE ("Sound/wooden_drawer", 1, 1f); 
		GameScript.StartEventMode (new string[] { "text ポチっと@ charlotte_warai", "text な、何っ！！@ charlotte_odoroki"});
		//進行度--------
		Globals.count["parcentage"]+=4;
		GameScript.ParcentageImage();
	}

	/// <summary>
	/// Sets the target area and room first, then makes the GameScript calls that take no arguments,
	/// refreshes this room's images and calls BlackOut.
	/// </summary>
	public static void OnClick_MoveArea3 (){
		Globals.nowArea = 3;
		Globals.nowRoom = 6;
		GameScript.ChangeTexture ();
		GameScript.SetActiveRoomLayout ();
		ChangeImagesByFlag ();
		GameScript.BlackOut();
	}

	/// <summary>
	/// Item 4 is used up here; item4Use drives both the bowl stage in the room view and the fish in
	/// detail view 3.
	/// </summary>
	public static void OnClickDetail_FishBaitUse(){
		if (Globals.selectedItem == 4) {
			GameScript.LostItem (4);	//エサ
			Globals.flags ["item4Use"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/water_drop", 1, 1f);
			GameScript.StartEventMode (new string[] { "text 元気になれ～@ charlotte_hajirai" });
			//進行度--------
			Globals.count["parcentage"]++;
			GameScript.ParcentageImage();
		} else {
			GameScript.StartEventMode (new string[] { "text 大変！！金魚さんが…@ charlotte_naki" });
		}
	}

	/// <summary>
	/// Same pattern as the shard pickup: blocked while itemAll is set, and item5Get hides the dice
	/// in both the room view and the detail view.
	/// </summary>
	public static void OnClickDetail_DiceGet(){
		if (Globals.flags["itemAll"] == false) {
			GameScript.GetItem(5);   //サイコロ
			Globals.flags["item5Get"] = true;
			ChangeImagesByFlag ();
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_5");
			Control.subLayouts ["ItemGet"].SetActive (true);
			Sound.PlaySE ("Sound/item_get", 1, 1f);
			GameScript.StartEventMode(new string[] { "text サイコロが入ってました@ charlotte_warai", "changeimagesbyflag()" });
			//進行度--------
			Globals.count["parcentage"]++;
			GameScript.ParcentageImage();
		} else {
			GameScript.StartEventMode (new string[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
		}
	}

	/// <summary>
	/// Item 6 is used up and adds 6 progress; item6Use moves the room door from door2 to door3 and
	/// the detail to handle2.
	/// </summary>
	public static void OnClickDetail_HairpinUse(){
		if (Globals.selectedItem == 6) {
			GameScript.LostItem (6);	//髪留めの金具
			Globals.flags ["item6Use"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/mono_in", 1, 1f);
			GameScript.StartEventMode (new string[] { "text ぴったりはまりました@ charlotte_warai" });
			//進行度--------
			Globals.count["parcentage"]+=6;
			GameScript.ParcentageImage();
		} else {
			GameScript.StartEventMode (new string[] { "text 穴が空いてますね@ charlotte_komari" });
		}
	}

	/// <summary>
	/// No item check; handle2 shows only after item6Use, and setting hairpinTap moves the room door
	/// on to door4 and the detail to door2.
	/// </summary>
	public static void OnClickDetail_HairpinTap(){
		Globals.flags ["hairpinTap"] = true;
		ChangeImagesByFlag ();
		Sound.PlaySE ("Sound/wooden_drawer", 1, 1f);
	}

	/// <summary>
	/// Before storyEvent2 the door starts a scripted scene whose entries include flag commands for
	/// changeBackground1 around the dialogue and for storyEvent2 at the end, which is also the flag
	/// that lets the stone appear; later taps only show a short line.
	/// </summary>
	public static void OnClick_DoorOpenTap(){
		if (Globals.flags ["storyEvent2"] == false) {
			GameScript.StartEventMode (new string[]{ "flag changeBackground1 true", "changeimagesbyflag()",
				"voice 13", "textbig かぐや姫、いますか？@ charlotte_komari" ,
				"voice 14", "textbig 私と一緒に月に帰りますよー。@ charlotte_komari" ,
				"voice 15", "textbig 嫌です、月には竹がありません。@ kyouka_ikari" ,
				"voice 16", "textbig 私は竹が大好きです。@ kyouka_warai" ,
				"voice 17", "textbig でも…@ kyouka_hajirai" ,
				"voice 18", "textbig タケノコご飯は嫌いです。@ kyouka_ikari" ,
				"voice 19", "textbig なぜ！！@ charlotte_odoroki",
				"flag changeBackground1 false", "flag storyEvent2 true", "changeimagesbyflag()"});
		} else {
			GameScript.StartEventMode (new string[] { "text 真っ暗で進めません…@ charlotte_naki" });
		}
	}

	/// <summary>
	/// The stone pickup adds 2 progress and follows the same itemAll check as the other pickups.
	/// </summary>
	public static void OnClick_StoneGet(){
		if (Globals.flags ["itemAll"] == false) {
			GameScript.GetItem (7);  // 石
			Globals.flags ["item7Get"] = true;
			ChangeImagesByFlag ();
			ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_7");
			Control.subLayouts ["ItemGet"].SetActive (true);
			Sound.PlaySE ("Sound/item_get", 1, 1f);
			GameScript.StartEventMode (new string[] { "text 石か…、一応持っとこ@ charlotte_warai", "changeimagesbyflag()" });
			//進行度--------
			Globals.count["parcentage"]+=2;
			GameScript.ParcentageImage();
		} else {
			GameScript.StartEventMode (new string[] { "textonly ！アイテム欄がいっぱいです。今あるアイテムを使って下さい。@" });
		}
	}

	/// <summary>
	/// Item 8 cuts the left scar without being removed from inventory, so it can still be used on
	/// the right scar; neither side adds progress.
	/// </summary>
	public static void OnClickDetail_ScissorsUse_Left(){
		if (Globals.selectedItem == 8) {
			Globals.flags ["item8Use_Scar_2l"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/cutting", 1, 1f);
			GameScript.StartEventMode (new string[] { "text よいしょ@ charlotte_warai" });
		} else {
			GameScript.StartEventMode (new string[] { "text 畳が破れてる@ charlotte_komari" });
		}
	}

	/// <summary>
	/// Mirror of the left handler, setting item8Use_Scar_2r instead.
	/// </summary>
	public static void OnClickDetail_ScissorsUse_Right(){
		if (Globals.selectedItem == 8) {
			Globals.flags ["item8Use_Scar_2r"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/cutting", 1, 1f);
			GameScript.StartEventMode (new string[] { "text よいしょ@ charlotte_warai" });
		} else {
			GameScript.StartEventMode (new string[] { "text 畳が破れてる@ charlotte_komari" });
		}
	}

	//=======================================================
	//THE Wing Panel Puzzle---------------------------
	public static void R2_WingPanelResetPanel(){
		// A cleared puzzle is drawn at values 1 to 4, its solved state; otherwise the whole
		// attempt is wiped, with the order, the touched flags and the values all set back to 0.
		if (Globals.flags ["R2_WingPanelQuestClear"] == false) {
			count_button = 0;
			for (int i = 1; i <= 4; i++) {
				count [i] = 0;
				Globals.flags ["buttonNum" + i] = false;
			}
			button[1] = 0;
			button[2] = 0;
			button[3] = 0;
			button[4] = 0;
			R2_WingPanelSetPanelImage();
		} else {
			button[1] = 1;
			button[2] = 2;
			button[3] = 3;
			button[4] = 4;
			R2_WingPanelSetPanelImage();
		}
	}

	/// <summary>
	/// Ignored once cleared. The first tap on a wing records its place in count, and every tap, the
	/// first included, raises its value. Example: taps on wing3, wing1 and wing3 give count[1] = 3,
	/// count[2] = 1, count_button = 2, button[3] = 2 and button[1] = 1.
	/// </summary>
	public static void R2_WingPanelClickPanel(int buttonNumber){
		if (Globals.flags ["R2_WingPanelQuestClear"] == false) {
			if (Globals.flags ["buttonNum" + buttonNumber] == false) {
				count_button++;
				count [count_button] = buttonNumber;
				Globals.flags ["buttonNum" + buttonNumber] = true;
			}
			button [buttonNumber] = button [buttonNumber] + 1;
			// Wraps 4 back to 0, giving five values per wing.
			if (button [buttonNumber] > 4) {
				button [buttonNumber] = 0;
			}
			R2_WingPanelSetPanelImage ();
			Sound.PlaySE ("Sound/put_hi", 1, 1f);
		}
	}

	/// <summary>
	/// Each sprite name joins the wing prefix and that wing's value; for example button[2] = 3
	/// loads room2detail5_wing23.
	/// </summary>
	public static void R2_WingPanelSetPanelImage(){
		ImageUtils.ChangeSprite (GO_detail5 ["wing1"],"room2detail5_wing1" + button[1]);
		ImageUtils.ChangeSprite (GO_detail5 ["wing2"],"room2detail5_wing2" + button[2]);
		ImageUtils.ChangeSprite (GO_detail5 ["wing3"],"room2detail5_wing3" + button[3]);
		ImageUtils.ChangeSprite (GO_detail5 ["wing4"],"room2detail5_wing4" + button[4]);
	}

	/// <summary>
	/// Needs the first-touch order 3,1,2,4 and each wing n at value n. Example: wing3 tapped 3
	/// times, then wing1 once, wing2 twice and wing4 four times passes; any other first-touch
	/// order, or a value one off, goes to R2_WingPanelResetPanel.
	/// </summary>
	public static void R2_WingPanelClearJudge(){
		if (count [1] == 3 && count [2] == 1 && count [3] == 2 && count [4] == 4 && button [1] == 1 && button [2] == 2 && button [3] == 3 && button [4] == 4) {
			Globals.flags ["R2_WingPanelQuestClear"] = true;
			ChangeImagesByFlag ();
			// The long story scene runs only while storyEvent1 is unset; the bonus of 7 progress
			// and the analytics event follow in either case.
			if (Globals.flags ["storyEvent1"] == false) {                                       // 謎1番の長いストーリーイベント
				GameScript.StartEventMode(new string[] { "voice 9", "textbig 竹の中でずっと考えていただけあって@ charlotte_komari" ,
					"voice 10", "textbig 謎が何だか難しい…@ charlotte_komari" , 
					"voice 11", "textbig 居候のおじいさん、お婆さんの家をここまで改造するなんて@ charlotte_ikari" ,
					"voice 12", "textbig かぐや姫は、行動力がすごい姫に成長したのね@ charlotte_niga", 
					"flag storyEvent1 true", "changeimagesbyflag()"});
			}
			//進行度--------
			Globals.count["parcentage"]+=7;
			GameScript.ParcentageImage();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "2");
		} else {
			// A failed check throws away the whole attempt, so the order has to be entered again
			// from the start.
			R2_WingPanelResetPanel ();
		}
	}

	//魚の吹き出しアニメーション----------
	public static void BubbleLeftAnime(){
		// Five eased runs start together, each with a larger third argument (1 to 5); their
		// completion callbacks bring in bubbles l1 to l4 in turn, and the fifth moves all four out
		// again. The per-value callbacks are empty, so only completion has any effect.
		Easing.EasyStart("bubble_left1", Easing.Type.Linear, 1.0f, 0.0f, 1.0f, (float result) => {
		}, () => {
			GameScript.ObjectMoveIn(GO_detail3 ["room2detail3_bubble_l1"]);
		});
		Easing.EasyStart("bubble_left2", Easing.Type.Linear, 2.0f, 0.0f, 1.0f, (float result) => {
		}, () => {
			GameScript.ObjectMoveIn(GO_detail3 ["room2detail3_bubble_l2"]);
		});
		Easing.EasyStart("bubble_left3", Easing.Type.Linear, 3.0f, 0.0f, 1.0f, (float result) => {
		}, () => {
			GameScript.ObjectMoveIn(GO_detail3 ["room2detail3_bubble_l3"]);
		});
		Easing.EasyStart("bubble_left4", Easing.Type.Linear, 4.0f, 0.0f, 1.0f, (float result) => {
		}, () => {
			GameScript.ObjectMoveIn(GO_detail3 ["room2detail3_bubble_l4"]);
		});
		Easing.EasyStart("bubble_left5", Easing.Type.Linear, 5.0f, 0.0f, 1.0f, (float result) => {
		}, () => {
			GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_l1"]);
			GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_l2"]);
			GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_l3"]);
			GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_l4"]);
		});
	}

	public static void BubbleRightAnime(){
		// Same sequence for the right fish, using the r1 to r4 bubbles and their own bubble_right
		// ids.
		Easing.EasyStart("bubble_right1", Easing.Type.Linear, 1.0f, 0.0f, 1.0f, (float result) => {
		}, () => {
			GameScript.ObjectMoveIn(GO_detail3 ["room2detail3_bubble_r1"]);
		});
		Easing.EasyStart("bubble_right2", Easing.Type.Linear, 2.0f, 0.0f, 1.0f, (float result) => {
		}, () => {
			GameScript.ObjectMoveIn(GO_detail3 ["room2detail3_bubble_r2"]);
		});
		Easing.EasyStart("bubble_right3", Easing.Type.Linear, 3.0f, 0.0f, 1.0f, (float result) => {
		}, () => {
			GameScript.ObjectMoveIn(GO_detail3 ["room2detail3_bubble_r3"]);
		});
		Easing.EasyStart("bubble_right4", Easing.Type.Linear, 4.0f, 0.0f, 1.0f, (float result) => {
		}, () => {
			GameScript.ObjectMoveIn(GO_detail3 ["room2detail3_bubble_r4"]);
		});
		Easing.EasyStart("bubble_right5", Easing.Type.Linear, 5.0f, 0.0f, 1.0f, (float result) => {
		}, () => {
			GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_r1"]);
			GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_r2"]);
			GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_r3"]);
			GameScript.ObjectMoveOut(GO_detail3 ["room2detail3_bubble_r4"]);
		});
	}
}
