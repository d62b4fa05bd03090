/*
 * Links a button to the Unit whose costs decide its clickability.
 */
using UnityEngine;

public class UnitButtonLinker : MonoBehaviour {

	public Unit unit;
}
