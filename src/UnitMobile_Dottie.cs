/*
 * The move grid marks only the four diagonal cells next to the centre of the 5×5 array.
 */
using UnityEngine;

public class UnitMobile_Dottie : UnitMobile
{
	protected override void SetMoveRadius ()
	{
		moveRadius = new bool[,]
		{
			{false, false, false, false, false},
			{false, true, false, true, false},
			{false, false, false, false, false},
			{false, true, false, true, false},
			{false, false, false, false, false}
		};
	}
}
