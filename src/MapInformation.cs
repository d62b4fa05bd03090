/*
 * Holds one GameObject per grid cell, indexed by truncated x and z, with null meaning empty. Units
 * and coins share the same slots, so a later write replaces an earlier one. Positions outside 0 to
 * size are ignored on write and read as null.
 */
using UnityEngine;

public class MapInformation : MonoBehaviour {
	public GameObject[,] map;
	
	public int sizeX;
	public int sizeZ;
	
	void Start() {
		// Builds the grid from the inspector sizes; MapGenerator also calls GenerateMap with its
		// own sizes, and whichever call runs last decides the grid.
		GenerateMap(sizeX, sizeZ);
	}
	
	public enum Legend {
    	Available,
    	Unavailable,
    	Coin,
    };

	public void GenerateMap (int sizeX, int sizeZ) {
		this.sizeX = sizeX;
		this.sizeZ = sizeZ;
		map = new GameObject[sizeX, sizeZ];
		
		for (int i = 0; i < sizeZ; i++) {
			for (int j = 0; j < sizeX; j++) {
				map[j, i] = null;
			}
		}
	}
	
	public GameObject Info (Vector3 position) {
		if (ValidPosition(position)) {
			// The int cast truncates, so position 2.5 reads cell 2.
			return map[(int) position.x, (int) position.z];
		} else {
			return null; 
		}
	}
	
	public void AddUnit (Vector3 position, GameObject unit) {
		if (ValidPosition(position)) {
			map[(int) position.x, (int) position.z] = unit;
		}
	}
	
	public void AddCoin (Vector3 position, GameObject coin) {
		AddUnit(position, coin);
	}
	
	public void Clear (Vector3 position) {
		if(ValidPosition(position)) {
			map[(int) position.x, (int) position.z] = null;
		}
	}
	
	public void MoveUnit (Vector3 oldPosition, Vector3 newPosition, GameObject unit) {
		if(ValidPosition(oldPosition) && ValidPosition(newPosition)) {
			map[(int) oldPosition.x, (int) oldPosition.z] = null;
			map[(int) newPosition.x, (int) newPosition.z] = unit;
		}
	}
	
	public bool ValidPosition(Vector3 position) {
		return (position.x >= 0 && position.x < sizeX && position.z >= 0 && position.z < sizeZ);
	}
}
