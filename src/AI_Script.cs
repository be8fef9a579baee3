using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives a computer car toward the active waypoint each physics step and flips a swerve flag when
/// a car body is seen ahead.
/// </summary>
public class AI_Script : MonoBehaviour {
   
	public Transform frontLeftWheel;
	public Transform frontRightWheel;
	public Transform backLeftWheel;
	public Transform backRightWheel;
	public float wheelForce = 120;
	private bool hasWheelContact;
	private float steerMaxAngle = 25;
	private WayPoint activeWayPoint;	
	private Transform TempPosition;
	
	//variable that tells game is finished or not ;
	private bool gameFinished = false;
	public GameObject PlayerCar;
	[NonSerialized]
	public static int carPosition = 0; 
	
	[NonSerialized]
	public static int position = 0;
	
	
    private bool collion = false;
	private float _originalRotX;
	private float _originalRotZ;
    private bool swerving = false;
    //Use this for initialization
    public void Start () {
		RaceFinishTime = 0;
		time = Time.time;
		position = 0;
		activeWayPoint = WayPoint.start;
		rigidbody.centerOfMass = new Vector3(0, 0, 0);

		rigidbody.inertiaTensorRotation = Quaternion.identity;
		
		rigidbody.inertiaTensor = new Vector3(1, 1, 2) * rigidbody.mass;
		
		_originalRotX = transform.rotation.x;
		_originalRotZ = transform.rotation.z;
		
    }
	
	
	private bool reset = false;
	private int path = 0; // 0 se non  sta passndo nessuna auto  1 se sta passando 
    int route = 1; // 1 per la strada principale
	
	public IEnumerator ResetCar() {
		// Does nothing until the car has passed at least its first waypoint trigger.
		if(!reset) yield break;
		// Within 10 units of the waypoint a different target rotation is used; either way the
		// rotation waits 3 seconds first.
		if(Vector3.Distance(transform.position, activeWayPoint.transform.position)<10)
		{
			yield return new WaitForSeconds(3);
			if(route == 1)
			rigidbody.MoveRotation(activeWayPoint.CalculateTargetRotation2(transform.position));
		}
		else
		{
			yield return new WaitForSeconds(3);
			if(route == 1)
			rigidbody.MoveRotation(activeWayPoint.CalculateTargetRotation(transform.position));
		}
	}
	
	public void UpdateWithTargetPosition(Vector3 target) 
	{
		if(!gameFinished)
		{
			
			Vector3 relativePoint	= transform.InverseTransformPoint(target);
	 		float angle				= Mathf.Atan2(relativePoint.x, relativePoint.z);
	 		       
	 		angle *= Mathf.Rad2Deg;
		 	// Example: a target 45 degrees to the right gives Atan2 of 0.785 rad, which clamps to
		 	// 25 degrees.
		 	angle  = Mathf.Clamp(angle, -steerMaxAngle, steerMaxAngle);
			
			frontLeftWheel.localEulerAngles  = new Vector3(0,  angle, 0);
			frontRightWheel.localEulerAngles = new Vector3(0,  angle, 0);
	  		// Drag is reset every step and raised to 4 only for a sharp turn above 10 units per
	  		// second, slowing the car in tight corners.
	  		rigidbody.drag					 = 0;
	  	
	  		if (hasWheelContact)
	  		{
				
				rigidbody.AddRelativeForce(0, 0, wheelForce);

				if(Mathf.Abs(angle)>18 && rigidbody.velocity.magnitude>10)
					rigidbody.drag = 4;
			}
				
	  		Debug.DrawLine(transform.position, target);
	  		// Cleared after each use so force applies only when OnCollisionStay reported a wheel
	  		// contact since the last step.
	  		hasWheelContact = false;
		}
	}

	/*
	 * timeCount : tempo trascorso dall'inizio della gara in secondi
	 */
	private float time;
	private float timeCount;
	// the main script that is projecting rays 
	//and also making the AI Cars to move
	
	private bool slow = false;
	public void FixedUpdate() {
		// Elapsed race time in seconds: the time since this car's Start, minus one second.
		timeCount = Time.time - time - 1;	

        Vector3 target = transform.position + transform.forward;

		// While swerving is true no waypoint is followed and the target stays straight ahead, so the car
		// holds its heading.
		if(!swerving)
		{
			target = activeWayPoint.CalculateTargetPosition(transform.position); //funzione che seguendo il waypoint successivo l'auto raggiunge il waypoint
			route = 1;
		}
		
		UpdateWithTargetPosition(target);
	}
	
	Vector3 forw;
	public void OnTriggerEnter(Collider triggerWaypoint) {
		if(activeWayPoint.collider == triggerWaypoint && !gameFinished)
		{
			reset = true;
			
			// Advances only for the trigger of the current waypoint, so triggers of other
			// waypoints are ignored.
			activeWayPoint = activeWayPoint.next;	
			path = 0;			
			
		}
		 
	}
	
	[HideInInspector]
	public int layerMask = 1 << 8;
	
	public void Update () {
		
		Vector3 rayDirection = transform.forward * 40;
		
		RaycastHit hit = new RaycastHit();
		
		// Rays start 0.6 units above each front wheel and reach 40 units along the car's forward
		// axis, hitting only the layers in layerMask (layer 8 by default).
		if(Physics.Raycast(new Vector3(frontLeftWheel.transform.position.x, frontLeftWheel.transform.position.y+0.6f, frontLeftWheel.transform.position.z), rayDirection, out hit, 40, layerMask))
			if(hit.collider.gameObject.name == "Body" && path == 0)
			{
					if(swerving) 
						swerving = false;
					else 
						swerving = true;
					path = 1;
					
			}
		if(Physics.Raycast(new Vector3(frontRightWheel.transform.position.x, frontRightWheel.transform.position.y+0.6f, frontRightWheel.transform.position.z), rayDirection, out hit, 40, layerMask ))
			if(hit.collider.gameObject.name == "Body" && path == 0)
			{
					if(swerving) 
						swerving = false;
					else 
						swerving = true;
					path = 1;
				
			}
		
		// Below 4 units per second a ResetCar coroutine starts on every frame, so several can be
		// waiting at once.
		if(rigidbody.velocity.magnitude<4)
			StartCoroutine(ResetCar());	
		
	}
	
	
	public void OnCollisionStay( Collision collision){
		
		var contacts = collision.contacts;
		for(int i=0, l=contacts.Length;i<l;++i){
		
			if(contacts[i].thisCollider.transform==frontLeftWheel)
				hasWheelContact = true;
			
			
			if(contacts[i].thisCollider.transform==frontRightWheel)
				hasWheelContact = true;
			
			
			if(contacts[i].thisCollider.transform==backLeftWheel)
				hasWheelContact = true;
			
			
			if(contacts[i].thisCollider.transform==backRightWheel)
				hasWheelContact = true;
		}
	}
	
	//variable that tells the race time apperently 
	[NonSerialized]
	public static float RaceFinishTime = 0;
	public void OnCollisionEnter( Collision collision){
		if(collision.collider.name == "FL_Collider")
		{
			// Pushes the player car sideways away from this car and adds 5 to its forward speed.
			if(PlayerCar.rigidbody.position.x >= rigidbody.position.x)
			{
				PlayerCar.rigidbody.velocity = new Vector3(8, 0, PlayerCar.rigidbody.velocity.z+5);
			}
			if(PlayerCar.rigidbody.position.x < rigidbody.position.x)
			{
				PlayerCar.rigidbody.velocity = new Vector3(-10, 0, PlayerCar.rigidbody.velocity.z+5);
			}
		}
	}
	
	
		
	//function that stores the elapsed race time as the race finish time
	public void FinishTime() {
		
		RaceFinishTime = timeCount;
		
	}
	
	//function that freeze the rigidbody of the car i.e make the car nonmapable
	public void stopCar() {
		rigidbody.velocity = Vector3.zero;
		gameObject.rigidbody.useGravity = false;
		gameFinished = true;
	}
	
	//function that sets the PlayerCar reference
	public void getPlayerCar(GameObject playerSelectedCar) {
		
		PlayerCar = playerSelectedCar;
		
	}
}
