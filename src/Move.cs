using UnityEngine;

/// <summary>
/// Moves the selected fish to a cell of its pattern, or attacks the enemy unit standing there.
/// </summary>
public class Move : MonoBehaviour {
	public MapInformation mapInformation;
	public AvailableFish availableFish;
	private Game game;
	private Mouse mouse;
	private Selection selection;
	
	void Start () {
		game = gameObject.GetComponent<Game>();
		mouse = gameObject.GetComponent<Mouse>();
		selection = gameObject.GetComponent<Selection>();
	}
	
	/// <summary>
	/// A coin on the target cell is taken by the fish's own trigger when it arrives.
	/// </summary>
	public void UnitAction () {
		UnitMobile unit = selection.SelectedUnit;
		if (unit == null) {
			return;
		}
		
		Vector3 target = mouse.GetMouseXZOnGrid();
		int dx = (int) target.x - (int) unit.transform.position.x;
		int dz = (int) target.z - (int) unit.transform.position.z;
		if (!mapInformation.ValidPosition(target) || Mathf.Abs(dx) > 2 || Mathf.Abs(dz) > 2 || !unit.moveRadius[dx + 2, dz + 2]) {
			return;
		}
		
		GameObject occupant = mapInformation.Info(target);
		if (occupant == null || occupant.GetComponent<Unit>() == null) {
			if (unit.Owner.Crawfish < unit.moveCost) {
				return;
			}
			mapInformation.MoveUnit(unit.transform.position, target, unit.gameObject);
			unit.transform.position = new Vector3(target.x + 0.5f, 0, target.z + 0.5f);
			unit.Owner.Crawfish -= unit.moveCost;
		}
		else if (occupant.GetComponent<Unit>().Owner != unit.Owner && !unit.hasAttacked) {
			Unit enemy = occupant.GetComponent<Unit>();
			enemy.health -= unit.attack;
			unit.hasAttacked = true;
			
			if (enemy.health <= 0) {
				mapInformation.Clear(target);
				availableFish.RemoveUnit(enemy);
				Destroy(occupant);
			}
		}
		else {
			return;
		}
		
		selection.DeselectUnit();
		game.UpdateUI();
	}
}
