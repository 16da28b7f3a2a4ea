using System.Collections.Generic;
using UnityEngine;

// a place that runners make for, such as a building's door
public class EnemyTargetPosition : MonoBehaviour
{
	private static List<Transform> positions = new List<Transform>();

	private void Awake()
	{
		positions.Add(transform);
	}

	// the nearest living one
	public static Transform getNearTargetPosition(Vector3 position)
	{
		positions.RemoveAll(p => p == null);
		Transform nearest = null;
		foreach (Transform target in positions)
		{
			if (nearest == null || Vector3.Distance(target.position, position) < Vector3.Distance(nearest.position, position))
			{
				nearest = target;
			}
		}
		return nearest;
	}
}
