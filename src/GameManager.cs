using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour
{
	const int AD_BANNER = 10;
	const int AD_POPUP = 11;
	const int AD_MOVIE = 12;
	const float DELTA_SPEED = 0.16f;
	public GameState state = GameState.OVER;//release
	public GameObject startBack;
	public GameObject NonGameBg;
	public GameObject StartLabel;
	public GameObject ContinueButton;
	public UnityEngine.GUITexture SoundButton;
	public GameObject finalGUI;

	public GameObject splashObject;

	public GUIText resultMeter;
	public GUIText bestMeter;
	public Gui_Layout[] finalLayoutAnims;

	public GameObject speedPop;
	public Gui_Layout speedPopup;

	public Texture SoundOn;
	public Texture SoundOff;

	public PathManager pManager;
	public Character player;
	public BGManager bManager;

	public AudioSource BGMPlayer;

	public IABStore iabStore;

	float densityValue = 1f;

	BannerView bannerView;
	InterstitialAd interstitial;
	InterstitialAd movieAd;
	AdRequest request;

	public float speed;
	int meter = 0;
	float beforeSpeed;
	int deathMeter;
	int best;

	bool isContinuable;
	bool shownSpeedUp;
	bool hasNoAds;
	int gameCounter = 0;

	static System.Action<bool> ir = null;
	static System.Action<bool> it = null;
	static System.Action<bool> iu = null;

	void Awake(){
		AndroidUtil.InitializeUI();
		AndroidUtil.SetGameObject(gameObject.name);
		// Kick off the authentication process
		#if UNITY_ANDROID
		#if !UNITY_EDITOR
		GooglePlayGames.PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {
			AndroidUtil.holdUI();
		});
		#endif
		#endif

		Application.targetFrameRate = 60;

		hasNoAds = false;

		this.createAd (AD_BANNER);
		this.createAd (AD_POPUP);
		this.createAd (AD_MOVIE);

		if (Advertisement.isSupported) {
			Advertisement.allowPrecache = true;
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}

		BGMPlayer.mute = true;
		iabStore.initializeIAB (true);
	}

	void HandleAdClosed (object sender, System.EventArgs e)
	{
		if(sender.Equals(interstitial))
		{
			interstitial.Destroy();
			createAd (AD_POPUP);
		} else if(sender.Equals(movieAd)) {
			movieAd.Destroy();
			createAd (AD_MOVIE);
			ContinuePlay ();
		}

	}

	void Start(){
		gameCounter = 0;
		best = PlayerPrefs.GetInt("pref_best");
		if (PlayerPrefs.GetInt ("pref_sound") == 0) {
			SoundButton.texture = SoundOn;
			BGMPlayer.mute = false;
		} else {
			SoundButton.texture = SoundOff;
			BGMPlayer.mute = true;
		}
		densityValue = Screen.currentResolution.height / 1920f;
		GUIText gt = speedPop.GetComponent<GUIText> ();
		gt.text = string.Format ("<size=" + (int)(100f * densityValue) + ">SPEED UP!</size>");
		SetSpeed (0f);

		Play ();
	}

	void createAd(int which){
		if (this.request == null) {
			this.request = new AdRequest.Builder ().Build ();
		}
		switch (which) {
		case AD_BANNER://banner
			bannerView = new BannerView ("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
			bannerView.LoadAd (this.request);
			#if UNITY_ANDROID
			bannerView.Hide ();
			#endif
			break;
		case AD_POPUP://popup
			interstitial = new InterstitialAd ("YOUR_INTERSTITIAL_AD_UNIT_ID");
			interstitial.LoadAd (this.request);
			interstitial.AdClosed += HandleAdClosed;
			break;
		case AD_MOVIE://movie
			movieAd = new InterstitialAd ("YOUR_MOVIE_AD_UNIT_ID");
			movieAd.LoadAd (this.request);
			movieAd.AdClosed += HandleAdClosed;
			break;
		}
	}

	void OnApplicationFocus(bool focusState) {
		if(focusState==true) {
			AndroidUtil.holdUI();
			NonGameBg.GetComponent<Gui_Layout>().Init();
			resultMeter.GetComponent<Gui_Layout>().Init();
		}
	}

	public void  updateUi(int result){
		AndroidUtil.holdUI();
		if (result == -1) {
			hasNoAds = false;
		} else {
			hasNoAds = true;
		}
		if(hasNoAds){
			#if UNITY_ANDROID
			bannerView.Destroy();
			#endif
			switch(result){
			case 0:
				ReportAchievement ("YOUR_ACHIEVEMENT_ID_PURCHASE_0");
				break;
			case 1:
				ReportAchievement ("YOUR_ACHIEVEMENT_ID_PURCHASE_1");
				break;
			case 2:
				ReportAchievement ("YOUR_ACHIEVEMENT_ID_PURCHASE_2");
				break;
			case 3:
				ReportAchievement ("YOUR_ACHIEVEMENT_ID_PURCHASE_3");
				break;
			case 4:
				ReportAchievement ("YOUR_ACHIEVEMENT_ID_PURCHASE_4");
				break;
			case 5:
				ReportAchievement ("YOUR_ACHIEVEMENT_ID_PURCHASE_5");
				break;
			}
		}else{
			#if UNITY_ANDROID
			bannerView.Show ();
			#endif
		}
	}
	IEnumerator changeMeter(){
		while(state == GameState.PLAY) {
			if(meter == 0){
				yield return new WaitForSeconds(2/player.Speed);
			}
			meter++;
			resultMeter.text = string.Format("<size=" + (int)(200f * densityValue) + ">{0:0}</size>\ncm", meter);
			switch(meter){
			case 20:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}

					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);

					SetSpeed (speed + DELTA_SPEED);
					ReportAchievement ("YOUR_ACHIEVEMENT_ID_METER_20");
				}
				break;
			case 22:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			case 50:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}

					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);

					SetSpeed (speed + 2 * DELTA_SPEED);
					ReportAchievement ("YOUR_ACHIEVEMENT_ID_METER_50");
				}
				break;
			case 52:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			case 100:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}
					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);
					SetSpeed (speed + 3*DELTA_SPEED);
					ReportAchievement ("YOUR_ACHIEVEMENT_ID_METER_100");
				}
				break;
			case 102:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			case 200:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}

					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);

					SetSpeed (speed + 4 * DELTA_SPEED);
					ReportAchievement ("YOUR_ACHIEVEMENT_ID_METER_200");
				}
				break;
			case 202:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			case 300:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}

					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);

					SetSpeed (speed + 5 * DELTA_SPEED);
				}
				break;
			case 303:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			case 400:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}

					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);

					SetSpeed (speed + 6 * DELTA_SPEED);
				}
				break;
			case 404:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			case 500:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}
					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);
					SetSpeed (speed + 7*DELTA_SPEED);
					ReportAchievement ("YOUR_ACHIEVEMENT_ID_METER_500");
				}
				break;
			case 505:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			case 600:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}

					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);

					SetSpeed (speed + 8 * DELTA_SPEED);
				}
				break;
			case 605:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			case 700:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}

					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);

					SetSpeed (speed + 9 * DELTA_SPEED);
				}
				break;
			case 706:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			case 1000:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}
					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);
					SetSpeed (speed + 10*DELTA_SPEED);
					ReportAchievement ("YOUR_ACHIEVEMENT_ID_METER_1000");
				}
				break;
			case 1008:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			case 5000:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}
					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);
					SetSpeed (speed + 11*DELTA_SPEED);
					ReportAchievement ("YOUR_ACHIEVEMENT_ID_METER_5000");
				}
				break;
			case 5008:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			case 10000:
				if(!shownSpeedUp){
					shownSpeedUp = true;
					if(!BGMPlayer.mute){
                        player.SoundPlay(1);
					}
					speedPop.SetActive(true);
					speedPopup.animate(Gui_Layout.animationValue.alpha,0f,1f,8f,false);
					SetSpeed (speed + 12*DELTA_SPEED);
					ReportAchievement ("YOUR_ACHIEVEMENT_ID_METER_10000");
				}
				break;
			case 10010:
				shownSpeedUp = false;
				speedPopup.animate(Gui_Layout.animationValue.alpha,1f,0f,8f,false);
				break;
			}
			yield return new WaitForSeconds(2/player.Speed);
		}
		StopCoroutine("changeMeter");
	}

	void SetSpeed(float speed){
		bManager.speed = speed;
		pManager.speed = speed;
		player.Speed = speed;
	}

	void Play(){
		if(hasNoAds==false){
			#if UNITY_ANDROID
			bannerView.Show();
			#endif
		}

		pManager.Init();
		player.Reset();
		
		isContinuable = true;
		shownSpeedUp = false;
		meter = 0;
		finalGUI.SetActive (false);
		startBack.SetActive (true);
		StartLabel.SetActive(true);
		foreach (Gui_Layout GL in finalLayoutAnims) {
			GL.initializeAnimation();
		}
		resultMeter.text = string.Format("<size=" + (int)(200f * densityValue) + ">{0:0}</size>\ncm", meter);
	}

	void StartGame(){
		if(!finalGUI.activeSelf && !splashObject.activeSelf){
			ReportAchievement ("YOUR_ACHIEVEMENT_ID_GAME_START");
			startBack.SetActive(false);
			NonGameBg.SetActive(false);
			StartLabel.SetActive(false);
			SetSpeed (speed);
			state = GameState.PLAY;
			player.ParticlePlay ();

			if (PlayerPrefs.GetInt ("pref_sound") == 0) {
				BGMPlayer.mute = false;
				BGMPlayer.Play ();
			} else {
				BGMPlayer.mute = true;
				BGMPlayer.Stop();
			}
			gameCounter++;
			player.CameraMover.GameStart();
			StartCoroutine ("changeMeter");
		}
	}

	void SoundToggle(){
		if (PlayerPrefs.GetInt ("pref_sound") == 0) {
			PlayerPrefs.SetInt ("pref_sound", 1);
			SoundButton.texture = SoundOff;
		} else {
			PlayerPrefs.SetInt ("pref_sound", 0);
			SoundButton.texture = SoundOn;
		}
	}

	void Continue(){
		ShowOptions so = new ShowOptions();
		so.pause = true;
		
		//콜백 리스너를 추가해줍니다.
		so.resultCallback = result =>{
			if( result == ShowResult.Finished){
				//콜백으로 오는 Finished는 정상적으로 보상을 보여주었을 때입니다.
				ContinuePlay();
			}else if( result == ShowResult.Failed) {
				movieAd.Show();
			}
		};
		Advertisement.Show(null, so);
	}

	void ContinuePlay(){
		finalGUI.SetActive (false);
		NonGameBg.SetActive(false);
		if (PlayerPrefs.GetInt ("pref_sound") == 0) {
			BGMPlayer.mute = false;
			BGMPlayer.Play ();
		}
		foreach (Gui_Layout GL in finalLayoutAnims) {
			GL.initializeAnimation();
		}

		isContinuable = false;
		SetSpeed (beforeSpeed);
		state = GameState.PLAY;
		player.RevivalModeOn ();
		player.CameraMover.GameStart();
		StartCoroutine ("changeMeter");
	}

	public void onBackPressed(){
		if (iabStore.isActive) {
			iabStore.hideStore ();
		} else {
			if(hasNoAds==false){
				#if UNITY_ANDROID
				bannerView.Destroy();
				#endif
			}
			Application.Quit();
		}
	}

	void Rank(){
		if(Social.localUser.authenticated){
			Social.ShowLeaderboardUI ();
		}
	}

	void NoAds(){
		iabStore.showStore();
		if(hasNoAds == false){
			#if UNITY_ANDROID
			bannerView.Hide();
			#endif
		}
	}

	void ReportAchievement(string achievementId){
		if (Social.localUser.authenticated) {
			Social.ReportProgress (achievementId, 100.0f, (bool success) => {
			});
		}
	}

	public void GameOver(){

		state = GameState.OVER;
		player.CameraMover.GameFinish ();
		ReportAchievement ("YOUR_ACHIEVEMENT_ID_GAME_OVER");
		beforeSpeed = player.Speed;
		player.ParticleStop ();
		SetSpeed (0);
		if (meter > best) {
			best = meter;
			if (Social.localUser.authenticated) {
				Social.ReportScore(best, "YOUR_LEADERBOARD_ID", (bool success) => {
				});
			}
			PlayerPrefs.SetInt("pref_best",best);
		}

		speedPop.SetActive(false);
		speedPopup.initializeAnimation();
		bestMeter.text = string.Format ("<size=" + (int)(80f * densityValue) + ">BEST SCORE</size>\n<size=" + (int)(300f * densityValue) + ">{0:0}</size><size=" + (int)(125f * densityValue) + ">cm</size>", best);
		if (PlayerPrefs.GetInt ("pref_sound") == 0) {
			BGMPlayer.mute = true;
			BGMPlayer.Stop ();
		}
	}

	public void PopupFinalUI(){
		if (isContinuable) {
			ContinueButton.SetActive (true);
		} else {
			ContinueButton.SetActive (false);
		}

		finalGUI.SetActive (true);
		NonGameBg.SetActive (true);

		NonGameBg.GetComponent<Gui_Layout> ().animate ();
		foreach (Gui_Layout GL in finalLayoutAnims) {
			GL.animate ();
		}
		if(hasNoAds==false){
			if(gameCounter!=0&&gameCounter%3==0){
				if(interstitial.IsLoaded()){
					interstitial.Show();
				}
			}
		}
	}
}
