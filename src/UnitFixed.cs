/*
 * Abstract subclass of Unit that adds no members.
 */
using UnityEngine;

public abstract class UnitFixed : Unit {
	
}
