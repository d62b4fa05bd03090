using UnityEngine;

/// <summary>
/// Places the unit of a clicked build button on a free cell of the active player's galley.
/// </summary>
public class Placement : MonoBehaviour {
	public MapInformation mapInformation;
	public AvailableFish availableFish;
	public UIFeedback uiFeedback;
	public gridShaderHandler grid;
	private GameObject unit;
	private Game game;
	private Mouse mouse;
	private Selection selection;
	
	void Start () {
		game = gameObject.GetComponent<Game>();
		mouse = gameObject.GetComponent<Mouse>();
		selection = gameObject.GetComponent<Selection>();
	}
	
	public void StartUnitPlacementMode (GameObject unit) {
		this.unit = unit;
		selection.DeselectUnit();
		uiFeedback.InteractionEnabled(false);
		grid.StartPlacementMode();
		game.ActiveGameState = Game.GameState.Placement;
	}
	
	/// <summary>
	/// Player 1's galley is the first two z rows, player 2's the last two. A left click elsewhere
	/// does nothing; a right click cancels.
	/// </summary>
	public void UnitPlacementMode () {
		if (Input.GetMouseButtonDown(0)) {
			Vector3 position = mouse.GetMouseCenterOnGrid();
			int galleyStart = (game.ActivePlayer.Nr == 1) ? 0 : mapInformation.sizeZ - 2;
			
			if (mapInformation.ValidPosition(position) && mapInformation.Info(position) == null && position.z >= galleyStart && position.z < galleyStart + 2) {
				GameObject clone = (GameObject) Instantiate(unit, position, unit.transform.rotation);
				clone.GetComponent<Unit>().PlaceAction(game.ActivePlayer);
				mapInformation.AddUnit(position, clone);
				
				// A fish on the board cannot be built again.
				if (clone.GetComponent<UnitMobile>()) {
					availableFish.AddUnit(clone.GetComponent<Unit>());
				}
				EndPlacement();
			}
		}
		else if (Input.GetMouseButtonDown(1)) {
			EndPlacement();
		}
	}
	
	private void EndPlacement () {
		grid.StartIdleMode();
		game.ActiveGameState = Game.GameState.Idle;
		uiFeedback.InteractionEnabled(true);
		game.UpdateUI();
	}
}
