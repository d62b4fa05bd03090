using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Selects one of the active player's fish and shows its move pattern as tiles on the map.
/// </summary>
public class Selection : MonoBehaviour {
	public GameObject availableTile;
	public MapInformation mapInformation;
	public UIFeedback uiFeedback;
	private Mouse mouse;
	private UnitMobile selectedUnit;
	private List<AvailableTile> tiles;
	
	void Start () {
		mouse = gameObject.GetComponent<Mouse>();
		tiles = new List<AvailableTile>();
	}
	
	/// <summary>
	/// Anything but a fish of the active player only clears the selection.
	/// </summary>
	public void SelectUnit (Player activePlayer) {
		GameObject unit = mouse.GetMouseObject();
		DeselectUnit();
		
		if (unit != null && unit.GetComponent<UnitMobile>() != null && unit.GetComponent<UnitMobile>().Owner == activePlayer) {
			selectedUnit = unit.GetComponent<UnitMobile>();
			// The tooltip is held on the selected fish until it is deselected.
			uiFeedback.ShowTooltip(unit);
			uiFeedback.MouseTooltip(false);
			
			for (int dx = -2; dx <= 2; dx++) {
				for (int dz = -2; dz <= 2; dz++) {
					Vector3 center = new Vector3((int) unit.transform.position.x + dx + 0.5f, 0, (int) unit.transform.position.z + dz + 0.5f);
					if (selectedUnit.moveRadius[dx + 2, dz + 2] && mapInformation.ValidPosition(center)) {
						// Farther tiles grow in later.
						AvailableTile tile = ((GameObject) Instantiate(availableTile, center, availableTile.transform.rotation)).GetComponent<AvailableTile>();
						tile.Create(Vector3.Distance(unit.transform.position, center));
						tiles.Add(tile);
					}
				}
			}
		}
	}
	
	public void DeselectUnit () {
		foreach (AvailableTile tile in tiles) {
			tile.DestroyTile();
		}
		tiles.Clear();
		selectedUnit = null;
		uiFeedback.MouseTooltip(true);
	}
	
	public UnitMobile SelectedUnit {
		get {
			return selectedUnit;
		}
	}
}
