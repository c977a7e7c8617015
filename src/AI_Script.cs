/*
 * Drives an AI car toward its active waypoint on each physics step. FixedUpdate asks the waypoint
 * for a target point, and UpdateWithTargetPosition steers the front wheels toward it. Forward
 * force is applied only when OnCollisionStay has reported a wheel contact since the last step.
 * Entering the active waypoint's trigger advances to the next waypoint and arms the reset. While
 * that reset is armed, Update turns the car to face the waypoint's rotation whenever its speed
 * falls below 4.
 */
using UnityEngine;

public class AI_Script : MonoBehaviour
{
	public Transform frontLeftWheel;
	public Transform frontRightWheel;
	public Transform backLeftWheel;
	public Transform backRightWheel;
	public GameObject PlayerCar;

	public float wheelForce=120f;
	bool hasWheelContact;
	float steerMaxAngle=25;
	
	public WayPoint activeWayPoint2 = null;
	Transform TempPosition;
	bool gameFinished;

	/// <summary>
	/// Static fields are shared by every instance of this script.
	/// </summary>
	public static int carPosition;    
	public static int position;
	bool collion = false;
	float _originalRotX , _originalRotZ;
	bool bol1,reset;
	int path ;
	int route = 1;
	 
	[HideInInspector]
	public int layerMask = 1 << 8;
	bool slow = false;


	// timer
	int time;
	float timeCount;
	public static float RaceFinishTime;
	
	void Start()
	{
		RaceFinishTime = 0;

		position = 0;
		rigidbody.centerOfMass = new Vector3(0.005f, 0f, 0f);
		rigidbody.inertiaTensorRotation = Quaternion.identity;
		// The inertia is scaled by mass, so a mass of 1000 gives (1000, 1000, 2000).
		rigidbody.inertiaTensor = new Vector3(1f, 1f, 2f) * rigidbody.mass;
		_originalRotX = transform.rotation.x;
		_originalRotZ = transform.rotation.z;
	}
 

	
	public virtual void UpdateWithTargetPosition(Vector3 target)
	{
		Vector3 localTarget = transform.InverseTransformPoint(target);
		
		
		
		print (localTarget.z);
		
		// Atan2(x, z) measures the angle from the car's forward axis. A local target at (1, 0, 1)
		// gives 45°, which is then clamped to 25.
		float targetAngle = Mathf.Atan2(localTarget.x,localTarget.z);
		
		targetAngle*=Mathf.Rad2Deg;
		
		targetAngle = Mathf.Clamp (targetAngle,-steerMaxAngle, steerMaxAngle);
		
		frontLeftWheel.localEulerAngles=new Vector3(0,targetAngle,0);
		frontRightWheel.localEulerAngles=new Vector3(0,targetAngle,0);
		
		// Drag is zeroed on every call, so any braking set below lasts only while its waypoint
		// stays active and the speed stays high.
		rigidbody.drag = 0f;
		
		if(hasWheelContact == true)
		{
		

			rigidbody.AddRelativeForce(0,0,wheelForce);
			 
			// Near the waypoint named Cube6, drag of 10 slows the car whenever its speed exceeds
			// 10.
			if (activeWayPoint2.name == "Cube6")
			{
				if(rigidbody.velocity.magnitude <= 10f)
				{}
				
				else
				{
					rigidbody.drag = 10f;
				}
				
				print (",,,,,,,,,,," + rigidbody.velocity);
			}
			
			if(activeWayPoint2.name == "Cube10")
			{
				if(rigidbody.velocity.magnitude <= 20f)
				{}
				else{
					rigidbody.drag = 20f;
				}
			}
			
			if(activeWayPoint2.name == "Cube18")
			{
					rigidbody.drag = 1f;
			}


			
		}

		Debug.DrawLine(transform.position,target);
		// The flag is cleared after each use, so the next step pushes only if OnCollisionStay
		// reports wheel contact again.
		hasWheelContact = false;

	}
	
	public virtual void FixedUpdate()
	{

		Vector3 target;
		timeCount += Time.deltaTime;
		 

		 

		target = activeWayPoint2.CalculateTargetPosition(transform.position);
		
		UpdateWithTargetPosition (target);
	}
	
	
	
	
	
	
	void OnTriggerEnter(Collider triggerWaypoint)
	{
		// for Reset the car

		if(activeWayPoint2.collider == triggerWaypoint && gameFinished == false)
		{
			reset = true;
			activeWayPoint2 = activeWayPoint2.next;
		}
		


		print (activeWayPoint2 + triggerWaypoint.gameObject.name);
	}
	
	void Update()
	{
		// This runs every frame while the speed is below 4, but ResetCar does nothing until the
		// first waypoint trigger sets reset.
		if (rigidbody.velocity.magnitude < 4) ResetCar ();   
	}
	
	void OnCollisionStay(Collision collision)
	{
		for (int i=0;i < collision.contacts.Length;i++)
		{
			if (collision.contacts[i].thisCollider.transform == frontLeftWheel) hasWheelContact = true;
			if (collision.contacts[i].thisCollider.transform == frontRightWheel) hasWheelContact = true;
			if (collision.contacts[i].thisCollider.transform == backLeftWheel) hasWheelContact = true;
			if (collision.contacts[i].thisCollider.transform == backRightWheel) hasWheelContact = true;
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "house")
		{
			// This adds 10 to the world x velocity and 5 to z, and zeroes the vertical velocity.
			rigidbody.velocity = new Vector3 (rigidbody.velocity.x + 10, 0, rigidbody.velocity.z + 5);
		}
	}
	
	public virtual void ResetCar()
	{
		if(reset == true)
		{
			rigidbody.MoveRotation( activeWayPoint2.CalculateTargetRotation(transform.position));
		} 
	}
	
	
	
	
	public void FinishTime ()
	{
		// RaceFinishTime is static, so each call overwrites the value for all cars, and every
		// instance's Start sets it back to zero.
		RaceFinishTime = timeCount;
	}

	
	public virtual void stopCar()
	{
		
		rigidbody.velocity = Vector3.zero;
		
		gameObject.rigidbody.useGravity= false;
		
		
		
	}
	

	
	public virtual void getPlayerCar(GameObject playerSelectedCar)//this is the function to recieve player selected car
	{
		PlayerCar = playerSelectedCar;
	}

}
