/*
 * Drives the screen shown before a level starts. On Start it reloads the profile from
 * ProfileManager and reads the current level and life value. From these it picks the one-time
 * popups, background sprite, stamina icon, level text and athlete preview. One-time popups are
 * gated by PlayerPrefs keys that are written the first time they appear. The public methods are UI
 * handlers that close popups, buy through InAppPurchases, or leave the scene through pageEffect,
 * which needs SceneName and CurrentScene set before OpenScene is called.
 */
using UnityEngine;
using UnityEngine.UI;


using TapsellSDK;

public class PreLoadLevel : MonoBehaviour {
	/// <summary>
	/// Set by the requestAd success callback and cleared by its expiry callback; being static, the
	/// value lives on after this component is destroyed by a scene change.
	/// </summary>
	public static bool available = false;
	/// <summary>
	/// Ad id from the last successful requestAd result, or null after the ad expires.
	/// </summary>
	public static string ad = null;

void Start()
{
		PlayerPrefs.DeleteKey ("tmp16");
	  
		// Reloads from PlayerPrefs so level and life reflect the latest saved values rather than
		// whatever the singleton has held since its Awake.
		ProfileManager.Instance.LoadProfileData ();
		level = ProfileManager.Instance.Level;
		calorie = ProfileManager.Instance.GetLife ();
	

		if(level == 3 ||level == 4 || level == 11 || level == 16 || level == 21 || level == 26 || level == 31 || level == 36 || level == 41 || level == 46|| level == 51 || level == 56 || level == 61)
		{
			InitializeTapsell ();


		}
		// On these levels the store offer appears only while the StoreO key is absent; the key is
		// written the first time, so any later listed level skips the popup.
		if(level == 10 ||level == 20 || level == 25 ||level == 35 || level == 40 || level == 45 ||  level == 50 ||level == 55 || level == 60)
		{
		if (!PlayerPrefs.HasKey ("StoreO")) {
			
				imgStoreOffer.gameObject.SetActive (true);
				PlayerPrefs.SetString ("StoreO", "buy");
			}
		}
		PlayerPrefs.DeleteKey ("Step2");

		// Step2 is deleted just above, so at level 6 this popup is shown every time the screen
		// opens, unlike Step3 and Step4, which stay set once written.
		if (level == 6 && !PlayerPrefs.HasKey ("Step2")) {
		
			PlayerPrefs.SetString ("Step2", "1");
			imgStep2.gameObject.SetActive (true);
		}
		// Shown at the first visit to level 16 only; the Step3 key persists in PlayerPrefs, so
		// later visits skip it.
		if (level == 16 && !PlayerPrefs.HasKey ("Step3")) {

			PlayerPrefs.SetString ("Step3", "1");
			imgStep3.gameObject.SetActive (true);
		}
		// Same once-only rule as Step3, keyed on Step4 for level 31.
		if (level == 31 && !PlayerPrefs.HasKey ("Step4")) {

			PlayerPrefs.SetString ("Step4", "1");
			imgStep4.gameObject.SetActive (true);
		}
		// The resource path ends in the character id, e.g. character 2 loads
		// MainGame/PreLoadLevelBackground2; a missing resource gives a null sprite.
		imgBackground.sprite =  Resources.Load<Sprite> ("MainGame/PreLoadLevelBackground" + ProfileManager.Instance.CharacterID.ToString ());
		// Life below 25 shows the low icon and anything from 25 up shows the medium one;
		// imgStaminaHigh is not touched here. Buyers get 25 from GetLife, so they always see the
		// medium icon.
		if (calorie < 25) 
		{
			imgStaminaLow.gameObject.SetActive (true);
			imgStaminaMedium.gameObject.SetActive (false);
		}
		else {
			imgStaminaLow.gameObject.SetActive (false);
			imgStaminaMedium.gameObject.SetActive (true);
		}
		// Level must be set before LoadLevelData, which fills ActionName and Number read on the
		// next lines.
		levelManager.Level = level;
		levelManager.LoadLevelData();
		txtActionName.text = levelManager.ActionName;
		 txtNumber.text = levelManager.Number.ToString();

		// Runs last, once level is known, to spawn the preview character.
		ShowAthlete ();
}

	void InitializeTapsell ()
	{
	}
	/// <summary>
	/// Shows a StartGame-zone ad; AdWatched runs when it finishes, and no failure callback is
	/// passed.
	/// </summary>
	public void ShowVideo()
	{
		TaplighHelper.Instance.ShowAd (TaplighHelper.AdZones.StartGame, AdWatched, null);
	}
	void AdWatched()
	{
		nextLevel = true;
		imgShowVideo.gameObject.SetActive (false);
	}

	/// <summary>
	/// Asks Tapsell for an ad in the zone; the static available and ad fields change only when the
	/// callbacks run, not when this method returns.
	/// </summary>
	void requestAd(string zone, bool cached)
	{
		
		Tapsell.requestAd(
			zone,
			cached,

			// Callback function to retrieve the result		
			result => {
				
				Debug.Log("Action: onAdAvailable");
				available = true;
				ad = result.adId;
			},
			noAdZoneId =>
			{
				Debug.Log("No Ad Available");
			},
			error =>
			{
				Debug.Log(error.error);			
			},
			noNetworkZoneId =>
			{
				Debug.Log("No Network: " + noNetworkZoneId);
			},
			// Callback function to handle when an ad expires
			result => {
				// On expiry the stored ad is dropped and a fresh non-cached request is made for
				// the same zone, so each expiry starts a new request cycle.
				Debug.Log("Expiring");
				available = false;
				ad = null;
				requestAd (result.zoneId, false);
			}
		);
	}



	public void LoadMenu()
	{
		pageEffect.SceneName = "Menu";
		// Set before leaving so the Menu scene can read it after it loads.
		Menu.ShowAd = true;
		pageEffect.CurrentScene = "PreLoadLevel";
		pageEffect.OpenScene();

	}
	/// <summary>
	/// Maps the level to a prefab under Characters/Athlete1. Levels 1–5 use Athlete_1_n and 6–15
	/// use Athlete_2_n. Levels 16–35 use Athlete_3_n and 36–40 use Athlete_4_n. Levels 41–65 use
	/// hyphens, as in Athlete-4-n. For example, level 20 loads Athlete_3_5 (20 − 15). Only 1–65
	/// have a case, and the code after the switch needs athlete to be non-null.
	/// </summary>
	private void ShowAthlete()
	{
		GameObject athlete = null;
		switch (level)
		{
		case 1:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_1_1")) as GameObject;
			break;
		case 2:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_1_2")) as GameObject;
			break;
		case 3:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_1_3")) as GameObject;
			break;
		case 4:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_1_4")) as GameObject;
			break;
		case 5:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_1_5")) as GameObject;
			break;
		case 6:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_1")) as GameObject;
			break;
		case 7:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_2")) as GameObject;
			break;
		case 8:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_3")) as GameObject;
			break;
		case 9:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_4")) as GameObject;
			break;
		case 10:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_5")) as GameObject;
			break;
		case 11:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_6")) as GameObject;
			break;
		case 12:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_7")) as GameObject;
			break;
		case 13:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_8")) as GameObject;
			break;
		case 14:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_9")) as GameObject;
			break;
		case 15:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_10")) as GameObject;
			break;
		case 16:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_1")) as GameObject;
			break;
		case 17:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_2")) as GameObject;
			break;
		case 18:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_3")) as GameObject;
			break;
		case 19:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_4")) as GameObject;
			break;
		case 20:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_5")) as GameObject;
			break;
		case 21:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_6")) as GameObject;
			break;
		case 22:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_7")) as GameObject;
			break;
		case 23:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_8")) as GameObject;
			break;
		case 24:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_9")) as GameObject;
			break;
		case 25:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_10")) as GameObject;
			break;
		case 26:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_11")) as GameObject;
			break;
		case 27:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_12")) as GameObject;
			break;
		case 28:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_13")) as GameObject;
			break;
		case 29:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_14")) as GameObject;
			break;
		case 30:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_15")) as GameObject;
			break;
		case 31:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_16")) as GameObject;
			break;
		case 32:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_17")) as GameObject;
			break;
		case 33:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_18")) as GameObject;
			break;
		case 34:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_19")) as GameObject;
			break;
		case 35:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_20")) as GameObject;
			break;
		case 36:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_4_1")) as GameObject;
			break;
		case 37:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_4_2")) as GameObject;
			break;
		case 38:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_4_3")) as GameObject;
			break;
		case 39:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_4_4")) as GameObject;
			break;
		case 40:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete_4_5")) as GameObject;
			break;
		case 41:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-6")) as GameObject;
			break;
		case 42:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-7")) as GameObject;
			break;
		case 43:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-8")) as GameObject;
			break;
		case 44:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-9")) as GameObject;
			break;
		case 45:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-10")) as GameObject;
			break;
		case 46:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-11")) as GameObject;
			break;
		case 47:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-12")) as GameObject;
			break;
		case 48:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-13")) as GameObject;
			break;
		case 49:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-14")) as GameObject;
			break;
		case 50:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-15")) as GameObject;
			break;
		case 51:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-16")) as GameObject;
			break;
		case 52:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-17")) as GameObject;
			break;
		case 53:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-18")) as GameObject;
			break;
		case 54:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-19")) as GameObject;
			break;
		case 55:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-20")) as GameObject;
			break;
		case 56:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-21")) as GameObject;
			break;
		case 57:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-22")) as GameObject;
			break;
		case 58:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-23")) as GameObject;
			break;
		case 59:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-24")) as GameObject;
			break;
		case 60:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-25")) as GameObject;
			break;
		case 61:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-26")) as GameObject;
			break;
		case 62:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-27")) as GameObject;
			break;
		case 63:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-28")) as GameObject;
			break;
		case 64:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-29")) as GameObject;
			break;
		case 65:
			athlete = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-30")) as GameObject;
			break;
		}
		athlete.SetActive(true);
		athlete.transform.position = new Vector3 (-2, -1, 0);
		// The prefab must carry a Charachter component, since ShowPreview is called on the result
		// without a null check.
		currentCharacter = athlete.GetComponent<Charachter> ();
	
		currentCharacter.ShowPreview ();




	}

	void Update () {
	
	}
	public void BuyGame()
	{
		// Buys product index 0. On success the banner status becomes "2", which GetBannerStatus
		// reads as false. A fixed marker string is also saved as the player name, and
		// ProfileManager.GetLife checks for it to return 25.
		InAppPurchases.Instance.Buy (0, (index, successfull, token) => 
			{
				if (successfull) {
					ProfileManager.Instance.SetBannerStatus("2");
					ProfileManager.Instance.SetPlayerName("$FD%gly146!@1269$5$FXdfzdNw>#@!");
				}
			});
	}
	public void StartLevel()
	{
		Debug.Log ("Namayesh tabligh zamane vorod be bazi");
		// In the Windows editor the ad step is skipped. Elsewhere the ad is shown only when the
		// zone reports one available. Done and Faild both continue to ShowMain, so the player
		// reaches the level whatever the ad outcome.
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			ShowMain ();
		} else {
			if (TaplighHelper.Instance.IsAdAvailable (TaplighHelper.AdZones.StartGame)) {
				TaplighHelper.Instance.ShowAd (TaplighHelper.AdZones.StartGame, Done, Faild);
			} else {
				ShowMain ();
			}
		}
	}
	void Done()
	{
		ShowMain ();
	}
	void Faild()
	{
		ShowMain ();
	}
	void ShowMain()
	{
		// Same scene-change pattern as the other loaders: both names must be set before OpenScene.
		pageEffect.SceneName = "Main";
		pageEffect.CurrentScene = "PreLoadLevel";
		pageEffect.OpenScene();
	}
	public void CloseShowVideo()
	{
		imgShowVideo.gameObject.SetActive (false);
	}

	public void LoadBuffet()
	{
		pageEffect.SceneName = "Buffet";
		pageEffect.CurrentScene = "PreLoadLevel";
		pageEffect.OpenScene();
	}
	public void LoadStore()
	{
		pageEffect.SceneName = "Store";
		pageEffect.CurrentScene = "PreLoadLevel";
		pageEffect.OpenScene();

	}
	public void CloseStep2MessageBox()
	{
		imgStep2.gameObject.SetActive(false);
	}
	public void CloseStep3MessageBox()
	{
		imgStep3.gameObject.SetActive(false);
	}
	public void CloseStep4MessageBox()
	{
		imgStep4.gameObject.SetActive(false);
	}
	public void CloseStoreOffer()
	{
		imgStoreOffer.gameObject.SetActive(false);
	}
	/// <summary>
	/// Public scene references; Start uses the images, texts and pageEffect without null checks, so
	/// each must be set before the scene starts.
	/// </summary>
	public CoinManager coinManager;
		public SpriteRenderer imgBackground;
		public PageEffect pageEffect;

		public Text txtNumber;
		public InputField txtActionName;
	public Image imgStaminaLow;
	public Image imgStaminaMedium;
	public Image imgStaminaHigh;
	public Image imgShowVideo;
		public Image imgStep2;
	public Image imgStep3;
	public Image imgStep4;
	public Image imgStoreOffer;
	/// <summary>
	/// Plain object, not a component; Start sets its Level and then loads that level's data into
	/// it.
	/// </summary>
	LevelManager levelManager = new LevelManager ();
		Charachter currentCharacter;
		/// <summary>
		/// Copied from ProfileManager in Start and read by ShowAthlete.
		/// </summary>
		int level;
	/// <summary>
	/// Life value read once in Start through GetLife.
	/// </summary>
	int calorie;
		bool nextLevel = true;
}
