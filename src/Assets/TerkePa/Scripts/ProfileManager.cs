/*
 * Holds the player's saved state as a singleton component and moves it to and from PlayerPrefs.
 * Each value is stored as a string passed through Hashing.Encrypt and read back through
 * Hashing.Decrypt, with defaults written or returned when a key is missing. Level, remaining time
 * and the winner flag are kept per character in one '!'-separated record keyed by character id.
 * Clothing is kept in a '-'-separated record, so characterID must be loaded before either.
 * Properties change only the in-memory fields; nothing persists until the matching Save or Set
 * method runs.
 */
using UnityEngine;
using System;

public class ProfileManager : MonoBehaviour {
	private static ProfileManager _instance;
	private int pirhan;
	private int shalvar;
	private int kafsh;
	private int sak;
	private int ghomghomeh;
	private int tatoo;
	private int ahang;

	private int characterID;
	private int level;
	private int step;
	private int remainTime;
	private int coin;
	private string profileData;
	private bool winner;

	private int character2Status;
	private int character3Status;


	/// <summary>
	/// A second instance destroys only this component, not its GameObject, and keeps the first.
	/// LoadProfileData runs before LoadDress because the dress key depends on characterID.
	/// </summary>
	private void Awake()
	{
		if (_instance != null)
		{
			Destroy(this);
			return;
		}
		_instance = this;

		LoadProfileData ();
		LoadDress ();
	}
	public static ProfileManager Instance
	{
		get {
			return _instance;
		}
	}


	public int Level
	{
		get {
			return level;
		}
		set {
			level = value;
		}
	}
	public int Coin
	{
		get {
			return coin;
		}
		set {
			coin = value;
		}
	}
	public int RemainTime
	{
		get {
			return remainTime;
		}
		set {
			remainTime = value;
		}
	}
	public bool Winner
	{
		get {
			return winner;
		}
		set {
			winner = value;
		}
	}
	public int Pirhan
	{
		get {
			return pirhan;
		}
		set {
			pirhan = value;
		}
	}
	public int Shalvar
	{
		get {
			return shalvar;
		}
		set {
			shalvar = value;
		}
	}
	public int Kafsh
	{
		get {
			return kafsh;
		}
		set {
			kafsh = value;
		}
	}
	public int Sak
	{
		get {
			return sak;
		}
		set {
			sak = value;
		}
	}
	public int Ghomghomeh
	{
		get {
			return ghomghomeh;
		}
		set {
			ghomghomeh = value;
		}
	}
	public int Tatoo
	{
		get {
			return tatoo;
		}
		set {
			tatoo = value;
		}
	}
	public int Ahang
	{
		get {
			return ahang;
		}
		set {
			ahang = value;
		}
	}
	public int Step
	{
		get {
			return step;
		}
		set {
			step = value;
		}
	}
	public int CharacterID
	{
		get {
			return characterID;
		}
		set {
			characterID = value;
		}
	}
	public int Character2Status
	{
		get {
			return character2Status;
		}
		set {
			character2Status = value;
		}
	}
	public int Character3Status
	{
		get {
			return character3Status;
		}
		set {
			character3Status = value;
		}
	}



	/// <summary>
	/// Looks up a GameObject named CoinPanel on first access and caches its CoinManager in the
	/// public field c; it returns null while no such object exists and tries again on the next
	/// access.
	/// </summary>
	public CoinManager coinManager
	{
		get
		{
			if (c== null)
			{
				GameObject coinPanel = GameObject.Find ("CoinPanel");
				if (coinPanel != null)
					c = coinPanel.GetComponent<CoinManager>();
			}
			return c;
		}
	}

	public void SetUserName(String name)
	{
		PlayerPrefs.SetString ("U", Hashing.Encrypt (name, true));
	}
	public string GetUserName()
	{
		if (PlayerPrefs.HasKey ("U")) {
			return Hashing.Decrypt (PlayerPrefs.GetString ("U"), true);
		} else {
			return "------";
		}
	}
	/// <summary>
	/// Updates the stored id and the field, but the new character's profile and dress records are
	/// read only on the next LoadProfileData and LoadDress.
	/// </summary>
	public void SetCharacter(int _characterID)
	{
		PlayerPrefs.SetString ("CharacterID", Hashing.Encrypt (_characterID.ToString(),true));
		characterID = _characterID;
	}
	public void SetPlayerName(String value)
	{
		PlayerPrefs.SetString ("tmp15", Hashing.Encrypt (value, true));
	}
	public String GetPlayerName()
	{
		string value;
		if (PlayerPrefs.HasKey ("tmp15")) {
			value = Hashing.Decrypt (PlayerPrefs.GetString ("tmp15"), true);
		} else {
			value = "5#6%T2842&*huhg#D454@!g";
		}
		return value;
	}
	/// <summary>
	/// A missing B key counts as "1", so the status is true until SetBannerStatus stores another
	/// value; any other value, such as the "2" written after a purchase, gives false.
	/// </summary>
	public bool GetBannerStatus()
	{
		string value;
		if (PlayerPrefs.HasKey ("B")) {
			value = Hashing.Decrypt (PlayerPrefs.GetString ("B"), true);
		} else {
			value = "1";
		}
		return value == "1";
	}
	public void SetBannerStatus(String value)
	{
		PlayerPrefs.SetString ("B", Hashing.Encrypt (value, true));
	}


	public void SetCharacterStatus()
	{
		// Uses the same '!' layout GetCharacterStatus parses: index 0 is fixed at 1, then the two
		// statuses, e.g. "1!1!0".
		PlayerPrefs.SetString ("CharacterStatus", Hashing.Encrypt ("1!"+character2Status.ToString()+"!"+character3Status.ToString (), true));
	}
	
		public void LoadProfileData()
	    {



		GetCharacterStatus ();
		if (PlayerPrefs.HasKey ("CharacterID")) {
			characterID = int.Parse (Hashing.Decrypt (PlayerPrefs.GetString ("CharacterID"), true));
		} else {
			characterID = 1;
		}
		if (PlayerPrefs.HasKey ("Coin")) {
			coin = int.Parse (Hashing.Decrypt (PlayerPrefs.GetString ("Coin"), true));
				} else {
			coin = 0;
		}
		// A character with no record is first given "1!0!0!0": level 1, remaining time 0, not a
		// winner.
		if (!PlayerPrefs.HasKey ("ProfileData" + CharacterID.ToString ())) {
			PlayerPrefs.SetString ("ProfileData" + CharacterID.ToString (), Hashing.Encrypt ("1!0!0!0", true));
		}
		profileData = Hashing.Decrypt(PlayerPrefs.GetString("ProfileData"+CharacterID.ToString()),true);

		string[] split = profileData.Split (new Char[] { '!' });
	
		// Index 0 is the level, 1 the remaining time and 3 the winner flag, which is true only for
		// 1; index 2 is not read. int.Parse throws if a stored field is not a number.
		level = int.Parse (split [0]);
		// Step follows level: 1–5 gives 1, 6–15 gives 2, 16–35 gives 3, and 36 up gives 4. A level
		// of 0 or below leaves step unchanged.
		if (level >= 1 && level <= 5)
			step = 1;
		if (level >= 6 && level <= 15)
			step = 2;
		if (level >= 16 && level <= 35)
			step = 3;
		if (level >= 36)
			step = 4;
		
		remainTime = int.Parse (split [1]);
		
		if (int.Parse (split [3]) == 1) {
			winner = true;
		} else {
			winner = false;
		}
		// The coin display is refreshed only when a CoinPanel exists in the current scene.
		if(coinManager != null)
			coinManager.SetCoin (coin);
	}
	public void GetCharacterStatus()
	{
		// Creates the default "1!0!0" record when missing; parsing expects at least three
		// '!'-separated parts.
		if (!PlayerPrefs.HasKey ("CharacterStatus")) {
			PlayerPrefs.SetString ("CharacterStatus", Hashing.Encrypt ("1!0!0", true));
		}
		String[] split =  Hashing.Decrypt (PlayerPrefs.GetString ("CharacterStatus"), true).Split (new Char[] { '!' });
		if (split [1] == "1") {
			character2Status = 1;
		} else {
			Character2Status = 1;
		}
		if (split [2] == "1") {
			character3Status = 1;
		} else {
			Character3Status = 1;
		}
	}
		public void SaveProfileData()
		{
		int getWinner;
		if (winner)
			getWinner = 1;
		else
			getWinner = 0;
		// Index 2 is always written as 107, and LoadProfileData does not read it; e.g. level 12,
		// time 30, winner gives "12!30!107!1".
		String savedata = Level.ToString() + "!"+remainTime.ToString()+"!107!"+getWinner.ToString ();

		PlayerPrefs.SetString ("ProfileData"+CharacterID.ToString(), Hashing.Encrypt (savedata, true));
		}

	public void SaveCoin()
	{
		PlayerPrefs.SetString ("Coin", Hashing.Encrypt (coin.ToString(), true));
		// Also refreshes the display, so a CoinPanel must exist in the scene, since coinManager is
		// used here without a null check.
		coinManager.SetCoin (coin);
	}
	public int GetLife()
	{
		
		// The marker string saved by PreLoadLevel.BuyGame overrides the stored value with a fixed
		// 25. Otherwise the tmp1 value is used, or 0 when it is absent.
		if (GetPlayerName () == "$FD%gly146!@1269$5$FXdfzdNw>#@!") {
			return 25;
		}
		if (PlayerPrefs.HasKey ("tmp1")) {
			return int.Parse (Hashing.Decrypt (PlayerPrefs.GetString ("tmp1"), true));
		} else {
			return 0;
		}
	}
	public void SetLife(int no)
	{
		PlayerPrefs.SetString ("tmp1", Hashing.Encrypt (no.ToString (), true));
	}
	
	public void SaveDress()
	{
		// Stored per character under tmp2 plus the id, as seven '-'-separated numbers in the order
		// LoadDress reads them, e.g. "1-1-1-1-1-1-1".
		String key = "tmp2" + characterID.ToString ();

		string label = pirhan.ToString () + "-" + shalvar.ToString () + "-" + kafsh.ToString () + "-" + sak.ToString () + "-" + ghomghomeh.ToString () + "-" + tatoo.ToString () + "-" + ahang.ToString ();
		PlayerPrefs.SetString (key, Hashing.Encrypt (label, true));
	}
	public void LoadDress()
	{
		// Without a saved record all seven items default to 1; a saved record must have at least
		// seven numeric parts.
		if (PlayerPrefs.HasKey ("tmp2"+characterID.ToString())) {
			string[] split =  Hashing.Decrypt (PlayerPrefs.GetString ("tmp2"+characterID.ToString()), true).Split (new Char[] { '-' });

			pirhan = int.Parse (split [0]);
			shalvar = int.Parse (split [1]);
			kafsh = int.Parse (split [2]);
			sak = int.Parse (split [3]);
			ghomghomeh = int.Parse (split [4]);
			tatoo = int.Parse (split [5]);
			ahang = int.Parse (split [6]);
		} else {
			pirhan = 1;
			shalvar = 1;
			kafsh = 1;
			sak = 1;
			ghomghomeh = 1;
			tatoo = 1;
			ahang = 1;
		}
	}


		public CoinManager c;

}
