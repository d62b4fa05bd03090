/*
 * Same grid as Dottie: the four diagonal cells adjacent to the centre of the 5×5 array.
 */
using UnityEngine;

public class UnitMobile_Mammoth : UnitMobile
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
