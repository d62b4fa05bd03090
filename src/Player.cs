using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One side of the match: its name, coins, crawfish and the units it has placed.
/// </summary>
public class Player : MonoBehaviour {
	private string playerName;
	private int nr;
	private int coins;
	private int crawfish;
	private int crawfishCap;
	private int turn = 1;
	private Color unitColor;
	private List<Unit> units;
	
	void Start () {
		units = new List<Unit>();
	}
	
	/// <summary>
	/// The starting crawfish are also the cap they refill to each turn.
	/// </summary>
	public void SetResources (int crawfish, int coins) {
		this.crawfish = crawfish;
		crawfishCap = crawfish;
		this.coins = coins;
	}
	
	public void AddUnit (Unit unit) {
		units.Add(unit);
		unit.model.renderer.material.color = unitColor;
	}
	
	/// <summary>
	/// Units destroyed since their placement are skipped.
	/// </summary>
	public void StartTurn () {
		turn++;
		crawfish = crawfishCap;
		foreach (Unit unit in units) {
			if (unit != null) {
				unit.StartTurnAction(this);
			}
		}
	}
	
	//Properties
	public string Name {
		get {
			return playerName;
		}
		set {
			playerName = value;
		}
	}
	
	public int Nr {
		get {
			return nr;
		}
		set {
			nr = value;
		}
	}
	
	public int Coins {
		get {
			return coins;
		}
		set {
			coins = value;
		}
	}
	
	public int Crawfish {
		get {
			return crawfish;
		}
		set {
			crawfish = value;
		}
	}
	
	public int CrawfishCap {
		get {
			return crawfishCap;
		}
		set {
			crawfishCap = value;
		}
	}
	
	public int Turn {
		get {
			return turn;
		}
	}
	
	public Color UnitColor {
		get {
			return unitColor;
		}
		set {
			unitColor = value;
		}
	}
}
