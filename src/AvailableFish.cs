/*
 * Keeps a list of units and reports whether a unit with the same UnitName is already in it. The
 * list is created in Start, so no call should come before it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvailableFish : MonoBehaviour {
	private List<Unit> units;

	void Start () {
		units = new List<Unit>();
	}

	public bool UnitAvailable(Unit unit) {
		foreach (Unit u in units) {
			if (u.UnitName == unit.UnitName) return false;
		}
		return true;
	}
	
	public void AddUnit(Unit unit) {
		units.Add(unit);
	}
	
	/// <summary>
	/// Walks backwards so RemoveAt does not skip entries, and removes every unit that shares the
	/// name.
	/// </summary>
	public void RemoveUnit(Unit unit) {
		for(int i = units.Count - 1; i >= 0; i--) {
			if(units[i].UnitName == unit.UnitName) {
				units.RemoveAt(i);
			}
		}
	}
}
