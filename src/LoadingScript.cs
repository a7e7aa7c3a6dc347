/*
 * Shows a one-time entry screen before scene index 1 and skips it on later launches. Awake finds
 * the grass backdrops and forward buttons by name and sets their starting visibility. Start either
 * loads scene 1 at once when the iLoadingGrassEU key exists, or switches to the EU backdrop and
 * shows the forward button. A touch that begins on the large forward button stores the key, saves
 * PlayerPrefs and loads scene 1.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
	private GameObject iLoadingGrass;
	private GameObject iLoadingGrassEU;
	
	private void Awake()
	{
		// GameObject.Find returns null when no active object has the name, and the GetComponent
		// call that follows would then throw.
		iLoadingGrass = GameObject.Find("LoadingGrass");
		iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = true;
		
		iLoadingGrassEU = GameObject.Find("LoadingGrassEU");
		iLoadingGrassEU.gameObject.GetComponent<Renderer>().enabled = false;
		
		iButton_Forward = GameObject.Find("xForward");
		iButton_Forward.gameObject.GetComponent<Renderer>().enabled = false;
			
		// This object is only hit-tested, so its renderer is left as it is.
		iButton_Forward_Big = GameObject.Find("xForwardBig");
	}

	private void Start()
	{
		if (PlayerPrefs.HasKey("iLoadingGrassEU"))
		{
			Application.LoadLevel(1);
		}
		else
		{
			// Keeps the screen on while it waits for the player's tap.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = false;
			iLoadingGrassEU.gameObject.GetComponent<Renderer>().enabled = true;
			iButton_Forward.gameObject.GetComponent<Renderer>().enabled = true;
		}
	}


	private Ray iRay;
	private RaycastHit iRaycastHit;


	private GameObject iButton_Forward;
	private GameObject iButton_Forward_Big;
	private void OnGUI()
	{
		// With one touch, touch 0 is tested; with two touches, only touch 1 is tested. Three or
		// more touches are ignored.
		if (Input.touchCount > 0)
		{
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					if (iButton_Forward_Big.GetComponent<GUITexture>().HitTest(Input.GetTouch(0).position))
					{
						iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = true;
						iLoadingGrassEU.gameObject.GetComponent<Renderer>().enabled = false;
						iButton_Forward.gameObject.GetComponent<Renderer>().enabled = false;
						
						// Storing the key before loading makes Start skip this screen on later
						// launches, and Save writes it to disk at once.
						PlayerPrefs.SetInt("iLoadingGrassEU", 1);
						PlayerPrefs.Save();
						
						Application.LoadLevel(1);
					}
				}
			}
			else if (Input.touchCount == 2)
			{
				if (Input.GetTouch(1).phase == TouchPhase.Began)
				{
					if (iButton_Forward_Big.GetComponent<GUITexture>().HitTest(Input.GetTouch(1).position))
					{
						iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = true;
						iLoadingGrassEU.gameObject.GetComponent<Renderer>().enabled = false;
						iButton_Forward.gameObject.GetComponent<Renderer>().enabled = false;
						
						PlayerPrefs.SetInt("iLoadingGrassEU", 1);
						PlayerPrefs.Save();
						
						Application.LoadLevel(1);
					}
				}
			}
		}
	}

	private void xUpdate()
	{
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; ++i)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					iRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
					iRaycastHit = new RaycastHit();
					if (Physics.Raycast(iRay, out iRaycastHit))
					{
						GameObject recipient = iRaycastHit.transform.gameObject;

						if (recipient == iLoadingGrassEU)
						{
							Application.LoadLevel(1);
						}
					}
				}
			}
		}
	}

	void xFixedUpdate()
	{
		if (PlayerPrefs.HasKey("iLoadingGrassEU"))
		{
			Application.LoadLevel(1);
		}
	}

}
