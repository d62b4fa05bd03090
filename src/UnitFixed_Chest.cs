/*
 * Gives the player one coin each time StartTurnAction runs.
 */
using UnityEngine;

public class UnitFixed_Chest : UnitFixed {

	public override void StartTurnAction (Player activePlayer)
	{
		activePlayer.Coins += 1;
	}
}
