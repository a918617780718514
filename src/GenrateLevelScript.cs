/*
 * Builds a random tile map of rooms and corridors and hands it to RenderLevelScript to spawn in
 * 3D. The map is a flat list of map_size.x times map_size.y ints indexed y*width+x. Rooms are
 * placed, their centers are chained by corridors in placement order, then each room center is
 * coded 10, 100 or 200, which the renderer reads as player start, finish and bonus. isComplete
 * tells PlayerScript the level is ready.
 */
using UnityEngine;
using System.Collections.Generic;

public class GenrateLevelScript : MonoBehaviour
{

	public Vector2 map_size = new Vector2 (20, 20);

	public Vector2 min_room_size = new Vector2 (3, 3);
	public Vector2 max_room_size = new Vector2 (8, 8);
	public int rooms_count = 15;

	public int max_passage_length = 10;
	public int min_passage_lenght = 1;

	public int block_width = 50;
	public int block_height = 50;
	public List<int> map;
	public bool isComplete;

	enum MapObjects
	{
		Nothing = 0,
		Floor = 1,
		Wall = 2,
		Door = 3,
	}

	// Use this for initialization
	public void Start ()
	{

		map = new List<int> ((int)map_size.x * (int)map_size.y);

		for (int i = 0; i < (int)map_size.x * (int)map_size.y; i++) {
			map.Add ((int)MapObjects.Nothing);
		}

		GenerateMapWith (rooms_count);


		// Clear3DMap runs before Create3DMap so a restart does not leave the previous level's
		// objects.
		GetComponent<RenderLevelScript> ().Clear3DMap ();
		GetComponent<RenderLevelScript> ().Create3DMap (map, map_size);
		isComplete = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void GenerateMapWith (int rooms_count)
	{

		List<Rect> rooms_list = new List<Rect> (rooms_count);
		List<Vector2> corridors_points = new List<Vector2> ();
		// Tries up to 1000 random placements and keeps each one that overlaps no kept room,
		// stopping early once rooms_count are kept.
		for (int i = 0; i < 1000; i++) {
			int room_width = Random.Range ((int)min_room_size.x, (int)max_room_size.x);
			int room_height = Random.Range ((int)min_room_size.y, (int)max_room_size.y);

			// Keeps a one-cell margin: with map width 20 and room width 5, x is drawn from 1 to
			// 13.
			Rect new_room = new Rect (Random.Range (1, (int)map_size.x - room_width - 1), Random.Range (1, (int)map_size.y - room_height - 1), room_width, room_height);

			bool isIntersect = false;
			foreach (var room in rooms_list) {
				if (new_room.Overlaps (room)) {
					isIntersect = true;
					break;
				}
			}

			if (!isIntersect) {
				rooms_list.Add (new_room);
				corridors_points.Add (new Vector2 (Mathf.CeilToInt (new_room.center.x), Mathf.CeilToInt (new_room.center.y)));


				if (rooms_list.Count == rooms_count)
					break;
			}
		}

		// Start and finish are different rooms; the redraw loop expects at least two placed rooms.
		int start_point_number = Random.Range (0, rooms_list.Count);
		int end_point_number = 0;
		do {
			end_point_number = Random.Range (0, rooms_list.Count);
		} while (end_point_number == start_point_number);

		Rect start_room = rooms_list [start_point_number];
		Rect end_room = rooms_list [end_point_number];

		for (int i = 0; i < corridors_points.Count - 1; i++) {
			CreateCorridorsByPoints (corridors_points [i], corridors_points [i + 1]);
		}

		// Rooms are floored after corridors, so room cells and their center codes overwrite any
		// corridor floor.
		foreach (var room in rooms_list) {
			for (int x = 0; x < room.width; x++) {
				for (int y = 0; y < room.height; y++) {
					map [(int)(room.y + y) * (int)(map_size.x) + (int)(room.x + x)] = (int)MapObjects.Floor;
					if (x == (int)room.width / 2 && y == (int)room.height / 2) {
						if (room == start_room)
							map [(int)(room.y + y) * (int)(map_size.x) + (int)(room.x + x)] = 10;
						else if (room == end_room)
							map [(int)(room.y + y) * (int)(map_size.x) + (int)(room.x + x)] = 100;
						else
							map [(int)(room.y + y) * (int)(map_size.x) + (int)(room.x + x)] = 200;
					}
				}
			}
		}
	}

	#region Corridors

	/// <summary>
	/// Carves an axis-aligned corridor from start toward finish. Each call walks a random length,
	/// no longer than the remaining gap, along the axis with the larger gap, then recurses from
	/// where it stopped until it lands on finish. Example: from (2,2) to (9,4), the x gap of 7
	/// beats the y gap of 2, so up to 7 cells are walked in +x first.
	/// </summary>
	private void CreateCorridorsByPoints (Vector2 start, Vector2 finish)
	{
		Vector2 end = new Vector2 (start.x, start.y);
		Vector2 corridor = new Vector2 (Mathf.Abs (finish.x - start.x), Mathf.Abs (finish.y - start.y));
		map [(int)(start.x) + (int)(start.y) * (int)(map_size.x)] = (int)MapObjects.Floor;
		map [(int)(finish.x) + (int)(finish.y) * (int)(map_size.x)] = (int)MapObjects.Floor;
		int length = 0;

		if (corridor.x > corridor.y) {

			do {
				// Redraws until the length fits the gap; the int max is excluded, so lengths run
				// from min_passage_lenght to max_passage_length minus 1.
				length = Random.Range (min_passage_lenght, max_passage_length);
			} while (length > corridor.x);

			for (int i = 0; i < length; i++) {
				if (finish.x - start.x > 0) {
					map [(int)start.x + i + (int)start.y * (int)map_size.x] = (int)MapObjects.Floor;
					end = new Vector2 (end.x + 1, end.y);
				}
				if (finish.x - start.x < 0) {
					map [(int)start.x - i + (int)start.y * (int)map_size.x] = (int)MapObjects.Floor;
					end = new Vector2 (end.x - 1, end.y);
				}
			}
		} else {
			do {
				length = Random.Range (min_passage_lenght, max_passage_length);
			} while (length > corridor.y);
			
			for (int i = 0; i < length; i++) {
				if (finish.y - start.y > 0) {
					map [(int)start.x + ((int)start.y + i) * (int)map_size.x] = (int)MapObjects.Floor;
					end = new Vector2 (end.x, end.y + 1);
				}
				if (finish.y - start.y < 0) {
					map [(int)start.x + ((int)start.y - i) * (int)map_size.x] = (int)MapObjects.Floor;
					end = new Vector2 (end.x, end.y - 1);
				}
			}
			

		}

		if (end.x == finish.x && end.y == finish.y) {
			return;
		} else {
			CreateCorridorsByPoints (end, finish);
		}
	}

	#endregion
}
