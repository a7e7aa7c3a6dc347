/*
 * Serializable per-wheel data: object, pivot, grounded flag, force, torque, stored force, mass.
 */
using UnityEngine;

[System.Serializable]
public class Wheel  {

	public GameObject WheelObj;
	
	public Transform WheelPivot;
	
	public bool IsGrounded;
	
	public Vector2 VectorForce;
	
	public float CurWheelTorque;
	
	public float WheelStoredForce;

	public float DefaultMass;

}
