using UnityEngine;

// Sits in each race scene: keeps only the car chosen in the menu active and hands it to the opponents.
public class GameControl : MonoBehaviour
{
	public static string PlayerCar;

	public GameObject[] Cars;
	public AI_Script[] Opponents;

	void Start ()
	{
		// No car chosen: the scene stays as it is.
		if (PlayerCar == null)
			return;

		GameObject chosen = null;
		foreach (GameObject car in Cars)
		{
			car.SetActive(car.name == PlayerCar);
			if (car.name == PlayerCar)
				chosen = car;
		}

		foreach (AI_Script opponent in Opponents)
			opponent.getPlayerCar(chosen);
	}
}
