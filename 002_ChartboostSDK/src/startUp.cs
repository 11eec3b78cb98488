using UnityEngine;
using Soomla.Store;
using Soomla.Store.DreamDodger;

/// <summary>
/// Placed in the first scene: starts the store with the game's assets, gives and equips the free
/// base character on a new install, and starts Facebook.
/// </summary>
public class startUp : MonoBehaviour {

    void Awake() {

        SoomlaStore.Initialize(new DDAssets());

        if ( StoreInventory.GetItemBalance("alfred") == 0 ) {

            StoreInventory.GiveItem("alfred" , 1);
            StoreInventory.EquipVirtualGood("alfred");

        }

        FB.Init(null);

    }

}
