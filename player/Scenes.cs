// The scenes, laid out by the player: only the objects and components that the scripts look up
// or that a job needs. Art is a blank placeholder: a Sprite or an AudioClip with just a name.
// GUITextures stand in viewport units (0..1); world objects in units of an orthographic camera
// that shows 10 units from bottom to top.
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public static class Scenes
{
	public const int Buy = 31, Unlock = 32;

	public static void Register ()
	{
		Engine.RegisterScene (0, "Loading", Loading);
		Engine.RegisterScene (1, "Menu", Menu);
		for (int i = 1; i <= GlobalScript.iMaxGameLevels; i++) {
			Engine.RegisterScene (i + 1, "Level_" + i.ToString ("00"), Level);
		}
		Engine.RegisterScene (Buy, "Level_Buy", LevelBuy);
		Engine.RegisterScene (Unlock, "Level_Unlock", LevelUnlock);
	}

	static GameObject Obj (string name, float x = 0f, float y = 0f, GameObject parent = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3 (x, y, 0f);
		return go;
	}

	static GameObject Drawn (string name, float x = 0f, float y = 0f, GameObject parent = null)
	{
		GameObject go = Obj (name, x, y, parent);
		go.AddComponent<Renderer> ();
		return go;
	}

	static GameObject Button (string name, float x, float y, float w, float h, GameObject parent = null)
	{
		GameObject go = Obj (name, x, y, parent);
		go.transform.localScale = new Vector3 (w, h, 1f);
		go.AddComponent<GUITexture> ();
		return go;
	}

	static GUIText Text (string name, GameObject parent = null)
	{
		return Obj (name, 0f, 0f, parent).AddComponent<GUIText> ();
	}

	static AudioSource Sound (string name)
	{
		AudioSource a = Obj (name).AddComponent<AudioSource> ();
		a.Play ();
		return a;
	}

	static AudioClip[] Clips (params string[] names)
	{
		List<AudioClip> clips = new List<AudioClip> ();
		foreach (string n in names) {
			clips.Add (new AudioClip (n));
		}
		return clips.ToArray ();
	}

	static void MainCamera (float x, float y, float z)
	{
		GameObject cam = Obj ("Main Camera", x, y);
		cam.transform.localPosition = new Vector3 (x, y, z);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
	}

	static GameObject Effect (string name)
	{
		GameObject fx = Engine.Prefab (name);
		fx.AddComponent<Renderer> ();
		return fx;
	}

	static void Loading ()
	{
		Obj ("Loading").AddComponent<LoadingScript> ();
		Drawn ("LoadingGrass");
		Drawn ("LoadingGrassEU");
		Drawn ("xForward", 6f, -3f);
		Button ("xForwardBig", 0.85f, 0.2f, 0.25f, 0.3f);
		MainCamera (0f, 0f, -10f);
	}

	static void Menu ()
	{
		Obj ("GlobalScript").AddComponent<GlobalScript> ();
		MainGUITouchAndMoveStart menu = Obj ("MainGUITouchAndMoveStart").AddComponent<MainGUITouchAndMoveStart> ();
		menu.clickSounds = Clips ("click");
		menu.failbuzzSounds = Clips ("failbuzz");
		Obj ("AdmobPluginScript").AddComponent<AdmobPluginScript> ();
		Obj ("ChartboostPluginScript").AddComponent<ChartboostPluginScript> ();
		Obj ("StartAppPluginScript").AddComponent<StartAppPluginScript> ();
		Obj ("UnityAdsPluginScript").AddComponent<UnityAdsPluginScript> ();
		Obj ("AdMobAndroidEventListener").AddComponent<AdMobAndroidEventListener> ();
		Sound ("Music");

		for (int i = 1; i <= GlobalScript.iMaxGameLevels; i++) {
			string level = "Level_" + i.ToString ("00");
			GameObject button = Drawn (level, -5f + 5f * (i - 1), 0.5f);
			button.transform.localScale = new Vector3 (2f, 2f, 1f);
			button.AddComponent<Collider> ();
			if (i > 1) {
				Drawn (level + "_padlock", 0.6f, -0.6f, button);
			}
			List<string> badges = new List<string> { "_checkmark" };
			if (i == 6 || i == 13 || i == 20 || i == 26) {
				badges.Add ("_mod");
			}
			if (i == 29) {
				badges.Add ("_new");
			}
			foreach (string badge in badges) {
				Drawn (level + badge, -0.6f, 0.6f, button).AddComponent<SetNew> ();
			}
		}

		string[] buttons = { "MoreButton", "BuyButton", "UnlockButton", "ExitButton" };
		for (int i = 0; i < buttons.Length; i++) {
			GameObject button = Obj (buttons [i], -6f + 4f * i, -3.5f);
			button.transform.localScale = new Vector3 (3f, 1.5f, 1f);
			button.AddComponent<Collider> ();
			Drawn (buttons [i] + "_shadow_red", -6f + 4f * i, -3.5f);
		}
		Drawn ("xLoading_grass");
		Drawn ("xLoading_background");
		Drawn ("NewVersion", 6f, 3.5f);
		Button ("AdMobPlugin_AdPlace", 0.5f, 0.05f, 0.5f, 0.1f);
		Button ("ButtonSoundON", 0.93f, 0.9f, 0.08f, 0.12f);
		Button ("ButtonSoundOFF", 0.93f, 0.9f, 0.08f, 0.12f);
		Text ("MusicText");
		Text ("UpgradeVehiclesText");
		Text ("MainScore").gameObject.AddComponent<MainScore> ();
		Text ("MainScoreShadow").gameObject.AddComponent<MainScoreShadow> ();
		MainCamera (0f, 0f, -10f);
	}

	static void LevelBuy ()
	{
		BuyGUITouch shop = Obj ("BuyGUITouch").AddComponent<BuyGUITouch> ();
		shop.iSelectedSound = new AudioClip ("bought");
		shop.iNotSelectedSound = new AudioClip ("refused");
		Sound ("Music");
		Button ("SelectSign", 0.5f, 0.5f, 0.2f, 0.3f);
		string[] kinds = { "Engine", "Suspension", "Tires" };
		for (int i = 0; i < kinds.Length; i++) {
			Button ("Buy" + kinds [i] + "Button", 0.25f + 0.25f * i, 0.5f, 0.2f, 0.3f);
			Button ("Buy" + kinds [i] + "Button_shadow", 0.25f + 0.25f * i, 0.5f, 0.2f, 0.3f);
			Text (kinds [i] + "LevelText");
		}
		Button ("BackButton", 0.1f, 0.1f, 0.15f, 0.12f);
		Button ("BackButton_shadow", 0.1f, 0.1f, 0.15f, 0.12f);
		Button ("AdMobPlugin_AdPlace", 0.5f, 0.05f, 0.5f, 0.1f);
		Text ("MainScore");
		Text ("VehicleDurability");
		Text ("Gold").gameObject.AddComponent<CurrentPosition> ();
		MainCamera (0f, 0f, -10f);
	}

	static void LevelUnlock ()
	{
		Obj ("UnlockScript").AddComponent<UnlockScript> ();
		Obj ("AdMobAndroidEventListener").AddComponent<AdMobAndroidEventListener> ();
		Drawn ("LoadingGrass");
		Drawn ("LoadingGrassUnlock");
		Drawn ("xForward", 6f, -3f);
		Drawn ("xForwardButton_shadow_red", 6f, -3f);
		Button ("xForwardBig", 0.85f, 0.2f, 0.25f, 0.3f);
		Button ("xExitSign", 0.95f, 0.92f, 0.07f, 0.11f);
	}

	static GameObject Wheel (string name, float x, GameObject car)
	{
		GameObject pivot = Obj (name + "Pivot", x, -0.5f);
		pivot.AddComponent<Rigidbody2D> ().mass = 0.1f;
		pivot.AddComponent<SliderJoint2D> ();
		pivot.AddComponent<SpringJoint2D> ();
		GameObject wheel = Obj (name, 0f, 0f, pivot);
		wheel.tag = "Wheel";
		wheel.AddComponent<Rigidbody2D> ().mass = 0.25f;
		wheel.AddComponent<CircleCollider2D> ();
		wheel.AddComponent<HingeJoint2D> ();
		wheel.AddComponent<Wheel2D> ();
		return wheel;
	}

	static void Level ()
	{
		MainCamera (0f, 1f, -10f);

		GameObject car = Obj ("Car", 0f, 0.5f);
		car.tag = "Vehicle";
		Sprite[] skins = { new Sprite ("car_skin_1"), new Sprite ("car_skin_2"), new Sprite ("car_skin_wrecked") };
		car.AddComponent<SpriteRenderer> ().sprite = skins [0];
		car.AddComponent<AudioSource> ().Play ();
		car.AddComponent<Rigidbody2D> ();
		car.AddComponent<Collider2D> ();
		Drawn ("FrontLight", 1.6f, 0.2f, car);
		Drawn ("BackLight", -1.6f, 0.2f, car);
		CarController2D controller = car.AddComponent<CarController2D> ();
		controller.iSprites = skins;
		controller.DriveType = CarController2D.DriveTyp.BackWheelDrive;
		controller.EngineSilentStop = true;
		controller.AngularVelocityControl = true;
		controller.AngularControlSettings = new AngularControlData ();
		controller.AngularControlSettings.DeadZone = true;
		controller.googleAnalytics = car.AddComponent<GoogleAnalyticsV4> ();
		controller.FrontWheelObj = Wheel ("FrontWheel", 1.2f, car).transform;
		controller.BackWheelObj = Wheel ("BackWheel", -1.2f, car).transform;
		CollisionEffect hits = car.AddComponent<CollisionEffect> ();
		hits.CollisonEffect = Effect ("hitSparks");
		hits.explosionFX = Effect ("hitSmoke");
		hits.collisionClips = Clips ("crash");
		car.AddComponent<DustEffect> ();
		car.AddComponent<ScrapEffect> ();
		car.AddComponent<StartEngineSound> ().soundClips = Clips ("engine_start");
		Obj ("Vehicles2D").AddComponent<Vehicles2D> ().Vehicles = new GameObject[] { car };

		GameObject gui = Obj ("GUI");
		Button ("xForward", 0.9f, 0.15f, 0.15f, 0.25f, gui);
		Button ("xBack", 0.1f, 0.15f, 0.15f, 0.25f, gui);
		Button ("xExitSign", 0.95f, 0.92f, 0.07f, 0.11f, gui);
		Button ("xGameOver", 0.5f, 0.5f, 0.4f, 0.3f, gui);
		Button ("xCongratulations", 0.5f, 0.5f, 0.4f, 0.3f, gui);
		Button ("xNextVehicle", 0.5f, 0.25f, 0.2f, 0.1f, gui);
		Button ("xStartGame", 0.5f, 0.75f, 0.2f, 0.1f, gui);
		Button ("xCurrentPosition1", 0.778f, 0.9f, 0.02f, 0.04f, gui);
		Button ("xCurrentPositionBase1", 0.873f, 0.9f, 0.2f, 0.02f, gui);
		Button ("xCurrentPosition2", 0.165f, 0.95f, 0.02f, 0.04f, gui);
		Button ("xCurrentPositionBase2", 0.5f, 0.95f, 0.7f, 0.02f, gui);
		Text ("Score", gui).gameObject.AddComponent<Score> ();
		Text ("ScoreShadow", gui).gameObject.AddComponent<ScoreShadow> ();
		Text ("Fps", gui).gameObject.AddComponent<ShowFPS> ();
		Button ("AdMobPlugin_AdPlace", 0.5f, 0.05f, 0.5f, 0.1f);

		Drawn ("xLoadingGrass");
		Drawn ("xExitingGrass");
		Drawn ("xWindowBackground");
		foreach (string particles in new[] { "explosionParticle", "dustParticle", "scrapParticle" }) {
			Drawn (particles).AddComponent<ParticleSystem> ();
		}
		GameObject.Find ("explosionParticle").AddComponent<SetParticleSortingLayer> ().sortingLayerName = "Effects";
		Sound ("Music").gameObject.AddComponent<SoundOFF> ();
		Sound ("Ambient").gameObject.AddComponent<AmbientSound> ();

		GameObject coin = Drawn ("Coin", 8f, 1f);
		coin.AddComponent<Collider2D> ();
		PointEffect points = coin.AddComponent<PointEffect> ();
		points.iPoint = 10;
		points.CollisonEffect = Effect ("coinSparkle");
		points.collisionClips = Clips ("coin");
		GameObject finish = Drawn ("Finish", 480f, 1f);
		finish.AddComponent<Collider2D> ();
		PointEffect flag = finish.AddComponent<PointEffect> ();
		flag.iPoint = -1;
		flag.CollisonEffect = Effect ("confetti");
		flag.collisionClips = Clips ("finish");

		GameObject arrow = Drawn ("Arrow", 20f, 1f);
		arrow.AddComponent<Collider2D> ();
		ArrowEffect hazard = arrow.AddComponent<ArrowEffect> ();
		hazard.CollisonEffect = Effect ("arrowBlast");
		hazard.collisionClips = Clips ("arrow_hit");

		GameObject crate = Drawn ("Crate", 30f, 0.5f);
		crate.AddComponent<Collider2D> ();
		Fragments breakable = crate.AddComponent<Fragments> ();
		breakable.FragmentsMain = Obj ("CrateFragments", 30f, 0.5f);
		breakable.SubFragments = new[] { Piece (Drawn ("CratePiece1", -0.3f, 0f, breakable.FragmentsMain)),
			Piece (Drawn ("CratePiece2", 0.3f, 0f, breakable.FragmentsMain)) };
		GameObject barrel = Drawn ("Barrel", 40f, 0.5f);
		barrel.AddComponent<Collider2D> ();
		barrel.AddComponent<Fragments_old> ().iFragments = new[] { Piece (Effect ("BarrelPiece")) };

		GameObject lift = Drawn ("Lift", 60f, 2f);
		lift.AddComponent<Rigidbody2D> ();
		lift.AddComponent<Elevator> ();
		GameObject zone = Obj ("CameraZone", 70f, 0f);
		zone.AddComponent<Collider> ();
		zone.AddComponent<CameraMover> ();
		DrawLine rope = Obj ("Rope", 60f, 8f).AddComponent<LineRenderer> ().gameObject.AddComponent<DrawLine> ();
		rope.origin = rope.transform;
		rope.destination = lift.transform;
		Drawn ("Tree", 90f, 3f).AddComponent<Distance> ();
		Drawn ("Marker", 5f, 0f).AddComponent<Disabler> ();
		Drawn ("Hill", 50f, -2f).AddComponent<SetSortingLayer> ().sortingLayerName = "Background";
		SetSortingLayerAndOrder sign = Drawn ("Sign", 10f, 1f).AddComponent<SetSortingLayerAndOrder> ();
		sign.sortingLayerName = "Foreground";
		sign.sortingOrder = 2;
	}

	/// <summary>A breakable's piece: a body that fades out after it has hit something.</summary>
	static GameObject Piece (GameObject piece)
	{
		piece.AddComponent<Rigidbody2D> ().mass = 0.2f;
		FragmentDestroyer fade = piece.AddComponent<FragmentDestroyer> ();
		fade.destroyEffect = Effect ("puff");
		fade.audioClips = Clips ("wood_knock");
		return piece;
	}
}
