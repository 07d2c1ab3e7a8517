/*
 * Exposes one Inspector field that holds a reference to a parent object for the cows.
 */
using UnityEngine;

public class CowScatter : MonoBehaviour {

public GameObject cowParent;

}
