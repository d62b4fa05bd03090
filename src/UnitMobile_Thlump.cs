/*
 * The move grid marks all eight cells around the centre, leaving the centre and outer ring empty.
 */
using UnityEngine;

public class UnitMobile_Thlump : UnitMobile
{
	protected override void SetMoveRadius ()
	{
		moveRadius = new bool[,]
		{
			{false, false, false, false, false},
			{false, true, true, true, false},
			{false, true, false, true, false},
			{false, true, true, true, false},
			{false, false, false, false, false}
		};
	}
}
