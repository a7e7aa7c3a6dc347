/*
 * Drives a two-wheeled 2D vehicle made of a body rigidbody and two wheel rigidbodies hung on
 * slider and spring joints, and runs the level's touch HUD, engine sound, crash and game-over flow
 * and ad calls. Awake wires the wheel joints, hides and zeroes the HUD and resets the shared
 * GlobalScript flags, and Start regroups the rig under a new pivot object and records the start
 * time. Update turns keyboard axes and on-screen touches into the signed input vertical and
 * CurrentEngineAcceleration. FixedUpdate reads those to push and spin the wheels, limit velocity,
 * fade in the HUD, shape the engine pitch and move the progress markers. State is shared with
 * other scripts through GlobalScript static flags, the static bBackWheelSliding and startTime, and
 * the Wheel objects' IsGrounded values.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CarController2D : MonoBehaviour
{
	/// <summary>
	/// Engine loop on this object; FixedUpdate drives its pitch, and with EngineSilentStop also its
	/// volume, from the back wheel's spin.
	/// </summary>
	private AudioSource iEngineAudio;

	/// <summary>
	/// When set, engine volume follows wheel spin with an absolute floor of 0.2, fades by 0.993 per
	/// step after the run ends, and a held pedal can restart the clip.
	/// </summary>
	public bool EngineSilentStop = false;
	/// <summary>
	/// Lets a held forward touch add to fAccelerationTimer, which can restart the engine clip once
	/// between 0.5 and 2 seconds of holding, and only with EngineSilentStop on.
	/// </summary>
	public bool ForwardEngineSoundReset = false;
	public bool BackwardEngineSoundReset = false;

	/// <summary>
	/// Base pitch at zero wheel spin, and the floor the pitch decays toward after a crash or game
	/// over.
	/// </summary>
	public float EngineAudioPitch = 0.4f;
	public float EngineAudioPitchMultiply = 1f;

	/// <summary>
	/// angularVelocity is a smoothed copy of the back wheel's absolute spin that closes 1/15 of the
	/// gap to angularVelocityNow each physics step.
	/// </summary>
	private float angularVelocity, angularVelocityNow;
	/// <summary>
	/// Inspector volume captured in Start, scaled by wheel spin when EngineSilentStop is on.
	/// </summary>
	private float fEngineSoundVolume = 1f;

	/// <summary>
	/// Seconds a pedal touch has been held. It is zeroed on each new press and pinned at 2 after
	/// the engine clip restarts, so the restart happens once per press.
	/// </summary>
	private float fAccelerationTimer = 0f;

	private GameObject iButton_Forward, iButton_Back, iButton_ExitSign,
	iButton_GameOver, iButton_Congratulations, iButton_NextVehicle,
	iButton_StartGame, iCurrentPosition1, iCurrentPositionBase1,
	iCurrentPosition2, iCurrentPositionBase2, iFrontLight, iBackLight,
	iScore, iScoreShadow;

	/// <summary>
	/// Per-frame input: Update clamps vertical to -1, 0 or 1 before FixedUpdate uses it. space is
	/// the Jump axis, and any nonzero value brakes.
	/// </summary>
	private float vertical, horizontal, space;

	public Sprite[] iSprites;

	/// <summary>
	/// World x that maps to the right end of both progress markers.
	/// </summary>
	public float VehicleMaxXPos = 500f;

	private GameObject iLoadingGrass, iExitingGrass, iWindowBackground,
	iAdMobPlugin_AdPlace, iGUI;

	public GoogleAnalyticsV4 googleAnalytics;

	/// <summary>
	/// Alpha levels: ButtonColor when a pedal is released, TapColor while it is pressed, WhiteColor
	/// on the exit sign once it is tapped.
	/// </summary>
	private Color ButtonColor = new Color (1f, 1f, 1f, 0.189f);
	private Color TapColor = new Color (1f, 1f, 1f, 0.29f);
	private Color WhiteColor = new Color (1f, 1f, 1f, 0.5f);

	/// <summary>
	/// Width scale for centred HUD images. Awake derives it from the aspect ratio relative to 1.6,
	/// and SetScreenRatio applies it.
	/// </summary>
	[HideInInspector]
	private float screenRatio = 1f;

	public enum DriveTyp
	{
		FrontWheelDrive,
		BackWheelDrive,
		AllWheelDrive
	}

	/// <summary>
	/// When false, Update and FixedUpdate return at once, so no input, forces, HUD fades or audio
	/// changes happen.
	/// </summary>
	public bool Enabled = true;

	/// <summary>
	/// Default suspension travel each way and spring frequency, used for a wheel unless its Wheel2D
	/// has UseThisSettings.
	/// </summary>
	public float DamperSize = 0.1f;
	public float DamperStiffness = 6f;
	public float Acceleration = 100;

	public float MaxSpeed = 30;

	public float BrakingForce = 20;

	/// <summary>
	/// Reverse scales acceleration by 0.75 and the wheel speed cap by 0.5, so with the defaults
	/// reverse gives -75 and caps at 15.
	/// </summary>
	public float BackwardAccelerationFactor = 0.75f;
	public float BackwardMaxSpeedFactor = 0.5f;

	public DriveTyp DriveType;

	public bool AutoBrake = false;

	/// <summary>
	/// Per-axis body speed above which LimitVelocity eases the velocity back.
	/// </summary>
	public float VelocityLimit = 100;

	public bool AngularVelocityControl = false;
	public AngularControlData AngularControlSettings;


	/// <summary>
	/// Signed engine force, set in Update from vertical: Acceleration forward,
	/// -Acceleration*BackwardAccelerationFactor in reverse, otherwise 0. FixedUpdate zeroes it once
	/// the run ends.
	/// </summary>
	[System.NonSerialized]
	public float CurrentEngineAcceleration;


	/// <summary>
	/// True while the body touches something other than its own wheel colliders. Here only the
	/// dead-zone check reads it.
	/// </summary>
	[System.NonSerialized]
	public bool
		IsGrounded;
	[System.NonSerialized]
	public Wheel
		FrontWheel = new Wheel ();
	[System.NonSerialized]
	public Wheel
		BackWheel = new Wheel ();

	/// <summary>
	/// Static, so other scripts can read it without a reference. It is true while the grounded back
	/// wheel's linear speed and its spin disagree by more than 1.
	/// </summary>
	public static bool
		bBackWheelSliding = false;

	public Transform FrontWheelObj;
	public Transform BackWheelObj;

	/// <summary>
	/// Seconds the body has stayed grounded inside the dead-zone angle range; it resets as soon as
	/// the body leaves that range.
	/// </summary>
	private float _deathTimer;
	/// <summary>
	/// Set once, 0.9 seconds after Start. It gates all touch handling and the HUD fade-ins.
	/// </summary>
	private bool bCanExit;

	private Color ForwardColor, BackColor, ExitSignColor, Position2Color,
	PositionBase2Color, ScoreColor, ScoreShadowColor;
	private Color cColor;

	/// <summary>
	/// Body angular velocity from the previous physics step, used to spot a car lying still in the
	/// dead zone.
	/// </summary>
	private float _lastAngularVelocity;

	void Awake ()
	{
		this.ConfigureWheels ();


		// Example: 1920x1080 gives 1.778/1.6 = 1.111, so screenRatio = 1 - 0.111*0.1 = 0.989.
		// 1024x768 gives 0.833, so 1 + 0.167*0.2 = 1.033. Wider screens shrink the images slightly
		// and narrower ones widen them.
		screenRatio = ((float)Screen.width / Screen.height) / 1.6f;

		if (screenRatio > 1f) {
			screenRatio = 1f - ((screenRatio - 1f) * 0.1f);
		} else if (screenRatio < 1f) {
			screenRatio = 1f + ((1f - screenRatio) * 0.2f);
		}


		// Each Find must succeed; a missing HUD object throws here and the rest of Awake does not
		// run. The pedals, exit sign, second marker and score start at alpha 0 so FixedUpdate can
		// fade them in.
		iButton_Forward = GameObject.Find ("xForward");
		iButton_Forward.GetComponent<GUITexture> ().enabled = false;
		cColor = iButton_Forward.GetComponent<GUITexture> ().color;
		cColor.a = 0f;
		iButton_Forward.GetComponent<GUITexture> ().color = cColor;

		iButton_Back = GameObject.Find ("xBack");
		iButton_Back.GetComponent<GUITexture> ().enabled = false;
		cColor = iButton_Back.GetComponent<GUITexture> ().color;
		cColor.a = 0f;
		iButton_Back.GetComponent<GUITexture> ().color = cColor;

		iButton_ExitSign = GameObject.Find ("xExitSign");
		iButton_ExitSign.GetComponent<GUITexture> ().enabled = false;
		cColor = iButton_ExitSign.GetComponent<GUITexture> ().color;
		cColor.a = 0f;
		iButton_ExitSign.GetComponent<GUITexture> ().color = cColor;
		SetScreenRatio (iButton_ExitSign);

		// Overlay screens stay hidden until game over, completion or exit; here only their width
		// is adapted to the screen.
		iButton_GameOver = GameObject.Find ("xGameOver");
		iButton_GameOver.GetComponent<GUITexture> ().enabled = false;
		SetScreenRatio (iButton_GameOver);

		iButton_Congratulations = GameObject.Find ("xCongratulations");
		iButton_Congratulations.GetComponent<GUITexture> ().enabled = false;
		SetScreenRatio (iButton_Congratulations);

		iButton_NextVehicle = GameObject.Find ("xNextVehicle");
		iButton_NextVehicle.GetComponent<GUITexture> ().enabled = false;
		SetScreenRatio (iButton_NextVehicle);

		iButton_StartGame = GameObject.Find ("xStartGame");
		iButton_StartGame.GetComponent<GUITexture> ().enabled = false;
		SetScreenRatio (iButton_StartGame);

		iCurrentPosition1 = GameObject.Find ("xCurrentPosition1");
		iCurrentPosition1.GetComponent<GUITexture> ().enabled = false;

		iCurrentPositionBase1 = GameObject.Find ("xCurrentPositionBase1");
		iCurrentPositionBase1.GetComponent<GUITexture> ().enabled = false;

		iCurrentPosition2 = GameObject.Find ("xCurrentPosition2");
		iCurrentPosition2.GetComponent<GUITexture> ().enabled = false;
		cColor = iCurrentPosition2.GetComponent<GUITexture> ().color;
		cColor.a = 0f;
		iCurrentPosition2.GetComponent<GUITexture> ().color = cColor;

		iCurrentPositionBase2 = GameObject.Find ("xCurrentPositionBase2");
		iCurrentPositionBase2.GetComponent<GUITexture> ().enabled = false;
		cColor = iCurrentPositionBase2.GetComponent<GUITexture> ().color;
		cColor.a = 0f;
		iCurrentPositionBase2.GetComponent<GUITexture> ().color = cColor;

		iFrontLight = GameObject.Find ("FrontLight");
		iBackLight = GameObject.Find ("BackLight");

		iScore = GameObject.Find ("Score");
		iScore.GetComponent<GUIText> ().enabled = false;
		cColor = iScore.GetComponent<GUIText> ().color;
		cColor.a = 0f;
		iScore.GetComponent<GUIText> ().color = cColor;

		iScoreShadow = GameObject.Find ("ScoreShadow");
		iScoreShadow.GetComponent<GUIText> ().enabled = false;
		cColor = iScoreShadow.GetComponent<GUIText> ().color;
		cColor.a = 0f;
		iScoreShadow.GetComponent<GUIText> ().color = cColor;

		iLoadingGrass = GameObject.Find ("xLoadingGrass");
		iLoadingGrass.gameObject.GetComponent<Renderer> ().enabled = false;

		iExitingGrass = GameObject.Find ("xExitingGrass");
		iExitingGrass.gameObject.GetComponent<Renderer> ().enabled = false;

		iWindowBackground = GameObject.Find ("xWindowBackground");
		iWindowBackground.gameObject.GetComponent<Renderer> ().enabled = false;


		iAdMobPlugin_AdPlace = GameObject.Find ("AdMobPlugin_AdPlace");
		iAdMobPlugin_AdPlace.GetComponent<GUITexture> ().enabled = false;

		iGUI = GameObject.Find ("GUI");
		iGUI.gameObject.SetActive (true);

		// Reset the shared flags so state from an earlier run does not carry into this level.
		GlobalScript.bGameStarted = false;
		GlobalScript.bGamePaused = false;
		GlobalScript.bGameOver = false;
		GlobalScript.bGameComplete = false;
		GlobalScript.bShowTable = false;
		GlobalScript.bCarCrashed = false;
		GlobalScript.bGameExit = false;

		GlobalScript.fCameraMover = 0;

		// The skin index is 1-based, and the guard skips the assignment when iSprites is empty.
		GlobalScript.iCurrentCarSprite = 1;
		GlobalScript.bChangeCarSkin = false;

		if (iSprites.Length >= GlobalScript.iCurrentCarSprite) {
			GetComponent<SpriteRenderer> ().sprite = iSprites [(GlobalScript.iCurrentCarSprite - 1)];
		}

		// Published so other scripts read the same cap this car uses.
		GlobalScript.MaxSpeed = MaxSpeed;

		GlobalScript.bGameStarted = true;
	}

	/// <summary>
	/// Links each wheel to this controller and remembers each wheel's mass, which Brake and
	/// FixedUpdate restore. It takes each wheel's parent as its suspension pivot, and it must run
	/// before SetJoints and before Start reparents the rig.
	/// </summary>
	private void ConfigureWheels ()
	{
		FrontWheel.WheelObj = FrontWheelObj.gameObject;
		BackWheel.WheelObj = BackWheelObj.gameObject;
		FrontWheel.DefaultMass = FrontWheelObj.GetComponent<Rigidbody2D> ().mass;
		BackWheel.DefaultMass = BackWheelObj.GetComponent<Rigidbody2D> ().mass;
		FrontWheel.WheelPivot = FrontWheel.WheelObj.transform.parent;
		BackWheel.WheelPivot = BackWheel.WheelObj.transform.parent;

		FrontWheelObj.GetComponent<Wheel2D> ().WheelType = Wheel2D.WheelTyp.FrontWheel;
		FrontWheelObj.GetComponent<Wheel2D> ().CarController = gameObject;

		BackWheelObj.GetComponent<Wheel2D> ().WheelType = Wheel2D.WheelTyp.BackWheel;
		BackWheelObj.GetComponent<Wheel2D> ().CarController = gameObject;

		SetJoints (FrontWheelObj.transform, FrontWheel.WheelPivot);
		SetJoints (BackWheelObj.transform, BackWheel.WheelPivot);
	}

	/// <summary>
	/// Builds the suspension: the wheel hinges on its pivot, and the pivot slides and springs
	/// against the body. Example: damperSize 0.1 limits slider travel to -0.1..0.1 and puts the
	/// spring's anchor 0.1 below the pivot's local position.
	/// </summary>
	private void SetJoints (Transform wheel, Transform wheelPivot)
	{
		wheel.GetComponent<HingeJoint2D> ().connectedBody = wheelPivot.GetComponent<Rigidbody2D> ();
		wheelPivot.GetComponent<SliderJoint2D> ().connectedBody = gameObject.GetComponent<Rigidbody2D> ();
		wheelPivot.GetComponent<SpringJoint2D> ().connectedBody = gameObject.GetComponent<Rigidbody2D> ();

		SliderJoint2D sliderJoint = wheelPivot.GetComponent<SliderJoint2D> ();
		sliderJoint.enableCollision = true;
		sliderJoint.connectedAnchor = new Vector2 (wheelPivot.transform.localPosition.x, wheelPivot.localPosition.y);

		float damperSize;
		float damperStiffness;

		// A wheel's own Wheel2D values override the controller defaults.
		if (wheel.GetComponent<Wheel2D> ().UseThisSettings) {
			damperSize = wheel.GetComponent<Wheel2D> ().DamperSize;
			damperStiffness = wheel.GetComponent<Wheel2D> ().DamperStiffness;
		} else {
			damperSize = DamperSize;
			damperStiffness = DamperStiffness;
		}

		sliderJoint.useLimits = true;
		JointTranslationLimits2D limits = new JointTranslationLimits2D ();
		limits.min = -damperSize;
		limits.max = damperSize;
		sliderJoint.limits = limits;

		SpringJoint2D springJoint = wheelPivot.GetComponent<SpringJoint2D> ();
		springJoint.enableCollision = true;
		springJoint.connectedAnchor = new Vector2 (wheelPivot.transform.localPosition.x, wheelPivot.localPosition.y + -damperSize);
		springJoint.frequency = damperStiffness;
	}

	/// <summary>
	/// Static so the static ShowAd can measure time since this car started.
	/// </summary>
	private static float startTime;

	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		startTime = Time.time;
		// Creates a new parent object and moves the body, wheels and pivots under it, so the whole
		// rig shares one parent.
		GameObject pivot = new GameObject (gameObject.name + "Pivot");

		gameObject.transform.parent = pivot.transform;
		FrontWheel.WheelObj.transform.parent = pivot.transform;
		BackWheel.WheelObj.transform.parent = pivot.transform;

		FrontWheel.WheelPivot.transform.parent = pivot.transform;
		BackWheel.WheelPivot.transform.parent = pivot.transform;

		iEngineAudio = gameObject.GetComponent<AudioSource> ();

		// Remembers the inspector volume as the ceiling for spin-scaled volume.
		fEngineSoundVolume = iEngineAudio.volume;

		// On Android, banners are hidden while driving; ShowTheBannerAdAndRefreshInterstitial can
		// show them again on exit or game over.
		if (Application.platform == RuntimePlatform.Android) {
			if (GlobalScript.bStartAppBanner) {
				StartApp.StartAppWrapper.removeBanner (StartApp.StartAppWrapper.BannerPosition.BOTTOM);
				Prime31.AdMobAndroid.hideBanner (true);
			} else {
				Prime31.AdMobAndroid.hideBanner (true);
				GlobalScript.bAdMobInterstitialAdVisible = false;
			}
		}

		// The analytics screen name joins the level name and the quality mode. It is sent only
		// outside the editor, while the print below always runs.
		if (googleAnalytics &&
		    Application.platform != RuntimePlatform.WindowsEditor &&
		    Application.platform != RuntimePlatform.OSXEditor) {
			googleAnalytics.LogScreen ("EHR-" + GlobalScript.sCurrentLevel + "-Q" + GlobalScript.iQualityMode);
		}

		print ("EHR-" + GlobalScript.sCurrentLevel + "-Q" + GlobalScript.iQualityMode);

		QualitySettings.SetQualityLevel (GlobalScript.iQualityMode);

		Application.targetFrameRate = 60;
	}

	/// <summary>
	/// Catches new pedal presses from the first touch when one finger is down, or from the second
	/// touch when two are down, and resets fAccelerationTimer. Update handles the same touches
	/// again and also tracks held and ended ones. Does nothing until bCanExit is set.
	/// </summary>
	void OnGUI ()
	{
		if (!bCanExit) {
			return;
		}

		if (Input.touchCount > 0) {
			if (Input.touchCount == 1) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					if (iButton_Forward.GetComponent<GUITexture> ().HitTest (Input.GetTouch (0).position)) {
						vertical = 1f;

						iButton_Forward.GetComponent<GUITexture> ().color = TapColor;
						fAccelerationTimer = 0f;
					}
					if (iButton_Back.GetComponent<GUITexture> ().HitTest (Input.GetTouch (0).position)) {
						vertical = -1f;
						iButton_Back.GetComponent<GUITexture> ().color = TapColor;
						fAccelerationTimer = 0f;
					}
				}
			}
			if (Input.touchCount == 2) {
				if (Input.GetTouch (1).phase == TouchPhase.Began) {
					if (iButton_Forward.GetComponent<GUITexture> ().HitTest (Input.GetTouch (1).position)) {
						vertical = 1f;
						iButton_Forward.GetComponent<GUITexture> ().color = TapColor;
						fAccelerationTimer = 0f;
					}
					if (iButton_Back.GetComponent<GUITexture> ().HitTest (Input.GetTouch (1).position)) {
						vertical = -1f;
						iButton_Back.GetComponent<GUITexture> ().color = TapColor;
						fAccelerationTimer = 0f;
					}
				}
			}
		}
	}

	void Update ()
	{
		if (!Enabled)
			return;

		// Keyboard axes are read first so the touch handling below can override vertical;
		// horizontal is read but always forced to 0.
		vertical = Input.GetAxis ("Vertical");
		horizontal = Input.GetAxis ("Horizontal");
		if (horizontal != 0f) {
			horizontal = 0f;
		}

		space = Input.GetAxis ("Jump");

		// Once any exit path sets bGameExit, level 1 is loaded on the next frame that reaches this
		// point.
		if (GlobalScript.bGameExit) {
			Application.LoadLevel (1);
		}

		// Touches are scanned only after bCanExit is set; a later touch in the same frame
		// overrides the vertical value set by an earlier one.
		for (int i = 0; i < Input.touchCount && bCanExit; i++) {
			if (Input.GetTouch (i).phase == TouchPhase.Began) {
				if (iButton_Forward.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position)) {
					vertical = 1f;
					iButton_Forward.GetComponent<GUITexture> ().color = TapColor;
				}
				if (iButton_Back.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position)) {
					vertical = -1f;
					iButton_Back.GetComponent<GUITexture> ().color = TapColor;
				}

				// Tapping the exit sign mutes the engine, shows the exiting screen and sets
				// bGameExit. Ads are requested here only when the run has not already ended,
				// because game over requests them through xShowAd.
				if (iButton_ExitSign.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position) && bCanExit) {
					iEngineAudio.mute = true;
					iButton_ExitSign.GetComponent<GUITexture> ().color = WhiteColor;
					GUI_Exiting_Text ();

					if (!GlobalScript.bGameOver) {
						ShowAd ();
					}
				}

				// After game over, a new touch on the congratulations or game over overlay,
				// whichever applies, starts the loading screen; the ended phase below loads level
				// 1 directly.
				if (GlobalScript.bGameOver) {
					if (GlobalScript.bGameComplete) {
						if (iButton_Congratulations.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position)) {
							iEngineAudio.mute = true;
							iButton_ExitSign.GetComponent<GUITexture> ().color = WhiteColor;
							GUI_Loading_Text ();
						}
					} else {
						if (iButton_GameOver.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position)) {
							iEngineAudio.mute = true;
							iButton_ExitSign.GetComponent<GUITexture> ().color = WhiteColor;
							GUI_Loading_Text ();
						}
					}
				}
			}

			// A held touch, still or drifting, accumulates fAccelerationTimer only when the matching
			// *EngineSoundReset flag is set.
			if (Input.GetTouch (i).phase == TouchPhase.Stationary || Input.GetTouch (i).phase == TouchPhase.Moved) {
				if (iButton_Forward.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position)) {
					vertical = 1f;
					iButton_Forward.GetComponent<GUITexture> ().color = TapColor;
					fAccelerationTimer = fAccelerationTimer + ((ForwardEngineSoundReset) ? Time.deltaTime : 0f);
				}
				if (iButton_Back.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position)) {
					vertical = vertical - 1f;
					iButton_Back.GetComponent<GUITexture> ().color = TapColor;
					fAccelerationTimer = fAccelerationTimer + ((BackwardEngineSoundReset) ? Time.deltaTime : 0f);
				}
			}

			// Releasing a pedal zeroes vertical and restores its idle tint.
			if (Input.GetTouch (i).phase == TouchPhase.Ended) {
				if (iButton_Forward.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position)) {
					vertical = 0f;
					iButton_Forward.GetComponent<GUITexture> ().color = ButtonColor;
				}
				if (iButton_Back.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position)) {
					vertical = 0f;
					iButton_Back.GetComponent<GUITexture> ().color = ButtonColor;
				}

				if (iButton_ExitSign.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position) && bCanExit) {
					iEngineAudio.mute = true;
					
					iButton_ExitSign.GetComponent<GUITexture> ().color = WhiteColor;
					
					GUI_Exiting_Text ();
				}

				if (GlobalScript.bGameOver) {
					if (GlobalScript.bGameComplete) {
						if (iButton_Congratulations.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position)) {
							iEngineAudio.mute = true;
							
							iButton_ExitSign.GetComponent<GUITexture> ().color = WhiteColor;
							
							GUI_Loading_Text ();
							
							Application.LoadLevel (1);
						}
					} else {
						if (iButton_GameOver.GetComponent<GUITexture> ().HitTest (Input.GetTouch (i).position)) {
							iEngineAudio.mute = true;
							
							iButton_ExitSign.GetComponent<GUITexture> ().color = WhiteColor;
							
							GUI_Loading_Text ();
							
							Application.LoadLevel (1);
						}
					}
				}
			}
		}

		// Overlays are re-enabled every frame while the run is over and no exit is pending:
		// congratulations on completion, game over otherwise.
		if (GlobalScript.bGameOver && !GlobalScript.bGameExit) {
			if (GlobalScript.bGameComplete) {
				iButton_Congratulations.GetComponent<GUITexture> ().enabled = true;
			}
			if (!GlobalScript.bGameComplete) {
				iButton_GameOver.GetComponent<GUITexture> ().enabled = true;
			}
		}

		// No drive input is taken before the start, after a crash or after game over.
		if (!GlobalScript.bGameStarted ||
		    GlobalScript.bCarCrashed ||
		    GlobalScript.bGameOver) {
			vertical = 0f;
		}

		// Any positive or negative input is snapped to ±1. Example with the defaults: forward
		// gives 100, and reverse gives -1*100*0.75 = -75.
		if (vertical > 0f) {
			vertical = 1f;
			CurrentEngineAcceleration = Acceleration * vertical;
		}
		if (vertical < 0f) {
			vertical = -1f;
			CurrentEngineAcceleration = (Acceleration * vertical) * BackwardAccelerationFactor;
		}
		if (vertical == 0f) {
			CurrentEngineAcceleration = 0f;
		}

		// Another script requests the next skin through bChangeCarSkin, and the index wraps from
		// iSprites.Length back to 1.
		if (GlobalScript.bChangeCarSkin) {
			GlobalScript.bChangeCarSkin = false;
			GlobalScript.iCurrentCarSprite++;
			if (GlobalScript.iCurrentCarSprite > iSprites.Length) {
				GlobalScript.iCurrentCarSprite = 1;
			}
			GetComponent<SpriteRenderer> ().sprite = iSprites [(GlobalScript.iCurrentCarSprite - 1)];
		}
		// A last-skin request switches to the final sprite and treats the car as crashed. It
		// records the whole-second time, locks both wheels' rotation and turns off whichever
		// lights exist.
		if (GlobalScript.bChangeCarLastSkin) {
			GlobalScript.bChangeCarLastSkin = false;
			if (iSprites.Length > 0) {
				GlobalScript.iCurrentCarSprite = iSprites.Length;
				GetComponent<SpriteRenderer> ().sprite = iSprites [(GlobalScript.iCurrentCarSprite - 1)];

				GlobalScript.iGameOverTime = (int)Time.time;
				GlobalScript.bCarCrashed = true;
				FrontWheel.WheelObj.GetComponent<Rigidbody2D> ().fixedAngle = true;
				BackWheel.WheelObj.GetComponent<Rigidbody2D> ().fixedAngle = true;
				if (iFrontLight) {
					iFrontLight.GetComponent<Renderer> ().enabled = false;
				}
				if (iBackLight) {
					iBackLight.GetComponent<Renderer> ().enabled = false;
				}
			}
		}

		// Game over is declared once more than 3 whole seconds have passed since the crash; a
		// crash at 10.4 s stores 10 and triggers at 14 s. The high score adds this run's score
		// rather than keeping a maximum.
		if (GlobalScript.iGameOverTime > 0) {
			if ((int)Time.time - GlobalScript.iGameOverTime > 3) {
				GlobalScript.bGameOver = true;
				GlobalScript.iGameOverTime = 0;
				xShowAd ();

				GlobalScript.iHighScore = GlobalScript.iHighScore + Score.iScore;
				GlobalScript.SaveHighScore ();
			}
		}
	}

	/// <summary>
	/// Shows the banner and refreshes interstitials on exit. The menu interstitial flags are set
	/// only if more than 15 seconds have passed since Start.
	/// </summary>
	public static void ShowAd ()
	{ 
		ShowTheBannerAdAndRefreshInterstitial ();
		
		if (Time.time - startTime > 15f) {
			GlobalScript.bAdMobInterstitialAtStart = true;
			GlobalScript.bShowAdMobInterstitialAtMainMenu = true;
		}
	}
	
	/// <summary>
	/// Same as ShowAd, but it sets the interstitial flags regardless of play time; the game-over
	/// paths call it.
	/// </summary>
	public static void xShowAd ()
	{ 
		ShowTheBannerAdAndRefreshInterstitial ();
		
		GlobalScript.bAdMobInterstitialAtStart = true;
		GlobalScript.bShowAdMobInterstitialAtMainMenu = true;
	}

	/// <summary>
	/// The banner step runs only on Android with a connection. With bStartAppBanner set on a phone
	/// under 390 vertical DPI, it adds the alternative banner. Otherwise it shows the other banner
	/// and clears bStartAppBanner so later calls keep using that one. The interstitial refresh runs
	/// on every platform.
	/// </summary>
	public static void ShowTheBannerAdAndRefreshInterstitial ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			if (GlobalScript.CheckInternetConnection ()) {
				if (GlobalScript.bStartAppBanner && DisplayMetricsAndroid.YDPI < 390f && GlobalScript.bThisDeviceIsPhone) {
					StartApp.StartAppWrapper.addBanner (StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
				} else {
					Prime31.AdMobAndroid.hideBanner (false);
					GlobalScript.bStartAppBanner = false;
				}
			}
		}
		RefreshInterstitialAd ();
	}

	/// <summary>
	/// Requests or caches an interstitial from each ad plugin only when none is ready, so repeated
	/// calls do not fetch again.
	/// </summary>
	public static void RefreshInterstitialAd ()
	{
		//AdMob
		if (!Prime31.AdMobAndroid.isInterstitialReady ()) {
			Prime31.AdMobAndroid.requestInterstitial (GlobalScript.sAdmobAndroidInterstitialID);
		}
		// Chartboost
		if (!Prime31.ChartboostAndroid.hasCachedInterstitial ("Default")) {
			Prime31.ChartboostAndroid.cacheInterstitial ("Default");
		}
	}


	void FixedUpdate ()
	{
		if (!Enabled)
			return;

		// 0.9 seconds after Start the HUD is enabled and touches are accepted; this happens once
		// because bCanExit stays true.
		if ((Time.time - startTime > 0.9f) && bCanExit == false) {
			bCanExit = true;
			iButton_ExitSign.GetComponent<GUITexture> ().enabled = true;
			iButton_Forward.GetComponent<GUITexture> ().enabled = true;
			iButton_Back.GetComponent<GUITexture> ().enabled = true;
			iCurrentPosition2.GetComponent<GUITexture> ().enabled = true;
			iCurrentPositionBase2.GetComponent<GUITexture> ().enabled = true;
			iScore.GetComponent<GUIText> ().enabled = true;
			iScoreShadow.GetComponent<GUIText> ().enabled = true;
		}

		if (bCanExit) {
			// Each HUD element gains 0.005 alpha per physics step until it passes its target. The
			// pedals go from 0 to 0.19 in 38 steps, and the score text fades faster at 0.02 per
			// step.
			if (iButton_ExitSign.GetComponent<GUITexture> ().color.a < 0.32f) {
				cColor = iButton_ExitSign.GetComponent<GUITexture> ().color;
				cColor.a = cColor.a + 0.005f;
				iButton_ExitSign.GetComponent<GUITexture> ().color = cColor;
			}
		}

		if (bCanExit) {
			if (iButton_Forward.GetComponent<GUITexture> ().color.a < 0.19f) {
				cColor = iButton_Forward.GetComponent<GUITexture> ().color;
				cColor.a = cColor.a + 0.005f;
				iButton_Forward.GetComponent<GUITexture> ().color = cColor;
			}
		}

		if (bCanExit) {
			if (iButton_Back.GetComponent<GUITexture> ().color.a < 0.19f) {
				cColor = iButton_Back.GetComponent<GUITexture> ().color;
				cColor.a = cColor.a + 0.005f;
				iButton_Back.GetComponent<GUITexture> ().color = cColor;
			}
		}

		if (bCanExit) {
			if (iCurrentPosition2.GetComponent<GUITexture> ().color.a < 0.5f) {
				cColor = iCurrentPosition2.GetComponent<GUITexture> ().color;
				cColor.a = cColor.a + 0.005f;
				iCurrentPosition2.GetComponent<GUITexture> ().color = cColor;
			}
		}

		if (bCanExit) {
			if (iCurrentPositionBase2.GetComponent<GUITexture> ().color.a < 0.25f) {
				cColor = iCurrentPositionBase2.GetComponent<GUITexture> ().color;
				cColor.a = cColor.a + 0.005f;
				iCurrentPositionBase2.GetComponent<GUITexture> ().color = cColor;
			}
		}

		if (bCanExit) {
			if (iScore.GetComponent<GUIText> ().color.a < 1) {
				cColor = iScore.GetComponent<GUIText> ().color;
				cColor.a = cColor.a + 0.02f;
				iScore.GetComponent<GUIText> ().color = cColor;
			}
		}

		if (bCanExit) {
			if (iScoreShadow.GetComponent<GUIText> ().color.a < 0.5f) {
				cColor = iScoreShadow.GetComponent<GUIText> ().color;
				cColor.a = cColor.a + 0.005f;
				iScoreShadow.GetComponent<GUIText> ().color = cColor;
			}
		}

		// Once the run ends the car gets no drive, and the engine pitch decays by 0.993 per step
		// toward EngineAudioPitch, so 1.0 falls to about 0.5 after 100 steps. The HUD switches to
		// the end layout, and the ad slot image shows when there is no internet connection. The
		// return skips the drive, braking, dead-zone and marker updates.
		if (GlobalScript.bGameOver ||
		    GlobalScript.bGameComplete ||
		    GlobalScript.bCarCrashed ||
		    GlobalScript.bGameExit) {
			bBackWheelSliding = false;
			CurrentEngineAcceleration = 0f;

			if (iEngineAudio.pitch > EngineAudioPitch) {
				iEngineAudio.pitch = iEngineAudio.pitch * 0.993f;
			}
			if (EngineSilentStop) {
				if (iEngineAudio.volume > 0.1f) {
					iEngineAudio.volume = iEngineAudio.volume * 0.993f;
				}
			}
			iCurrentPosition1.GetComponent<GUITexture> ().enabled = true;
			iCurrentPositionBase1.GetComponent<GUITexture> ().enabled = true;
			iCurrentPosition2.GetComponent<GUITexture> ().enabled = false;
			iCurrentPositionBase2.GetComponent<GUITexture> ().enabled = false;
			iButton_Forward.GetComponent<GUITexture> ().enabled = false;
			iButton_Back.GetComponent<GUITexture> ().enabled = false;

			if (!GlobalScript.CheckInternetConnection()) {
				iAdMobPlugin_AdPlace.GetComponent<GUITexture> ().enabled = true;
			}
			return;
		}

		// All-wheel drive pushes each grounded wheel, and its stored force decays toward 0 faster
		// at higher body speed. In the air the stored force is reloaded from twice the wheel's
		// current torque, and AddWheelForce adds it on landing.
		if (DriveType == DriveTyp.AllWheelDrive) {
			if (FrontWheel.IsGrounded) {
				AddWheelForce (FrontWheel, FrontWheel.VectorForce, vertical);
				FrontWheel.WheelStoredForce = Mathf.Lerp (FrontWheel.WheelStoredForce, 0f, Time.deltaTime * GetComponent<Rigidbody2D> ().velocity.magnitude);
			} else {
				FrontWheel.WheelStoredForce = FrontWheel.CurWheelTorque * 2f;
			}

			if (BackWheel.IsGrounded) {
				AddWheelForce (BackWheel, BackWheel.VectorForce, vertical);
				BackWheel.WheelStoredForce = Mathf.Lerp (BackWheel.WheelStoredForce, 0f, Time.deltaTime * GetComponent<Rigidbody2D> ().velocity.magnitude);
			} else {
				BackWheel.WheelStoredForce = BackWheel.CurWheelTorque * 2f;
			}

			AddWheelTorque (FrontWheel, vertical);
			AddWheelTorque (BackWheel, vertical);
		} else if (DriveType == DriveTyp.BackWheelDrive) {
			if (BackWheel.IsGrounded) {
				if (vertical < 0f) {
					AddWheelForce (BackWheel, BackWheel.VectorForce * 0.35f, vertical);
				}
				if (vertical > 0f) {
					AddWheelForce (BackWheel, BackWheel.VectorForce * 0.15f, vertical);
				}
			} else {
				BackWheel.WheelStoredForce = BackWheel.CurWheelTorque;
			}
			if (vertical != 0f) {
				AddWheelTorque (BackWheel, vertical);
			}
		} else if (DriveType == DriveTyp.FrontWheelDrive) {
			if (FrontWheel.IsGrounded) {
				AddWheelForce (FrontWheel, FrontWheel.VectorForce, vertical);
			} else {
				FrontWheel.WheelStoredForce = FrontWheel.CurWheelTorque;
			}
			AddWheelTorque (FrontWheel, vertical);
		}

		// Jump calls Brake, and the wheel mass is restored to DefaultMass every step when Jump is
		// not held.
		if (space != 0) {
			Brake (FrontWheel);
			Brake (BackWheel);
		} else {
			FrontWheel.WheelObj.GetComponent<Rigidbody2D> ().mass = FrontWheel.DefaultMass;
			BackWheel.WheelObj.GetComponent<Rigidbody2D> ().mass = BackWheel.DefaultMass;
		}

		// A car that stays grounded with its z angle inside DeadZoneAngle for 1.5 seconds, while
		// its angular velocity changes by under 1 per step, ends the game. The next step then
		// takes the early return above, so this fires once.
		if (AngularVelocityControl) {
			if (AngularControlSettings.DeadZone) {
				if (transform.rotation.eulerAngles.z > AngularControlSettings.DeadZoneAngle.x &&
				    transform.rotation.eulerAngles.z < AngularControlSettings.DeadZoneAngle.y && IsGrounded) {
					_deathTimer += Time.deltaTime;
					if (_deathTimer >= 1.5f &&
					    Mathf.Abs (GetComponent<Rigidbody2D> ().angularVelocity - _lastAngularVelocity) < 1f) {
						GlobalScript.bGameOver = true;
						xShowAd ();

						GlobalScript.iHighScore = GlobalScript.iHighScore + Score.iScore;
						GlobalScript.SaveHighScore ();
					}
				} else {
					_deathTimer = 0f;
				}
			}
			_lastAngularVelocity = GetComponent<Rigidbody2D> ().angularVelocity;
		}
		LimitVelocity ();

		// Slip test: a grounded back wheel rolling freely has velocity.x equal to
		// angularVelocity/-100. Example: vx 5 with spin -500 gives a difference of 0, while spin
		// -300 gives 2 and counts as sliding.
		if (Mathf.Abs (BackWheel.WheelObj.GetComponent<Rigidbody2D> ().velocity.x - (BackWheel.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity / -100)) > 1f && BackWheel.IsGrounded) {
			bBackWheelSliding = true;
		} else {
			bBackWheelSliding = false;
		}

		// An airborne back wheel's spin eases toward 0.
		if (!BackWheel.IsGrounded) {
			BackWheel.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity = Mathf.Lerp (BackWheel.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity, 0, Time.deltaTime);
		}

		// Example: with angularVelocity at 0 and the wheel spinning at 1500, the smoothed value
		// becomes 100 after one step. At a steady 1500, pitch = 0.4 + 1500*1/3000 = 0.9 with the
		// defaults.
		angularVelocityNow = Mathf.Abs (BackWheel.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity);
		if (angularVelocity < angularVelocityNow) {
			angularVelocity = angularVelocity + ((angularVelocityNow - angularVelocity) / 15);
		}
		if (angularVelocity > angularVelocityNow) {
			angularVelocity = angularVelocity - ((angularVelocity - angularVelocityNow) / 15);
		}

		iEngineAudio.pitch = EngineAudioPitch + ((angularVelocity * EngineAudioPitchMultiply) / 3000);

		// Volume tracks spin as a share of 5000 times the captured volume, floored at an absolute
		// 0.2 rather than at a share of fEngineSoundVolume.
		if (EngineSilentStop) {
			iEngineAudio.volume = fEngineSoundVolume * (angularVelocity / 5000);
			if (iEngineAudio.volume < 0.2f) {
				iEngineAudio.volume = 0.2f;
			}

			
			// The restart happens once per press: the timer is pinned at 2, outside the window,
			// until a new press zeroes it.
			if ((fAccelerationTimer > 0.5f) && (fAccelerationTimer < 2f)) {
				iEngineAudio.Stop ();
				iEngineAudio.Play ();
				fAccelerationTimer = 2f;
			}
		}

		// Markers are placed in 0..1 screen units: marker 1 spans 0.778..0.968 and marker 2 spans
		// 0.165..0.835. Example with VehicleMaxXPos 500 and the car at x 250: marker 1 sits at
		// 0.873 and marker 2 at 0.5. Negative x pins both to their left ends.
		Vector3 tempCurrentPosition1 = new Vector3 (iCurrentPosition1.transform.position.x,
		                                          iCurrentPosition1.transform.position.y,
		                                          iCurrentPosition1.transform.position.x);
		tempCurrentPosition1.x = 0.778f + (0.19f * (transform.position.x / VehicleMaxXPos));
		if (tempCurrentPosition1.x < 0.778f) {
			tempCurrentPosition1.x = 0.778f;
		}
		if (tempCurrentPosition1.x > 0.968f) {
			tempCurrentPosition1.x = 0.968f;
		}
		iCurrentPosition1.transform.position = tempCurrentPosition1;


		Vector3 tempCurrentPosition2 = new Vector3 (iCurrentPosition2.transform.position.x,
		                                          iCurrentPosition2.transform.position.y,
		                                          iCurrentPosition2.transform.position.x);
		tempCurrentPosition2.x = 0.165f + (0.67f * (transform.position.x / VehicleMaxXPos));
		if (tempCurrentPosition2.x < 0.165f) {
			tempCurrentPosition2.x = 0.165f;
		}
		if (tempCurrentPosition2.x > 0.835f) {
			tempCurrentPosition2.x = 0.835f;
		}
		iCurrentPosition2.transform.position = tempCurrentPosition2;
	}


	/// <summary>
	/// Contacts from the car's own wheel colliders are ignored, so only ground or obstacles
	/// touching the body set IsGrounded.
	/// </summary>
	void OnCollisionStay2D (Collision2D col)
	{
		if (col.collider == FrontWheelObj.GetComponent<CircleCollider2D> () ||
		    col.collider == BackWheelObj.GetComponent<CircleCollider2D> ()) {
			return;
		}

		IsGrounded = true;
	}


	/// <summary>
	/// Clears on any contact ending, even if other contacts remain, until the next Stay callback
	/// sets it again.
	/// </summary>
	void OnCollisionExit2D (Collision2D col)
	{
		IsGrounded = false;
	}


	/// <summary>
	/// CurWheelTorque is a speed estimate from spin and radius: radius 0.5 gives factor 0.027, so
	/// spin -1000 gives 27. It is updated even with no input. Below MaxSpeed*2, which is 60 by
	/// default, a torque of -CurrentEngineAcceleration*0.15 is added (-15 at 100). Above that cap
	/// the spin is eased toward 0 instead.
	/// </summary>
	void AddWheelTorque (Wheel wheel, float input)
	{

		wheel.CurWheelTorque = -wheel.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity * (wheel.WheelObj.GetComponent<CircleCollider2D> ().radius * 0.054f);

		if (input == 0f) {
			return;
		}

		if (Mathf.Abs (wheel.CurWheelTorque) <= MaxSpeed * 2f) {
			wheel.WheelObj.GetComponent<Rigidbody2D> ().AddTorque (-CurrentEngineAcceleration * 0.15f);
		} else {
			wheel.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity = Mathf.Lerp (wheel.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity, 0f, Time.deltaTime * 2f);
		}
	}

	/// <summary>
	/// Pushes the wheel along forceTo, scaled by engine force plus stored force, only while its
	/// speed is under MaxSpeed. In reverse the limit is MaxSpeed*BackwardMaxSpeedFactor, so 30 and
	/// 15 with the defaults.
	/// </summary>
	void AddWheelForce (Wheel wheel, Vector2 forceTo, float input)
	{

		float maxSpeed = MaxSpeed;
		
		if (input < 0) {
			maxSpeed *= BackwardMaxSpeedFactor;
		}

		if (Mathf.Abs (wheel.WheelObj.GetComponent<Rigidbody2D> ().velocity.magnitude) < maxSpeed) {
			wheel.WheelObj.GetComponent<Rigidbody2D> ().AddForce (forceTo * (CurrentEngineAcceleration + wheel.WheelStoredForce));
		}
	}

	/// <summary>
	/// Eases the wheel's spin toward zero; on the ground it also pushes the wheel against its own
	/// motion and makes it heavier. FixedUpdate puts DefaultMass back once Jump is let go.
	/// </summary>
	public void Brake (Wheel wheel)
	{
		Rigidbody2D iWheelBody = wheel.WheelObj.GetComponent<Rigidbody2D> ();

		iWheelBody.angularVelocity = Mathf.Lerp (iWheelBody.angularVelocity, 0f, Time.deltaTime * BrakingForce);

		if (wheel.IsGrounded) {
			iWheelBody.AddForce (-iWheelBody.velocity.normalized * BrakingForce);
			iWheelBody.mass = wheel.DefaultMass * 2f;
		}
	}

	/// <summary>
	/// Changes the body's angular velocity by 30 against the input sign per call while it is within
	/// AngularVelocityForce in that direction. Unless AlwaysControl is set, it acts only when both
	/// wheels are off the ground.
	/// </summary>
	void AddAngularForce (float input)
	{
		if (input == 0) {
			return;
		}

		if (!AngularControlSettings.AlwaysControl) {
			if (FrontWheel.IsGrounded || BackWheel.IsGrounded) {
				return;
			}
		}

		float angularVelocity = GetComponent<Rigidbody2D> ().angularVelocity;
		if (angularVelocity > -AngularControlSettings.AngularVelocityForce && input > 0) {
			GetComponent<Rigidbody2D> ().angularVelocity = GetComponent<Rigidbody2D> ().angularVelocity + (-input * 30f);
		}
		if (angularVelocity < AngularControlSettings.AngularVelocityForce && input < 0) {
			GetComponent<Rigidbody2D> ().angularVelocity = GetComponent<Rigidbody2D> ().angularVelocity + (-input * 30f);
		}
	}

	void LimitVelocity ()
	{
		// Excess speed is eased toward VelocityLimit in the direction of motion, with a rate that
		// grows with the overshoot.
		if (Mathf.Abs (gameObject.GetComponent<Rigidbody2D> ().velocity.x) > VelocityLimit) {
			// Example: VelocityLimit 100, x speed 120, deltaTime 0.02 gives t = 0.02*20 = 0.4 and
			// a new x of 120 - 20*0.4 = 112. Mathf.Lerp clamps t at 1, so a large overshoot snaps
			// straight to the limit.
			float newX = Mathf.Lerp (gameObject.GetComponent<Rigidbody2D> ().velocity.x, Mathf.Sign (gameObject.GetComponent<Rigidbody2D> ().velocity.x) * VelocityLimit, Time.deltaTime * (Mathf.Abs (gameObject.GetComponent<Rigidbody2D> ().velocity.x) - VelocityLimit));
			gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (newX,
  gameObject.GetComponent<Rigidbody2D> ().velocity.y);
		}

		// The y axis is limited the same way and independently, so the combined diagonal speed can
		// exceed VelocityLimit.
		if (Mathf.Abs (gameObject.GetComponent<Rigidbody2D> ().velocity.y) > VelocityLimit) {
			float newY = Mathf.Lerp (gameObject.GetComponent<Rigidbody2D> ().velocity.y, Mathf.Sign (gameObject.GetComponent<Rigidbody2D> ().velocity.y) * VelocityLimit, Time.deltaTime * (Mathf.Abs (gameObject.GetComponent<Rigidbody2D> ().velocity.y) - VelocityLimit));
			gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (gameObject.GetComponent<Rigidbody2D> ().velocity.x,
  newY);
		}
	}

	/// <summary>
	/// Multiplies the current local width by screenRatio and sets z scale to 1. Each call
	/// compounds, so Awake applies it once per object.
	/// </summary>
	private void SetScreenRatio (GameObject iGameObject)
	{
		iGameObject.transform.localScale = new Vector3 (iGameObject.transform.localScale.x * screenRatio,
                                                   iGameObject.transform.localScale.y,
                                                   1f);
	}

	/// <summary>
	/// Hides every overlay screen, shows the loading backdrop, deactivates the GUI root and sets
	/// bGameExit so the next Update loads level 1.
	/// </summary>
	private void GUI_Loading_Text ()
	{
		iButton_GameOver.GetComponent<GUITexture> ().enabled = false;
		iButton_Congratulations.GetComponent<GUITexture> ().enabled = false;
		iButton_NextVehicle.GetComponent<GUITexture> ().enabled = false;
		iButton_StartGame.GetComponent<GUITexture> ().enabled = false;

		iLoadingGrass.gameObject.GetComponent<Renderer> ().enabled = true;
		iWindowBackground.gameObject.GetComponent<Renderer> ().enabled = true;
		
		iGUI.gameObject.SetActive (false);
		GlobalScript.bGameExit = true;
	}

	/// <summary>
	/// Same as GUI_Loading_Text, but it shows the exiting backdrop instead of the loading one.
	/// </summary>
	private void GUI_Exiting_Text ()
	{
		iButton_GameOver.GetComponent<GUITexture> ().enabled = false;
		iButton_Congratulations.GetComponent<GUITexture> ().enabled = false;
		iButton_NextVehicle.GetComponent<GUITexture> ().enabled = false;
		iButton_StartGame.GetComponent<GUITexture> ().enabled = false;

		iExitingGrass.gameObject.GetComponent<Renderer> ().enabled = true;
		iWindowBackground.gameObject.GetComponent<Renderer> ().enabled = true;
		
		iGUI.gameObject.SetActive (false);
		GlobalScript.bGameExit = true;
	}
}
