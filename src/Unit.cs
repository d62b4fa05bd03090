/*
 * Abstract base holding a unit's costs and stats. PlaceAction restores health, records and
 * registers the owner, deducts both costs and plays the AudioSource, while StartTurnAction is each
 * subclass's per-turn hook.
 */
using UnityEngine;

public abstract class Unit : MonoBehaviour
{
	public GameObject model;
	public string UnitName, description;	
	public int costCoins, costCrawfish;
	public int attack, moveCost;
	public int health, healthCap;
	private Player owner;
	
	public Player Owner
	{
		get
		{
			return owner;
		}
		
		// The protected setter lets subclasses that override PlaceAction assign the owner.
		protected set
		{
			owner = value;
		}
	}
	
	public virtual void PlaceAction (Player activePlayer)
	{
		health = healthCap;
		owner = activePlayer;
		
		owner.AddUnit(this);
		
		owner.Crawfish = owner.Crawfish - costCrawfish;
		owner.Coins = owner.Coins - costCoins;
		
		gameObject.GetComponent<AudioSource>().Play();
	}

	public abstract void StartTurnAction (Player activePlayer);

}
