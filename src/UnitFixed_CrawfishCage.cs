/*
 * Placement repeats the base steps except restoring health, then raises the owner's crawfish cap
 * and crawfish by one each; StartTurnAction does nothing.
 */
using UnityEngine;

public class UnitFixed_CrawfishCage : UnitFixed {
	public override void PlaceAction (Player activePlayer)
	{
		Owner = activePlayer;
		
		Owner.AddUnit(this);
		
		Owner.Crawfish = Owner.Crawfish - costCrawfish;
		Owner.Coins = Owner.Coins - costCoins;
		
		gameObject.GetComponent<AudioSource>().Play();
		
		activePlayer.CrawfishCap += 1;
		
		activePlayer.Crawfish += 1;
	}

	public override void StartTurnAction (Player activePlayer){}
}
