/*
 * Abstract base for movable units: placement first has the subclass fill moveRadius, then runs the
 * base placement steps. Each start-turn call fully heals the unit and clears hasAttacked, and
 * touching a tagged coin changes the owner's coins.
 */
using UnityEngine;

public abstract class UnitMobile : Unit
{
	public Sprite patternSprite;
	public bool hasAttacked;
	public bool[,] moveRadius;
	public ParticleSystem healParticle;
	
	protected abstract void SetMoveRadius();

	public override void StartTurnAction (Player activePlayer)
	{
		// Particles show only when the unit was damaged, checked before health is reset.
		if (healParticle != null && health < healthCap)
		{
			healParticle.Emit(5);
		}

		health = healthCap;
		
		hasAttacked = false;
	}
	
	public override void PlaceAction (Player activePlayer)
	{
		SetMoveRadius();

		health = healthCap;
		Owner = activePlayer;
		
		Owner.AddUnit(this);
		
		Owner.Crawfish = Owner.Crawfish - costCrawfish;
		Owner.Coins = Owner.Coins - costCoins;
		
		gameObject.GetComponent<AudioSource>().Play();
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Coin1")
		{
			Owner.Coins += 1;
		}

		else if (other.gameObject.tag == "Coin5")
		{
			Owner.Coins += 5;
		}

		else if (other.gameObject.tag == "CoinNegative5")
		{
			Owner.Coins -= 5;
		}
		
		// Runs on every trigger contact, tagged or not, so each collider touched needs a
		// CoinAnimation.
		other.GetComponent<CoinAnimation>().DestroyCoin();
	}
}
