/*
 * Renames each spawned equipment entry and puts it under the equipScrollBase object.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipItem : MonoBehaviour {

    void Awake()
    {
        name = "equipItem";

        transform.SetParent(GameObject.Find("equipScrollBase").transform, false);
    }
}
