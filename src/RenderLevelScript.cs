/*
 * Spawns the 3D level from GenrateLevelScript's flat int map under the child "Map3d": a floor
 * plane and a top plane sized to the map, a cube for each Nothing cell, the finish and bonus
 * prefabs for codes 100 and 200, and the player moved to code 10. Floor and corridor cells get no
 * object.
 */
using UnityEngine;
using System.Collections.Generic;

public class RenderLevelScript : MonoBehaviour
{
	public GameObject cube_prefab;
	public GameObject planeTop_prefab;
	public GameObject plane_prefab;
	public GameObject finish_prefab;
	public GameObject bonus_prefab;


	public Transform player;

	// Use this for initialization
	void Start ()
	{
	}

	#region Map3d

	public void Clear3DMap ()
	{
		Transform map3d = transform.FindChild ("Map3d");
		foreach (Transform obj in map3d) {
			Destroy (obj.gameObject);
		}
	}

	public void Create3DMap (List<int> map2d, Vector2 map_size)
	{
		GameObject plane = Instantiate (plane_prefab) as GameObject;

		GameObject planeTop = Instantiate (planeTop_prefab) as GameObject;
		planeTop.transform.parent = transform.FindChild ("Map3d");
		planeTop.transform.localScale = new Vector3 (map_size.x, 0.1f, map_size.y);
		planeTop.transform.position = new Vector3 (planeTop.transform.position.x + map_size.x / 2, planeTop.transform.position.y + 1, planeTop.transform.position.z + map_size.y / 2);

		plane.transform.parent = transform.FindChild ("Map3d");
		plane.transform.localScale = new Vector3 (map_size.x / 10, 1, map_size.y / 10);
		plane.transform.position = new Vector3 (plane.transform.position.x + map_size.x / 2, plane.transform.position.y, plane.transform.position.z + map_size.y / 2);

		for (int i = 0; i < map_size.x; i++) {
			for (int j = 0; j < map_size.y; j++) {
				// Uses the same y*width+x indexing as GenrateLevelScript; grid cell (i, j) maps to
				// world x i and z j.
				switch (map2d [i + j * (int)(map_size.x)]) {
				case 0:
					AddFigure (i, j, cube_prefab);
					break;
				case 10:
					SetStartPlayer (i, j);
					break;
				case 100:
					AddFigure (i, j, finish_prefab);
					break;
				case 200:
					AddFigure (i, j, bonus_prefab);
					break;
				default:
					break;
				}
			}
		}
	}

	void AddFigure (int x, int y, GameObject prefab)
	{ 
		GameObject elem = Instantiate (prefab) as GameObject;
		elem.transform.parent = transform.FindChild ("Map3d");
		// The 0.5 offsets put each object at the center of its one-unit cell, while the prefab's
		// own y is kept.
		elem.transform.position = new Vector3 (x + 0.5f, elem.transform.position.y, y + 0.5f);
	}

	void SetStartPlayer (int i, int j)
	{
		// Moves the player's second child, not the player itself, to the start cell at height 0.
		player.GetChild (1).position = new Vector3 (0.5f + i, 0, 0.5f + j);
	}

	#endregion
}
