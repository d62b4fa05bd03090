/*
 * The move grid marks the eight cells a knight's move, one by two, from the centre.
 */
using UnityEngine;

public class UnitMobile_OlBlue : UnitMobile
{
	protected override void SetMoveRadius ()
	{
		moveRadius = new bool[,]
		{
			{false, true, false, true, false},
			{true, false, false, false, true},
			{false, false, false, false, false},
			{true, false, false, false, true},
			{false, true, false, true, false}
		};
	}
}
