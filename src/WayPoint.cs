/*
 * Walks a CharacterController along the waypoint transforms. It turns smoothly toward each point,
 * waits pauseDuration seconds on arrival, and starts again at the first point when loop is set.
 * Setting deathState stops all movement.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour {

	public Transform[] waypoint;
	public float patrolSpeed = 3;
	public float pauseDuration;
	float curTime;
	int currentWaypoint;
	CharacterController character;
	public bool loop = true;
	public float dampingLook = 6;

	public bool deathState;
	GameObject blood;
	GameManager gameManager;
	// Use this for initialization
	void Start () {
		character = GetComponent<CharacterController>();
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!deathState)
		{
			if(currentWaypoint < waypoint.Length)
			{
				patrol();
			}
			else
			{
				// With loop off, the walker stays still once it is past the last point.
				if(loop)
				{
					currentWaypoint = 0;
				}
			}
		}
	}

	void patrol()
	{
		Vector3 destination = waypoint[currentWaypoint].position;
		// The target is flattened to the walker's own height, so only horizontal distance decides
		// arrival.
		destination.y = transform.position.y;
		Vector3 direction = destination - transform.position;
		
		if(direction.magnitude < 0.5f)
		{
			// A curTime of 0 means no wait has begun. The arrival time is stored once and cleared
			// when the walker moves on.
			if(curTime == 0)
			{
				curTime = Time.time;
			}
			if(Time.time - curTime >= pauseDuration)
			{
				currentWaypoint ++;
				curTime = 0;
			}
			
		}
		else
		{
			var rotation = Quaternion.LookRotation(destination - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * dampingLook);
			
			if(!character.isGrounded)
			{
				// A downward pull is added while airborne. Because Move uses the normalized
				// direction, the total speed stays at patrolSpeed.
				direction.y -= 20 * Time.deltaTime;
			}
				
			character.Move(direction.normalized * patrolSpeed  * Time.deltaTime);

		}
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.green;

		for(int i = 0; i < waypoint.Length; i ++)
		{
			Vector3 position = waypoint[i].position;
			if(i > 0)
			{
				Vector3 previous = waypoint[i-1].position;
				Gizmos.DrawLine(previous, position);
			}
		}
	}
}
