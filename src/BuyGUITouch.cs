/*
 * Runs the upgrade shop screen: it copies the score and part levels from GlobalScript into GUIText
 * labels, eases the camera in from an offset, and turns touch holds over the engine, suspension or
 * tires buttons into purchases. Each purchase spends 1000 points, raises one level, saves both
 * through GlobalScript and recomputes the shared vehicle durability. Every object found by name in
 * Awake and Start must exist in the scene, since FixedUpdate and the buy methods use them without
 * checks.
 */
using UnityEngine;

public class BuyGUITouch : MonoBehaviour {

	GameObject iMainScore;

	GameObject iEngineLevelText;
	GameObject iBuyEngineButton;
	GameObject iBuyEngineButton_shadow;

	GameObject iSuspensionLevelText;
	GameObject iBuySuspensionButton;
	GameObject iBuySuspensionButton_shadow;

	GameObject iTiresLevelText;
	GameObject iBuyTiresButton;
	GameObject iBuyTiresButton_shadow;

	GameObject iBackButton;
	GameObject iBackButton_shadow;
	GameObject iSelectSign;
	float fSelectSize;

	public AudioClip iSelectedSound;
	public AudioClip iNotSelectedSound;

	GameObject iAdMobPlugin_AdPlace;

	GameObject iVehicleDurability;

	int i;

	/// <summary>
	/// Only fZNow gets 9, and cX, cY, cZ and fXNow start at 0, so the camera begins 9 units off on
	/// z and slides back to where the scene placed it.
	/// </summary>
	float cX,cY,cZ,fXNow,fZNow = 9;

	GameObject Music;
	float loud = 0.35f;

	void xFixedUpdate(){
	
	  fXNow*=0.968f;
	  fZNow*=0.968f;
	  Camera.main.transform.position = new Vector3(cX+fXNow,cY,cZ+fZNow);
	}
	
	/// <summary>
	/// Finds the music and select sign before Start runs; the sign stays hidden until a button is
	/// held.
	/// </summary>
	void Awake(){
		Music = GameObject.Find("Music");
		SetMusicVolume(loud);
		iSelectSign = GameObject.Find("SelectSign");
		iSelectSign.GetComponent<GUITexture>().enabled = false;
		GlobalScript.SetScreenRatio(iSelectSign);
	}

	void SetMusicVolume(float volume){
		if(GlobalScript.bMusicON==false) volume = 0;
		// The Music object is optional: when none is found, no volume is set.
		if(Music) Music.GetComponent<AudioSource>().volume = volume;

	}

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		iMainScore = GameObject.Find("MainScore");
		iMainScore.GetComponent<GUIText>().text = GlobalScript.iHighScore.ToString();
		
		iEngineLevelText = GameObject.Find("EngineLevelText");
		iEngineLevelText.GetComponent<GUIText>().text = "Level:"+GlobalScript.iEngineLevel.ToString();
		iBuyEngineButton = GameObject.Find("BuyEngineButton");
		iBuyEngineButton_shadow = GameObject.Find("BuyEngineButton_shadow");
		iBuyEngineButton_shadow.GetComponent<GUITexture>().enabled = false;
		
		iSuspensionLevelText = GameObject.Find("SuspensionLevelText");	
		iSuspensionLevelText.GetComponent<GUIText>().text = "Level:"+GlobalScript.iSuspensionLevel.ToString();
		iBuySuspensionButton = GameObject.Find("BuySuspensionButton");
		iBuySuspensionButton_shadow = GameObject.Find("BuySuspensionButton_shadow");
		iBuySuspensionButton_shadow.GetComponent<GUITexture>().enabled = false;

		iTiresLevelText = GameObject.Find("TiresLevelText");
		iTiresLevelText.GetComponent<GUIText>().text = "Level:"+GlobalScript.iTiresLevel.ToString();
		iBuyTiresButton = GameObject.Find("BuyTiresButton");
		iBuyTiresButton_shadow = GameObject.Find("BuyTiresButton_shadow");
		iBuyTiresButton_shadow.GetComponent<GUITexture>().enabled = false;

		iBackButton = GameObject.Find("BackButton");
		iBackButton_shadow = GameObject.Find("BackButton_shadow");
		iBackButton_shadow.GetComponent<GUITexture>().enabled = false;

		iAdMobPlugin_AdPlace = GameObject.Find("AdMobPlugin_AdPlace");
		// The ad-area texture is hidden when a connection is found and shown when there is none.
		if(GlobalScript.CheckInternetConnection()){
			iAdMobPlugin_AdPlace.GetComponent<GUITexture>().enabled = false;
		}

		if(!GlobalScript.CheckInternetConnection()){
			iAdMobPlugin_AdPlace.GetComponent<GUITexture>().enabled = true;
		}

		// Stores the camera's scene position as the resting point that FixedUpdate eases toward.
		cX = Camera.main.transform.position.x;
		cY = Camera.main.transform.position.y;
		cZ = Camera.main.transform.position.z;

		iVehicleDurability = GameObject.Find("VehicleDurability");
		// SetVehicleDurability recomputes this value after each purchase.
		iVehicleDurability.GetComponent<GUIText>().text = "+"+(GlobalScript.fVehicleDurability*100).ToString()+"%";
	}
	
	// Update is called once per frame
	void FixedUpdate () {

	  // Each fixed step keeps 96.8% of the offset, so 9 on z drops to about 4.7 after 20 steps and
	  // nears zero without reaching it.
	  fXNow*=0.968f;
	  fZNow*=0.968f;
	  Camera.main.transform.position = new Vector3(cX+fXNow,cY,cZ+fZNow);
	  

      // fSelectSize is one field shared by all touches and all three buy buttons, so hold progress
      // carries over when a finger slides from one button to another.
      for(i=0;i < Input.touchCount;i++){
        if(Input.GetTouch(i).phase == TouchPhase.Began){
		  // The back button is checked only when a touch begins, and it loads scene build index 1.
		  if(iBackButton.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
          {
             iBackButton_shadow.GetComponent<GUITexture>().enabled = true;
		     Application.LoadLevel(1);
		  }

		  // Every new touch restarts the hold countdown at 1.
		  fSelectSize = 1;
		}

        if(Input.GetTouch(i).phase == TouchPhase.Moved){
   	      if(iBuyEngineButton.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
          {
		    iSelectSign.GetComponent<GUITexture>().enabled = true;
		    iBuyEngineButton_shadow.GetComponent<GUITexture>().enabled = true;

			// The countdown advances only while the touch phase is Moved, by 0.02 per fixed step.
			// After roughly 50 such steps it passes 0, the buy runs and the countdown restarts, so
			// a long hold buys again. A still finger is Stationary and does not advance it.
			if(fSelectSize>0) fSelectSize-=0.02f;
			else {
           		BuyBetterEngine();
				fSelectSize = 1;
			}

			iSelectSign.transform.position = new Vector3(iBuyEngineButton.transform.position.x,iBuyEngineButton.transform.position.y,iSelectSign.transform.position.z);
			// The sign shrinks with the countdown, with x at two thirds of y times the screen
			// ratio: at 1 with ratio 1 the scale is 0.667 by 1.
			iSelectSign.GetComponent<GUITexture>().transform.localScale = new Vector3((fSelectSize-fSelectSize/3)*GlobalScript.screenRatio,fSelectSize,1);
		  }

   	      if(iBuySuspensionButton.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
          {
		    iSelectSign.GetComponent<GUITexture>().enabled = true;
		    iBuySuspensionButton_shadow.GetComponent<GUITexture>().enabled = true;

			if(fSelectSize>0) fSelectSize-=0.02f;
           	else {
				BuyBetterSuspension();
				fSelectSize = 1;
			}

			iSelectSign.transform.position = new Vector3(iBuySuspensionButton.transform.position.x,iBuySuspensionButton.transform.position.y,iSelectSign.transform.position.z);
			iSelectSign.GetComponent<GUITexture>().transform.localScale = new Vector3((fSelectSize-fSelectSize/3)*GlobalScript.screenRatio,fSelectSize,1);
		  }

   	      if(iBuyTiresButton.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
          {
		    iSelectSign.GetComponent<GUITexture>().enabled = true;
		    iBuyTiresButton_shadow.GetComponent<GUITexture>().enabled = true;
		  
			if(fSelectSize>0) fSelectSize-=0.02f;
			else {
		    	BuyBetterTires();
		    	fSelectSize = 1;
			}

			iSelectSign.transform.position = new Vector3(iBuyTiresButton.transform.position.x,iBuyTiresButton.transform.position.y,iSelectSign.transform.position.z);
			iSelectSign.GetComponent<GUITexture>().transform.localScale = new Vector3((fSelectSize-fSelectSize/3)*GlobalScript.screenRatio,fSelectSize,1);
		  }
		}


		// Lifting any finger hides every shadow and the sign, and the countdown is left as is
		// until the next touch begins.
		if(Input.GetTouch(i).phase == TouchPhase.Ended){
			iBuyEngineButton_shadow.GetComponent<GUITexture>().enabled = false;
		    iBuySuspensionButton_shadow.GetComponent<GUITexture>().enabled = false;
		    iBuyTiresButton_shadow.GetComponent<GUITexture>().enabled = false;
		    iSelectSign.GetComponent<GUITexture>().enabled = false;
		}
   	  }
	}


	void BuyBetterEngine(){
		// With at least 1000 points, the level rises and is saved, and then 1000 is taken off and
		// the score saved, so 1000 buys and leaves 0. Below that, only the refusal sound plays.
		if(GlobalScript.iHighScore>=1000){

		  AudioSource.PlayClipAtPoint(iSelectedSound,transform.position);
		  GlobalScript.iEngineLevel+=1;

		  iEngineLevelText.GetComponent<GUIText>().text = "Level:"+GlobalScript.iEngineLevel.ToString();
		  GlobalScript.SaveEngineLevel();

		  
		  GlobalScript.iHighScore-=1000;
		  iMainScore.GetComponent<GUIText>().text = GlobalScript.iHighScore.ToString();
		  GlobalScript.SaveHighScore();

		  SetVehicleDurability();

		}else AudioSource.PlayClipAtPoint(iNotSelectedSound,transform.position);
	}

	void BuyBetterSuspension(){
		if(GlobalScript.iHighScore>=1000){

		  AudioSource.PlayClipAtPoint(iSelectedSound,transform.position);
		  GlobalScript.iSuspensionLevel+=1;
		  
		  iSuspensionLevelText.GetComponent<GUIText>().text = "Level:"+GlobalScript.iSuspensionLevel.ToString();
		  GlobalScript.SaveSuspensionLevel();
		  

		  GlobalScript.iHighScore-=1000;
		  iMainScore.GetComponent<GUIText>().text = GlobalScript.iHighScore.ToString();
		  GlobalScript.SaveHighScore();

		  SetVehicleDurability();

		}else AudioSource.PlayClipAtPoint(iNotSelectedSound,transform.position);
	}

	void BuyBetterTires(){
		if(GlobalScript.iHighScore>=1000){

		  AudioSource.PlayClipAtPoint(iSelectedSound,transform.position);
		  GlobalScript.iTiresLevel+=1;

		  iTiresLevelText.GetComponent<GUIText>().text = "Level:"+GlobalScript.iTiresLevel.ToString();
		  GlobalScript.SaveTiresLevel();
		  

		  GlobalScript.iHighScore-=1000;
		  iMainScore.GetComponent<GUIText>().text = GlobalScript.iHighScore.ToString();
		  GlobalScript.SaveHighScore();

		  SetVehicleDurability();

		}else AudioSource.PlayClipAtPoint(iNotSelectedSound,transform.position);

	}

  void SetVehicleDurability(){
	// Durability is the sum of the three levels over 1000: levels 3, 2 and 1 give 0.006, shown as
	// +0.6%.
	GlobalScript.fVehicleDurability = (GlobalScript.iEngineLevel+GlobalScript.iSuspensionLevel+GlobalScript.iTiresLevel)/1000.0f;
    iVehicleDurability.GetComponent<GUIText>().text = "+"+(GlobalScript.fVehicleDurability*100).ToString()+"%";
  }

  void GUI_Loading_Text(){
  }
}
