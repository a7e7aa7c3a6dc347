/*
 * Every frame, stretches the cached LineRenderer from origin to destination, writing them as
 * points 0 and 1.
 */
using UnityEngine;

public class DrawLine : MonoBehaviour {
	private LineRenderer iLineRenderer;
	public Transform origin;
	public Transform destination;
	void Start (){
		iLineRenderer = GetComponent<LineRenderer>();
	}
	
	void Update (){
		var startPoint = origin.position;
		var endPoint = destination.position;
		
		iLineRenderer.SetPosition(0, startPoint);
		iLineRenderer.SetPosition(1, endPoint);
	}
}
