// Stand-in for the Unity engine's drawing, sound and camera components (GUITexture, GUIText,
// Renderer, SpriteRenderer, LineRenderer, ParticleSystem, AudioSource, Camera) and the assets
// they hold (Sprite, AudioClip). Nothing is drawn or heard: each keeps the state the scripts set,
// for the player's `show`, and a clip played at a point is printed by name.
namespace UnityEngine
{
	/// <summary>A picture in viewport units: centred on transform.position, as large as localScale.</summary>
	public class GUITexture : Behaviour
	{
		public Color color = new Color (1f, 1f, 1f, 1f);

		public bool HitTest (Vector3 screenPosition)
		{
			float x = screenPosition.x / Screen.width, y = screenPosition.y / Screen.height;
			Vector3 centre = transform.position, size = transform.localScale;
			return Mathf.Abs (x - centre.x) <= size.x / 2f && Mathf.Abs (y - centre.y) <= size.y / 2f;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;

		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class Sprite : Object
	{
		public Sprite (string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		public readonly Vector3[] positions = new Vector3[2];

		public void SetPosition (int index, Vector3 position)
		{
			positions [index] = position;
		}
	}

	public class ParticleSystem : Component
	{
		/// <summary>How many times Play was called.</summary>
		public int played;

		public void Play ()
		{
			played++;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool isPlaying;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Engine.Print ("AudioSource.PlayClipAtPoint(" + (clip ? clip.name : "no clip") + ")");
		}
	}

	/// <summary>An orthographic camera: a screen point maps to the world around the camera's x and y.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The first active camera of the loaded scene.</summary>
		public static Camera main
		{
			get {
				foreach (GameObject o in Engine.SceneObjects) {
					Camera c = o.GetComponent<Camera> ();
					if (c != null && o.activeInHierarchy) {
						return c;
					}
				}
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 p = transform.position;
			Vector3 origin = new Vector3 (p.x + (position.x / Screen.width - 0.5f) * 2f * HalfWidth,
			                              p.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z);
			return new Ray (origin, new Vector3 (0f, 0f, 1f));
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3 (((position.x - p.x) / (2f * HalfWidth) + 0.5f) * Screen.width,
			                    ((position.y - p.y) / (2f * orthographicSize) + 0.5f) * Screen.height, position.z - p.z);
		}
	}
}
