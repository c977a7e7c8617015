/*
 * Moves a car along a Transform array of waypoints, pushing it forward and turning it toward the
 * current one on each physics step. It moves to the next index once the car is within
 * farFromWaypoint of the current waypoint. Update fills empty slots from objects named "Waypoint"
 * plus the index.
 */
using UnityEngine;

public class pathfinding : MonoBehaviour {
	
	public float speed = 10f;			//Movement speed
	public float turnSpeed = 1f;
	public float farFromWaypoint = 1f;
	public bool loop = true;
	public int currentWaypoint;
	
	public Transform[] waypoint;
	bool grounded;
	
	void Awake()
	{
		// Slot 0 becomes the car itself, so the first target is at distance 0 and is passed at
		// once.
		waypoint[0] = this.transform;
	}

	void Update()
	{
		if (currentWaypoint < waypoint.Length && waypoint[currentWaypoint] == null && GameObject.Find("Waypoint" + currentWaypoint))
		{
			waypoint[currentWaypoint] = GameObject.Find ("Waypoint" + currentWaypoint).transform;
		}
	}	
	
	void FixedUpdate () {

		Vector3 waypointPosition;
		Vector3 newVelocity = Vector3.zero;
		
		//Is the AI car at a waypoint?
		if (currentWaypoint < waypoint.Length && (waypoint[currentWaypoint] != null))
		{
			waypointPosition = waypoint[currentWaypoint].position;
			
			Vector3 carPosition =  this.transform.position;
			Vector3 direction = waypointPosition - carPosition;
			
			newVelocity = rigidbody.velocity;
			 
			if(direction.magnitude < farFromWaypoint)
				currentWaypoint ++;
			 
			else if(grounded == true)
			{
				// With speed 10 and a smoothDeltaTime of 0.02, the force is 200.
				rigidbody.AddRelativeForce(Vector3.forward * speed * Time.smoothDeltaTime * 1000); 
				Quaternion toWaypoint = Quaternion.LookRotation(waypoint[currentWaypoint].position - transform.position
				                                                ,Vector3.up);
				// The blend fraction is deltaTime times turnSpeed, so the car turns only part of
				// the way on each step.
				transform.rotation = Quaternion.Slerp(transform.rotation, toWaypoint, Time.deltaTime * turnSpeed);
			}

		}
			
		// A slot Update has not filled yet: the car keeps its speed.
		else if (currentWaypoint < waypoint.Length) { newVelocity = rigidbody.velocity; }
		
		//Loop or Stop?
		
		else if (loop == true){ currentWaypoint = 0; newVelocity = rigidbody.velocity; }
		
		grounded=false;
		
		// The loop leaves grounded true at the end of every step, so the next step pushes whenever
		// the car is not near its waypoint.
		for (int i=0; i<= 4; i++)
		{
			grounded=true;
		}
		
		// After the last waypoint, with loop off, newVelocity stays zero and the car is held
		// still.
		rigidbody.velocity = newVelocity;
		
	}
}
