/*
 * At Start, builds a flat grid mesh of size_x by size_z tiles, jitters each vertex in x and z by
 * up to randomXZ of a tile, and gives the mesh to the MeshFilter and MeshCollider. It then sizes
 * the sibling MapInformation to the same grid. ExecuteInEditMode makes it run in the editor too.
 */
using UnityEngine;

[RequireComponent (typeof(MeshFilter))]
[RequireComponent (typeof(MeshRenderer))]
[RequireComponent (typeof(MeshCollider))]
[ExecuteInEditMode]
public class MapGenerator : MonoBehaviour {
	//Parameters
	[Range(0, 100)]	public int size_x = 10;
	[Range(0, 100)]	public int size_z = 10;
	[Range(0, 0.8f)] public float randomXZ = 0.2f;
	public float tileSize = 1;
	
	void Start() {
		GenerateMap();
		gameObject.GetComponent<MapInformation>().GenerateMap(size_x, size_z);
	}
	   
	void GenerateMap () 
	{
		//Verticles
		int amountX = size_x + 1;
		int amountZ = size_z + 1;
		// n tiles per side need n+1 vertices per side, so 10 by 10 tiles give 121 vertices, 200
		// triangles and 600 indices.
		int verticlesSize = amountX * amountZ;
		
		//Triangle
		int amountOfTriangles = size_x * size_z * 2;
		int indexOfTriangles = amountOfTriangles * 3;
		
		//Array all verticles
		Vector3[] verticles = new Vector3[verticlesSize];
		
		//Mesh normals
		Vector3[] normals = new Vector3[verticlesSize];
		
		//mesh UVs
		Vector2[] uvs = new Vector2[verticlesSize];
		
		//Mesh triangles
		int[] roofTriangle = new int[indexOfTriangles];
		
		//Vertices
		for (int _z = 0; _z < amountZ; _z++) {
			for (int _x= 0; _x < amountX; _x++) {
				//Random offset to x and z axis
				float x_offset = Random.Range((-tileSize * randomXZ), (tileSize * randomXZ));
				float z_offset = Random.Range((-tileSize * randomXZ), (tileSize * randomXZ));
				// Vertices are stored row by row at index z*amountX + x. Jitter goes up to
				// randomXZ times tileSize either way, for example 0.2 on a 1-unit tile.
				verticles[_z * amountX + _x] = new Vector3(_x * tileSize + x_offset, 0, _z * tileSize + z_offset);
				normals[_z * amountX + _x] = Vector3.up;
				uvs[_z * amountX + _x] = new Vector2((float)_x / (float)size_x, (float)_z / (float)size_z);
			}
		}
		
		//Mesh triangles
		for (int _z = 0; _z < (size_z); _z++) {
			for (int _x = 0; _x < size_x; _x++) {
				int tileIndex = _z * size_x + _x;
				
				int offsetRoof = tileIndex * 6;
				// Each tile becomes two triangles, (bottom-left, top-left, top-right) and
				// (bottom-left, top-right, bottom-right). Both are wound clockwise seen from
				// above, which Unity treats as the front face.
				roofTriangle[offsetRoof + 0] = _z * amountX + _x;
				roofTriangle[offsetRoof + 1] = (_z + 1) * amountX + _x;
				roofTriangle[offsetRoof + 2] = (_z + 1) * amountX + _x + 1;
				roofTriangle[offsetRoof + 3] = roofTriangle[offsetRoof + 0];
				roofTriangle[offsetRoof + 4] = roofTriangle[offsetRoof + 2];
				roofTriangle[offsetRoof + 5] = _z * amountX + _x + 1;
			}
		}    
		
		//Create a new mesh (groundmesh)
		Mesh mesh = new Mesh();
		mesh.vertices = verticles;
		mesh.triangles = roofTriangle;
		mesh.normals = normals;
		mesh.uv = uvs;
		
		//Asign the mesh
		MeshFilter _meshfilter = GetComponent<MeshFilter>();
		MeshCollider _meshCollider = GetComponent<MeshCollider>();
		_meshfilter.mesh = mesh;
		_meshCollider.sharedMesh = mesh;
	}
}
