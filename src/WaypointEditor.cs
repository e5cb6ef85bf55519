/*
 * Draws a sphere of radius 1 in col at this object's position.
 */
using UnityEngine;

public class WaypointEditor : MonoBehaviour {

	public Color32 col;
	void OnDrawGizmos()
	{
		Gizmos.color = col;
		Gizmos.DrawSphere(transform.position, 1f);
	}
}
