/*
 * Same grid as Mimosa: the four orthogonal neighbours of the centre cell of the 5×5 array.
 */
using UnityEngine;

public class UnitMobile_Tang : UnitMobile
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
