/*
 * The move grid marks straight lines of two cells up, down, left and right from the centre.
 */
using UnityEngine;

public class UnitMobile_Greenberg : UnitMobile
{
	protected override void SetMoveRadius ()
	{
		moveRadius = new bool[,]
		{
			{false, false, true, false, false},
			{false, false, true, false, false},
			{true, true, false, true, true},
			{false, false, true, false, false},
			{false, false, true, false, false}
		};
	}
}
