using UnityEngine;

/// <summary>
/// Sits on each wheel. CarController2D sets WheelType and CarController in ConfigureWheels; the
/// wheel then reports its ground contact to the matching Wheel of that car.
/// </summary>
public class Wheel2D : MonoBehaviour
{
	public enum WheelTyp
	{
		FrontWheel,
		BackWheel
	}

	public WheelTyp WheelType;
	public GameObject CarController;

	// With UseThisSettings, SetJoints takes this wheel's damper values instead of the car's.
	public bool UseThisSettings = false;
	public float DamperSize = 0.1f;
	public float DamperStiffness = 6f;

	private Wheel GetWheel ()
	{
		CarController2D iCar = CarController.GetComponent<CarController2D> ();
		return (WheelType == WheelTyp.FrontWheel) ? iCar.FrontWheel : iCar.BackWheel;
	}

	/// <summary>
	/// Touching anything but the car's own body grounds the wheel. The drive direction runs along
	/// the ground: the contact normal turned a quarter turn clockwise, so flat ground drives +x.
	/// </summary>
	void OnCollisionStay2D (Collision2D col)
	{
		if (col.gameObject == CarController) {
			return;
		}

		Wheel wheel = GetWheel ();
		wheel.IsGrounded = true;
		wheel.VectorForce = new Vector2 (col.contacts [0].normal.y, -col.contacts [0].normal.x);
	}

	void OnCollisionExit2D (Collision2D col)
	{
		if (col.gameObject == CarController) {
			return;
		}

		GetWheel ().IsGrounded = false;
	}
}
