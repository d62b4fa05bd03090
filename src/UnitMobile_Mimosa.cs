/*
 * The move grid marks the four orthogonal neighbours of the centre cell in the 5×5 array.
 */
using UnityEngine;

public class UnitMobile_Mimosa : UnitMobile
{
	protected override void SetMoveRadius ()
	{
		moveRadius = new bool[,]
		{
			{false, false, false, false, false},
			{false, false, true, false, false},
			{false, true, false, true, false},
			{false, false, true, false, false},
			{false, false, false, false, false}
		};
	}
}
