/*
 * Runs a Unity shop screen on top of the Soomla store. Its buttons buy fixed coin and diamond
 * packs, buy or equip character skins, and restore, start or stop store billing. The skin to act
 * on is picked by comparing the name of squad.current against a fixed list, and each name maps to
 * one store item id. checkOwnershipStatus turns that item's equipped state and balances into which
 * of the selected, select and buy panels is shown, and it locks a variant until its base character
 * is owned. When a purchase lacks currency, the shortfall goes into static fields, CalcText picks
 * a pack tier and writes the prompt, and Yes buys the pack CalcText chose.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla;
using Soomla.Store;

/// <summary>
/// MonoBehaviour whose public methods are meant as UI event targets, since none of them take
/// arguments. The only shared state between calls is the static panel references, the static
/// shortfall fields and the private pack strings.
/// </summary>
public class shop_purchase_script : MonoBehaviour {

	public GameObject needMoreCanvas; // canvas that has need more __ in it
	public GameObject needMoreText; // text that tells them they don't have enough currency.
	/// <summary>
	/// Inspector-assigned instance copies of the three static panel references below. Start and
	/// checkOwnershipStatus copy them into the statics, so the statics always point at the panels
	/// of whichever instance ran one of those methods last.
	/// </summary>
	public GameObject buy_skins_grpCheat;
	public GameObject selectedCheat;
	public GameObject selectCheat;
	/// <summary>
	/// Being static, this is shared by every instance of the script; checkOwnershipStatus reassigns
	/// it from buy_skins_grpCheat before each use.
	/// </summary>
	public static GameObject buy_skins_grp; // panel for purchasing new characters.
	public static GameObject selected; // button on squad select screen saying that it has been selected.
	public static GameObject select; // button on squad select screen to select that character.
	public GameObject squad_buy_button; // button with purchasing info on it.
	public GameObject locked; // button with major lockdown on it.
	/// <summary>
	/// Set by BuyGorilla and BuyChar as item price minus current balance, so it is at least 1 when
	/// set there. CalcText, calcCoins and calcDiamonds read it, and because it is static every
	/// instance sees the latest shortfall.
	/// </summary>
	public static int missingCurrencyAmount;
	/// <summary>
	/// Only the exact strings "Coins" and "Diamonds" are assigned here; CalcText and Yes branch on
	/// these exact texts, so any other spelling makes them do nothing.
	/// </summary>
	public static string missingCurrencyType;
	/// <summary>
	/// Singular or plural currency word chosen by CalcText for the prompt sentence.
	/// </summary>
	private string itemName;
	/// <summary>
	/// Pack size as text, written by calcCoins or calcDiamonds and later matched by Yes against the
	/// same literal strings to choose a store id; it stays null until CalcText has run once.
	/// </summary>
	private string purchaseAmount;
	/// <summary>
	/// Display price text that goes with purchaseAmount; it is used only in the prompt and never in
	/// the purchase.
	/// </summary>
	private string purchasePrice;

	/// <summary>
	/// Publishes this instance's inspector panels through the static fields so code that reads the
	/// statics can reach them after this object has started.
	/// </summary>
	public void Start() {
		
		buy_skins_grp = buy_skins_grpCheat;
		selected = selectedCheat;
		select = selectCheat;
	}

	/// <summary>
	/// Pack buttons: each Gold and Diamond method buys one currency pack by its fixed Soomla item
	/// id, with no balance check. Yes reuses exactly these ids, so renaming an id means changing it
	/// in both places.
	/// </summary>
	public void GoldBubble() {
		StoreInventory.BuyItem ("coins_1200_ID");
	}

	public void GoldCloud() {
		StoreInventory.BuyItem ("coins_9000_ID");
	}

	public void GoldPlanet() {
		StoreInventory.BuyItem ("coins_22000_ID");
	}

	public void GoldStar() {
		StoreInventory.BuyItem ("coins_55000_ID");
	}

	public void GoldGalaxy() {
		StoreInventory.BuyItem ("coins_165000_ID");
	}

	public void GoldUniverse() {
		StoreInventory.BuyItem ("coins_425000_ID");
	}

	/// <summary>
	/// Diamond packs in increasing size: 30, 65, 140, 370 and 780, matching the tiers that
	/// calcDiamonds offers.
	/// </summary>
	public void DiamondCloud() {
		StoreInventory.BuyItem ("diamonds_30_ID");
	}

	public void DiamondPlanet() {
		StoreInventory.BuyItem ("diamonds_65_ID");
	}

	public void DiamondStar() {
		StoreInventory.BuyItem ("diamonds_140_ID");
	}

	public void DiamondGalaxy() {
		StoreInventory.BuyItem ("diamonds_370_ID");
	}

	public void DiamondUniverse() {
		StoreInventory.BuyItem ("diamonds_780_ID");
	}
	
	/// <summary>
	/// Buys the gorilla item when the coin balance is at least 50 ("&gt; 49"); otherwise it opens
	/// the shortfall prompt instead of calling the store.
	/// </summary>
	public void BuyGorilla(){
		if (StoreInventory.GetItemBalance ("coin_currency_ID") > 49) {
			StoreInventory.BuyItem ("gorilla");
		}
		else {
			needMoreCanvas.SetActive (true);
			// Worked example: with a balance of 40 coins the shortfall is 50 - 40 = 10, so
			// calcCoins later offers the 1200-coin pack for $0.99.
			missingCurrencyAmount = 50 - StoreInventory.GetItemBalance ("coin_currency_ID");
			missingCurrencyType = "Coins";
			// Must run after the two static shortfall fields are set, because CalcText reads them
			// to build the prompt text.
			CalcText ();
		}

	}

	/// <summary>
	/// Equips the skin for the character currently shown, mapping each clone name to one virtual
	/// good id. The method does not check the balance itself; checkOwnershipStatus decides whether
	/// the select button that presumably calls it is visible.
	/// </summary>
	public void selectSkin(){
		// Names end in "(Clone)" because Unity appends that suffix to objects created with
		// Instantiate, so the comparison must include it exactly.
		if (squad.current.name == "alfred_squad(Clone)") {
			StoreInventory.EquipVirtualGood("alfred");
		}
		else if (squad.current.name == "alfred_villager_squad(Clone)") {
			StoreInventory.EquipVirtualGood("alfredVillager");
		}
		else if (squad.current.name == "alfred_fisherman_squad(Clone)") {
			StoreInventory.EquipVirtualGood("alfredFisherman");
		}
		else if (squad.current.name == "alfred_golfer_squad(Clone)") {
			StoreInventory.EquipVirtualGood("alfredGolfer");
		}
		else if (squad.current.name == "alfred_hawaiian_squad(Clone)") {
			StoreInventory.EquipVirtualGood("alfredHawaiian");
		}
		else if (squad.current.name == "Lulu_squad(Clone)") {
			StoreInventory.EquipVirtualGood("lulu");
		}
		else if (squad.current.name == "Lulu_green_squad(Clone)") {
			StoreInventory.EquipVirtualGood("luluGreen");
		}
		else if (squad.current.name == "Lulu_blue_squad(Clone)") {
			StoreInventory.EquipVirtualGood("luluBlue");
		}
		else if (squad.current.name == "Lulu_orange_squad(Clone)") {
			StoreInventory.EquipVirtualGood("luluOrange");
		}
		else if (squad.current.name == "Lulu_pink_squad(Clone)") {
			StoreInventory.EquipVirtualGood("luluPink");
		}
		else if (squad.current.name == "skateboarder_squad(Clone)") {
			StoreInventory.EquipVirtualGood("dash");
		}
		else if (squad.current.name == "skateboarder_black_squad(Clone)") {
			StoreInventory.EquipVirtualGood("dashBlack");
		}
		else if (squad.current.name == "skateboarder_blue_squad(Clone)") {
			StoreInventory.EquipVirtualGood("dashBlue");
		}
		else if (squad.current.name == "skateboarder_red_squad(Clone)") {
			StoreInventory.EquipVirtualGood("dashRed");
		}
		else if (squad.current.name == "skateboarder_green_squad(Clone)") {
			StoreInventory.EquipVirtualGood("dashGreen");
		}
		else if (squad.current.name == "VS_original_squad(Clone)") {
			StoreInventory.EquipVirtualGood("vs");
		}
		else if (squad.current.name == "VS_blue_squad(Clone)") {
			StoreInventory.EquipVirtualGood("vsBlue");
		}
		else if (squad.current.name == "VS_green_squad(Clone)") {
			StoreInventory.EquipVirtualGood("vsGreen");
		}
		else if (squad.current.name == "VS_pink_squad(Clone)") {
			StoreInventory.EquipVirtualGood("vsPink");
		}
		else if (squad.current.name == "VS_yellow_squad(Clone)") {
			StoreInventory.EquipVirtualGood("vsYellow");
		}
		else if (squad.current.name == "Igor_original_squad(Clone)") {
			StoreInventory.EquipVirtualGood("igor");
		}
		else if (squad.current.name == "Igor_prom_squad(Clone)") {
			StoreInventory.EquipVirtualGood("igorProm");
		}
		else if (squad.current.name == "Igor_sailor_squad(Clone)") {
			StoreInventory.EquipVirtualGood("igorSailor");
		}
		else if (squad.current.name == "Igor_baseball_squad(Clone)") {
			StoreInventory.EquipVirtualGood("igorBaseball");
		}
		else if (squad.current.name == "Igor_clownBlue_squad(Clone)") {
			StoreInventory.EquipVirtualGood("igorClownBlue");
		}
		else if (squad.current.name == "Igor_clownBrown_squad(Clone)") {
			StoreInventory.EquipVirtualGood("igorClownBrown");
		}
		else if (squad.current.name == "Bolts_original_squad(Clone)") {
			StoreInventory.EquipVirtualGood("bolts");
		}
		else if (squad.current.name == "Bolts_blue_squad(Clone)") {
			StoreInventory.EquipVirtualGood("boltsBlue");
		}
		else if (squad.current.name == "Bolts_red_squad(Clone)") {
			StoreInventory.EquipVirtualGood("boltsRed");
		}
		else if (squad.current.name == "Bolts_mohawk_squad(Clone)") {
			StoreInventory.EquipVirtualGood("boltsMohawk");
		}
		else if (squad.current.name == "Bolts_ninja_squad(Clone)") {
			// No final else: a name not in this list leaves the equipped skin unchanged and the
			// call is silently a no-op.
			StoreInventory.EquipVirtualGood("boltsNinja");
		}
	}

	/// <summary>
	/// Refreshes the squad screen for squad.current. Each branch sets all three of selected,
	/// buy_skins_grp and select so no state from the previous character is left showing.
	/// squad_buy_button and locked are only touched when the buy group is shown, so they keep their
	/// last values while it is hidden.
	/// </summary>
	public void checkOwnershipStatus(){
		// Reassigning the statics here means this method works on this instance's panels even if
		// it runs before Start or after another instance overwrote the statics.
		buy_skins_grp = buy_skins_grpCheat;
		selected = selectedCheat;
		select = selectCheat;

		// A null squad.current is treated like the base alfred character. This branch has no
		// balance check and never shows the buy group, so alfred is always either selected or
		// selectable.
		if (squad.current == null || squad.current.name == "alfred_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("alfred")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			}
		} else if (squad.current.name == "alfred_villager_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("alfredVillager")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("alfredVillager") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				// Variants are gated on the base character's balance, not on the previous variant,
				// so any Alfred variant can be bought once alfred is owned.
				if (StoreInventory.GetItemBalance ("alfred") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "alfred_fisherman_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("alfredFisherman")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("alfredFisherman") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("alfred") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "alfred_golfer_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("alfredGolfer")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("alfredGolfer") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("alfred") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "alfred_hawaiian_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("alfredHawaiian")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("alfredHawaiian") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("alfred") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Lulu_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("lulu")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("lulu") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				squad_buy_button.SetActive (true);
				locked.SetActive (false);
			}
		} else if (squad.current.name == "Lulu_green_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("luluGreen")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("luluGreen") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("lulu") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Lulu_blue_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("luluBlue")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("luluBlue") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("lulu") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Lulu_orange_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("luluOrange")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("luluOrange") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("lulu") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Lulu_pink_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("luluPink")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("luluPink") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("lulu") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "skateboarder_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("dash")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("dash") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				squad_buy_button.SetActive (true);
				locked.SetActive (false);
			}
		} else if (squad.current.name == "skateboarder_black_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("dashBlack")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("dashBlack") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("dash") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "skateboarder_blue_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("dashBlue")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("dashBlue") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("dash") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "skateboarder_red_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("dashRed")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("dashRed") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("dash") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "skateboarder_green_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("dashGreen")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("dashGreen") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("dash") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "VS_original_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("vs")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("vs") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				squad_buy_button.SetActive (true);
				locked.SetActive (false);
			}
		} else if (squad.current.name == "VS_blue_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("vsBlue")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("vsBlue") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("vs") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "VS_green_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("vsGreen")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("vsGreen") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("vs") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "VS_pink_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("vsPink")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("vsPink") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("vs") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "VS_yellow_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("vsYellow")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("vsYellow") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("vs") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Igor_original_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("igor")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("igor") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				squad_buy_button.SetActive (true);
				locked.SetActive (false);
			}
		} else if (squad.current.name == "Igor_prom_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("igorProm")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("igorProm") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("igor") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Igor_sailor_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("igorSailor")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("igorSailor") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("igor") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Igor_baseball_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("igorBaseball")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("igorBaseball") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("igor") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Igor_clownBlue_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("igorClownBlue")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("igorClownBlue") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("igor") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Igor_clownBrown_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("igorClownBrown")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("igorClownBrown") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("igor") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Bolts_original_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("bolts")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("bolts") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				squad_buy_button.SetActive (true);
				locked.SetActive (false);
			}
		} else if (squad.current.name == "Bolts_blue_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("boltsBlue")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("boltsBlue") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("bolts") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Bolts_red_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("boltsRed")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("boltsRed") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("bolts") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Bolts_mohawk_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("boltsMohawk")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("boltsMohawk") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("bolts") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		} else if (squad.current.name == "Bolts_ninja_squad(Clone)") {
			if (StoreInventory.IsVirtualGoodEquipped ("boltsNinja")) {
				selected.SetActive (true);
				buy_skins_grp.SetActive (false);
				select.SetActive (false);
			} else if (StoreInventory.GetItemBalance ("boltsNinja") > 0) {
				selected.SetActive (false);
				buy_skins_grp.SetActive (false);
				select.SetActive (true);
			} else {
				selected.SetActive (false);
				buy_skins_grp.SetActive (true);
				select.SetActive (false);
				if (StoreInventory.GetItemBalance ("bolts") > 0) {
					squad_buy_button.SetActive (true);
					locked.SetActive (false);
				} else {
					squad_buy_button.SetActive (false);
					locked.SetActive (true);
				}
			}
		}
	}



	/// <summary>
	/// Buys the item for squad.current when the matching currency balance reaches the price. Each
	/// check uses price minus one with "&gt;", so a balance exactly equal to the price buys. Base
	/// characters cost coins: 1000, 6000, 34000, 98000 and 340000. Variants cost diamonds: 15, 20,
	/// 25 and 30 in list order, except one Igor variant.
	/// </summary>
	public void BuyChar(){
		if (squad.current.name == "alfred_villager_squad(Clone)") {
			// Worked example: with 14 diamonds the test fails, the shortfall is 15 - 14 = 1,
			// CalcText writes the singular "Diamond", and calcDiamonds offers 30 for $4.99.
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 14) {
				StoreInventory.BuyItem ("alfredVillager");
			}
			else {
				// Every failure branch does the same four steps in this order: show the canvas,
				// store the shortfall, store the currency type, then build the text.
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 15 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "alfred_fisherman_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 19) {
				StoreInventory.BuyItem ("alfredFisherman");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 20 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "alfred_golfer_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 24) {
				StoreInventory.BuyItem ("alfredGolfer");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 25 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "alfred_hawaiian_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 29) {
				StoreInventory.BuyItem ("alfredHawaiian");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 30 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Lulu_squad(Clone)") {
			// Lulu base is the coin-priced entry in the Lulu group: a balance of 999 or less opens
			// the prompt; 1000 or more buys.
			if (StoreInventory.GetItemBalance ("coin_currency_ID") > 999) {
				StoreInventory.BuyItem ("lulu");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 1000 - StoreInventory.GetItemBalance ("coin_currency_ID");
				missingCurrencyType = "Coins";
				CalcText ();
			}
		}
		else if (squad.current.name == "Lulu_green_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 14) {
				StoreInventory.BuyItem ("luluGreen");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 15 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Lulu_blue_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 19) {
				StoreInventory.BuyItem ("luluBlue");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 20 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Lulu_orange_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 24) {
				StoreInventory.BuyItem ("luluOrange");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 25 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Lulu_pink_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 29) {
				StoreInventory.BuyItem ("luluPink");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 30 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "skateboarder_squad(Clone)") {
			// Worked example: with 2500 coins the skateboarder base is short by 6000 - 2500 =
			// 3500, which calcCoins places in the 9000-coin tier at $4.99.
			if (StoreInventory.GetItemBalance ("coin_currency_ID") > 5999) {
				StoreInventory.BuyItem ("dash");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 6000 - StoreInventory.GetItemBalance ("coin_currency_ID");
				missingCurrencyType = "Coins";
				CalcText ();
			}
		}
		else if (squad.current.name == "skateboarder_black_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 14) {
				StoreInventory.BuyItem ("dashBlack");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 15 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "skateboarder_blue_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 19) {
				StoreInventory.BuyItem ("dashBlue");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 20 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "skateboarder_red_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 24) {
				StoreInventory.BuyItem ("dashRed");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 25 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "skateboarder_green_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 29) {
				StoreInventory.BuyItem ("dashGreen");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 30 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "VS_original_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("coin_currency_ID") > 33999) {
				StoreInventory.BuyItem ("vs");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 34000 - StoreInventory.GetItemBalance ("coin_currency_ID");
				missingCurrencyType = "Coins";
				CalcText ();
			}
		}
		else if (squad.current.name == "VS_blue_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 14) {
				StoreInventory.BuyItem ("vsBlue");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 15 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "VS_green_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 19) {
				StoreInventory.BuyItem ("vsGreen");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 20 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "VS_pink_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 24) {
				StoreInventory.BuyItem ("vsPink");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 25 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "VS_yellow_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 29) {
				StoreInventory.BuyItem ("vsYellow");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 30 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Igor_original_squad(Clone)") {
			// With 90000 coins the Igor base is short by 98000 - 90000 = 8000, so the 9000 pack is
			// offered.
			if (StoreInventory.GetItemBalance ("coin_currency_ID") > 97999) {
				StoreInventory.BuyItem ("igor");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 98000 - StoreInventory.GetItemBalance ("coin_currency_ID");
				missingCurrencyType = "Coins";
				CalcText ();
			}
		}
		else if (squad.current.name == "Igor_prom_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 14) {
				StoreInventory.BuyItem ("igorProm");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 15 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Igor_sailor_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 19) {
				StoreInventory.BuyItem ("igorSailor");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 20 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Igor_baseball_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 24) {
				StoreInventory.BuyItem ("igorBaseball");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 25 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Igor_clownBlue_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 29) {
				StoreInventory.BuyItem ("igorClownBlue");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 30 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Igor_clownBrown_squad(Clone)") {
			// This variant's price is 35 diamonds, one tier above the other fifth-position
			// variants; a balance of 10 gives a shortfall of 25 and the 30-diamond offer.
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 34) {
				StoreInventory.BuyItem ("igorClownBrown");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 35 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Bolts_original_squad(Clone)") {
			// Worked example: with 100000 coins the shortfall is 340000 - 100000 = 240000, which
			// is above 165000, so calcCoins offers the 425000 pack for $99.99.
			if (StoreInventory.GetItemBalance ("coin_currency_ID") > 339999) {
				StoreInventory.BuyItem ("bolts");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 340000 - StoreInventory.GetItemBalance ("coin_currency_ID");
				missingCurrencyType = "Coins";
				CalcText ();
			}
		}
		else if (squad.current.name == "Bolts_blue_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 14) {
				StoreInventory.BuyItem ("boltsBlue");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 15 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Bolts_red_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 19) {
				StoreInventory.BuyItem ("boltsRed");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 20 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Bolts_mohawk_squad(Clone)") {
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 24) {
				StoreInventory.BuyItem ("boltsMohawk");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 25 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
		else if (squad.current.name == "Bolts_ninja_squad(Clone)") {
			// The last branch; any other name falls through with no purchase and no prompt.
			if (StoreInventory.GetItemBalance ("diamond_currency_ID") > 29) {
				StoreInventory.BuyItem ("boltsNinja");
			}
			else {
				needMoreCanvas.SetActive (true);
				missingCurrencyAmount = 30 - StoreInventory.GetItemBalance ("diamond_currency_ID");
				missingCurrencyType = "Diamonds";
				CalcText ();
			}
		}
	}

	/// <summary>
	/// Builds the shortfall prompt from the static fields. It picks the currency word, calls the
	/// matching pack calculator that fills purchaseAmount and purchasePrice, then writes one
	/// sentence into the Text component on needMoreText.
	/// </summary>
	public void CalcText(){		
		if (missingCurrencyType == "Coins") {
			// A shortfall of exactly 1 gives the singular word; since the callers only reach this
			// with a shortfall of 1 or more, the plural covers every other case.
			if (missingCurrencyAmount > 1) {
				itemName = "Coins";
			} else {
				itemName = "Coin";
			}
			calcCoins ();
		} else if (missingCurrencyType == "Diamonds") {
			if (missingCurrencyAmount > 1) {
				itemName = "Diamonds";
			} else {
				itemName = "Diamond";
			}
			calcDiamonds ();
		}

		// If missingCurrencyType matched neither branch, itemName and the pack strings keep their
		// previous values. Example output for a 10-coin shortfall: "You need 10 more Coins to get
		// this item." and then, on a new line, "Purchase 1200 for $0.99?".
		needMoreText.GetComponent<Text> ().text = "You need " + missingCurrencyAmount.ToString () + " more " + itemName + " to get this item.\nPurchase " + purchaseAmount + " for " + purchasePrice + "?";
	}

	/// <summary>
	/// Picks a diamond pack tier for the shortfall: up to 30 gives 30, 31–65 gives 65, 66–140 gives
	/// 140, 141–370 gives 370, and above 370 gives 780. Each tier is the smallest pack not below
	/// the shortfall within that range.
	/// </summary>
	public void calcDiamonds(){
		if (missingCurrencyAmount < 31) {
			purchaseAmount = "30";
			purchasePrice = "$4.99";
		} else if (missingCurrencyAmount > 30 && missingCurrencyAmount < 66) {
			purchaseAmount = "65";
			purchasePrice = "$9.99";
		} else if (missingCurrencyAmount > 65 && missingCurrencyAmount < 141) {
			purchaseAmount = "140";
			purchasePrice = "$19.99";
		} else if (missingCurrencyAmount > 140 && missingCurrencyAmount < 371) {
			purchaseAmount = "370";
			purchasePrice = "$49.99";
		} else if (missingCurrencyAmount > 370) {
			purchaseAmount = "780";
			purchasePrice = "$99.99";
		}
	}

	/// <summary>
	/// Picks a coin pack tier: up to 1200 gives 1200 for $0.99, up to 9000 gives 9000, up to 22000
	/// gives 22000, up to 55000 gives 55000, up to 165000 gives 165000, and anything larger gives
	/// 425000. For example, a shortfall of 9001 moves past the second tier and is offered 22000 for
	/// $9.99.
	/// </summary>
	public void calcCoins(){
		if (missingCurrencyAmount < 1201) {
			purchaseAmount = "1200";
			purchasePrice = "$0.99";
		} else if (missingCurrencyAmount > 1200 && missingCurrencyAmount < 9001) {
			purchaseAmount = "9000";
			purchasePrice = "$4.99";
		} else if (missingCurrencyAmount > 9000 && missingCurrencyAmount < 22001) {
			purchaseAmount = "22000";
			purchasePrice = "$9.99";
		} else if (missingCurrencyAmount > 22000 && missingCurrencyAmount < 55001) {
			purchaseAmount = "55000";
			purchasePrice = "$19.99";
		} else if (missingCurrencyAmount > 55000 && missingCurrencyAmount < 165001) {
			purchaseAmount = "165000";
			purchasePrice = "$49.99";
		} else if (missingCurrencyAmount > 165000) {
			purchaseAmount = "425000";
			purchasePrice = "$99.99";
		}
	}

	/// <summary>
	/// Confirms the prompt by buying the pack CalcText last chose. It matches purchaseAmount
	/// against the exact strings calc* write and maps each one to the pack id used by the Gold and
	/// Diamond buttons. If no prompt was built, purchaseAmount is null and nothing is bought.
	/// </summary>
	public void Yes(){
		if (missingCurrencyType == "Diamonds") {
			// The string comparisons must stay in step with calcDiamonds: changing a tier there
			// without changing it here would make Yes buy nothing for that tier.
			if (purchaseAmount == "30") {
				StoreInventory.BuyItem ("diamonds_30_ID");
			}
			else if (purchaseAmount == "65") {
				StoreInventory.BuyItem ("diamonds_65_ID");
			}
			else if (purchaseAmount == "140") {
				StoreInventory.BuyItem ("diamonds_140_ID");
			}
			else if (purchaseAmount == "370") {
				StoreInventory.BuyItem ("diamonds_370_ID");
			}
			else if (purchaseAmount == "780") {
				StoreInventory.BuyItem ("diamonds_780_ID");
			}
		}
		else if (missingCurrencyType == "Coins") {
			// The coin mapping mirrors calcCoins one to one for the six coin tiers.
			if (purchaseAmount == "1200") {
				StoreInventory.BuyItem ("coins_1200_ID");
			}
			else if (purchaseAmount == "9000") {
				StoreInventory.BuyItem ("coins_9000_ID");
			}
			else if (purchaseAmount == "22000") {
				StoreInventory.BuyItem ("coins_22000_ID");
			}
			else if (purchaseAmount == "55000") {
				StoreInventory.BuyItem ("coins_55000_ID");
			}
			else if (purchaseAmount == "165000") {
				StoreInventory.BuyItem ("coins_165000_ID");
			}
			else if (purchaseAmount == "425000") {
				StoreInventory.BuyItem ("coins_425000_ID");
			}
		}
	}

	/// <summary>
	/// Asks the Soomla store to restore previously made purchases; the result is handled by the
	/// store and nothing is read back here.
	/// </summary>
	public void RestorePurchases(){
		SoomlaStore.RestoreTransactions ();
	}

	/// <summary>
	/// Starts the Soomla in-app billing service in the background; endBilling is the matching stop
	/// call, so the two are meant to be used as a pair.
	/// </summary>
	public void startBilling(){
		SoomlaStore.StartIabServiceInBg();
	}

	/// <summary>
	/// Stops the background billing service that startBilling started.
	/// </summary>
	public void endBilling(){
		SoomlaStore.StopIabServiceInBg();
	}
}
