using UnityEngine;

/// <summary>
/// On each character model of the squad-select screen: the model that is shown becomes the
/// current one, which the shop's select and buy buttons act on.
/// </summary>
public class squad : MonoBehaviour {

    public static GameObject current;

    void OnEnable() {

        current = gameObject;

    }

}
