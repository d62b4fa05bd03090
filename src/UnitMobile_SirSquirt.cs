/*
 * The move grid marks both diagonals out to two cells from the centre of the 5×5 array.
 */
using UnityEngine;

public class UnitMobile_SirSquirt : UnitMobile
{
	protected override void SetMoveRadius ()
	{
		moveRadius = new bool[,]
		{
			{true, false, false, false, true},
			{false, true, false, true, false},
			{false, false, false, false, false},
			{false, true, false, true, false},
			{true, false, false, false, true}
		};
	}
}
