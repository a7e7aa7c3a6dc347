// The player's `show`: what the game shows and plays, as text.
using System;
using UnityEngine;

public static class Show
{
	static string F (float v)
	{
		return v.ToString ("0.00");
	}

	public static void Screen ()
	{
		Console.WriteLine ("scene " + Engine.SceneIndex + " " + Engine.SceneName + ", time " + F (Time.time) + " s");
		if (Camera.main != null) {
			Console.WriteLine ("camera at " + Camera.main.transform.position);
		}
		foreach (GameObject o in Engine.SceneObjects) {
			if (!o.activeInHierarchy) {
				continue;
			}
			string n = o.name;
			GUITexture gui = o.GetComponent<GUITexture> ();
			if (gui != null && gui.enabled) {
				Vector3 p = o.transform.position;
				Console.WriteLine ("gui " + n + " alpha " + F (gui.color.a) + " at (" + p.x.ToString ("0.000") + ", " + p.y.ToString ("0.000") + ")");
			}
			GUIText text = o.GetComponent<GUIText> ();
			if (text != null && text.enabled) {
				Console.WriteLine ("text " + n + " \"" + text.text + "\" alpha " + F (text.color.a));
			}
			Renderer r = o.GetComponent<Renderer> ();
			if (r != null && r.enabled) {
				SpriteRenderer sr = r as SpriteRenderer;
				Console.WriteLine ("renderer " + n + " at " + (Vector2)o.transform.position + " layer " + r.sortingLayerName + " order " + r.sortingOrder
				                   + (sr != null && sr.sprite ? " sprite " + sr.sprite.name : ""));
			}
			AudioSource a = o.GetComponent<AudioSource> ();
			if (a != null) {
				Console.WriteLine ("audio " + n + " volume " + F (a.volume) + " pitch " + F (a.pitch)
				                   + (a.mute ? " muted" : "") + (a.isPlaying ? " playing" : " stopped"));
			}
			ParticleSystem ps = o.GetComponent<ParticleSystem> ();
			if (ps != null && ps.played > 0) {
				Console.WriteLine ("particles " + n + " played " + ps.played);
			}
			LineRenderer line = o.GetComponent<LineRenderer> ();
			if (line != null) {
				Console.WriteLine ("line " + n + " from " + line.positions [0] + " to " + line.positions [1]);
			}
			Rigidbody2D b = o.GetComponent<Rigidbody2D> ();
			if (b != null) {
				Console.WriteLine ("body " + n + " at " + (Vector2)o.transform.position + " velocity " + b.velocity
				                   + " spin " + F (b.angularVelocity) + " mass " + F (b.mass)
				                   + " angle " + F (o.transform.rotation.eulerAngles.z) + (b.isKinematic ? " kinematic" : " dynamic"));
			}
		}
	}
}
