/*
 * Forwards UI button presses: unit buttons start placement through the Placement component cached
 * from game in Start, and the turn button calls game.NextTurn.
 */
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public Game game;
	private Placement placement;
	
	// Use this for initialization
	void Start ()
	{
		placement = game.GetComponent<Placement>();
	}
	
	public void UnitButton (GameObject unit)
	{
		placement.StartUnitPlacementMode(unit);
	}
	
	public void NextTurnButton ()
	{
		game.NextTurn();
	}
}
