using UnityEngine;

// The player's car: while the race is on it drives forward, steers by the phone's tilt, brakes while
// the brake pedal is touched and boosts while the boost button is touched.
public class PlayerCar_Script : MonoBehaviour
{
	public static bool Race;
	public static bool Boost;
	public static float currentSpeed;

	public float wheelForce = 120f;
	public float boostForce = 240f;
	public float brakeDrag = 5f;
	public float turnSpeed = 30f;
	public GameObject BoostParticles;
	public GameObject BrakeParticles;

	void Start ()
	{
		// GameGUI hides the boost particles on every GUI event without boost, so they are handed on first.
		GameGUI.BoostParticles = BoostParticles;
		GameGUI.BrakeParticles = BrakeParticles;
	}

	void FixedUpdate ()
	{
		bool touched = Race && Input.GetMouseButton(0);
		bool braking = touched && GameGUI.brakePedal.HitTest(Input.mousePosition);
		// BoostPos is measured from the bottom left, as the touch is.
		Boost = touched && GameGUI.BoostPos.Contains(Input.mousePosition);

		BrakeParticles.SetActive(braking);
		rigidbody.drag = braking ? brakeDrag : 0f;
		if (Boost)
			BoostParticles.SetActive(true);

		if (Race)
		{
			rigidbody.AddRelativeForce(0, 0, Boost ? boostForce : wheelForce);
			rigidbody.MoveRotation(transform.rotation * Quaternion.Euler(0, Input.acceleration.x * turnSpeed * Time.deltaTime, 0));
		}

		currentSpeed = rigidbody.velocity.magnitude;
	}
}
