/*
 * Serializable inspector tuning for angular force, a dead-zone angle range and a timer.
 */
using UnityEngine;

[System.Serializable]
public class AngularControlData{

	public bool AlwaysControl = false;

	public bool DeadZone = false;

	public float AngularVelocityForce = 80f;

	public Vector2 DeadZoneAngle = new Vector2(90,270);
	
	public float TimeToDeath = 3;
}
