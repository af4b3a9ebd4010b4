/*
 * Central audio player: a single persistent instance, reachable through the static _instance,
 * holds two AudioSources and the clip sets assigned in the Inspector. Music goes through
 * musicAudioSource: changeTrack swaps the clip and hands off to playMusic, which starts it only
 * when the saved music setting is on. Each effect method first reads the saved sound setting and,
 * when it is on, fires a one-shot on soundAudioSource at the caller's volume. Methods backed by an
 * array pick a random clip, so repeated events can vary. Callers such as UiMAnager reach it
 * through _instance, so it must have woken before they call.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

	#region Managers

	[Header ("Managers")]
	public static SoundManager _instance;

	#endregion

	#region Audio Sources

	[Header ("Audio Sources")]
	public AudioSource soundAudioSource;
	/// <summary>
	/// Holds one clip at a time. changeTrack replaces it, and Play starts that clip again from its
	/// beginning.
	/// </summary>
	public AudioSource musicAudioSource;

	#endregion

	#region Tracks

	[Header ("Tracks")]
	public AudioClip[] gamePlayMusic;
	public AudioClip mainMenuMusic;
	public AudioClip levelSelectionMusic;

	#endregion

	#region Game Complete Sounds

	[Header ("Game Complete Sounds")]
	public AudioClip[] levelComplete;
	public AudioClip[] levelFail;

	#endregion

	#region Pop Ups

	[Header ("Pop Ups")]
	public AudioClip[] popUp;
	public AudioClip[] popDown;

	#endregion

	#region UI Sounds

	[Header ("UI Sounds")]
	public AudioClip[] buttons;
	public AudioClip[] coinsAdd;
	/// <summary>
	/// Single clips, unlike the arrays around them, are played exactly as assigned, with no random
	/// choice.
	/// </summary>
	public AudioClip coinsCount;
	public AudioClip coinsThrough;
	public AudioClip[] coinsSubtract;
	public AudioClip[] clock;
	public AudioClip[] customerEnter;
	public AudioClip[] customerLeave;

	#endregion

	#region Game Play Sounds

	[Header ("Game Play Sounds")]
	public AudioClip placePlate;
	public AudioClip itemCook;
	public AudioClip itemRecieve;
	public AudioClip itemBurnt;
	public AudioClip[] trash;
	public AudioClip itemPick;
	public AudioClip boiling;
	public AudioClip fryingComplete;
	public AudioClip frying;
	public AudioClip[] itemPlaced;
	public AudioClip itemTap;
	public AudioClip[] itemUnlock;
	public AudioClip wrongPick;
	public AudioClip pouring;
	public AudioClip ovenDoorOpen;
	public AudioClip ovenDoorClose;
	public AudioClip oven;
	public AudioClip saucePouring;
	public AudioClip itemThrow;
	public AudioClip truck;
	public AudioClip typing;
	public AudioClip dog;

	#endregion

	#region Voice Overs

	[Header ("Voice Overs")]
	public AudioClip[] maleWaiting;
	public AudioClip[] maleHappy;
	public AudioClip[] maleAngry;

	public AudioClip[] femaleWaiting;
	public AudioClip[] femaleHappy;
	public AudioClip[] femaleAngry;

	#endregion

	#region UnityMethods

	#region Awake

	/// <summary>
	/// The first SoundManager to wake claims _instance. Any later copy destroys its own GameObject,
	/// so the first one's sources and clips stay in use.
	/// </summary>
	void Awake ()
	{
		if (_instance == null) {

			_instance = this;

		} else {

			Destroy (gameObject);

		}

		// Keeps the object alive through scene loads, so _instance still points at a live
		// component after Application.LoadLevel.
		DontDestroyOnLoad (gameObject);
	}

	#endregion

	#endregion

	#region Play Music

	/// <summary>
	/// Reads the music switch from PlayerPrefs. A missing key counts as 1, so music is on until
	/// another value is stored. Any value other than 1 makes the call do nothing, and it does not
	/// stop a track that is already playing.
	/// </summary>
	public void playMusic ()
	{

		if (PlayerPrefs.GetInt (GameConstants.musicStatus, 1) == 1) {


			musicAudioSource.Play ();

		}

	}

	#endregion

	#region Change Track

	public void changeTrack (AudioClip track)
	{

		// The clip is assigned even when music is off, so a later playMusic call starts this track
		// rather than the previous one.
		musicAudioSource.clip = track;

		playMusic ();

	}

	#endregion

	#region Stop Music

	/// <summary>
	/// Stops the track regardless of the music setting. playMusic never stops a playing track by
	/// itself, so silencing one needs this call.
	/// </summary>
	public void stopMusic ()
	{

		musicAudioSource.Stop ();

	}

	#endregion

	#region Level Complete Sound

	/// <summary>
	/// This pattern is shared by every array-backed effect method below. The sound switch is read
	/// from PlayerPrefs with 1 as the default, an index is drawn, and the chosen clip is fired as a
	/// one-shot at the given volume.
	/// </summary>
	public void levelCompleteSound (float volume)
	{

		// A value other than 1, such as 0, skips the sound entirely. Nothing is queued for later.
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			// The int overload of Random.Range excludes its upper bound. With three clips, variant
			// is 0, 1 or 2 and never equals Length.
			int variant = Random.Range (0, levelComplete.Length);

			// volume multiplies the source's own volume. 1f, as passed by UiMAnager, plays at the
			// source's level, and 0.5f at half of it.
			soundAudioSource.PlayOneShot (levelComplete [variant], volume);			

		}

	}

	#endregion

	#region Level Fail Sound

	public void levelFailSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, levelFail.Length);

			soundAudioSource.PlayOneShot (levelFail [variant], volume);			

		}

	}

	#endregion

	#region Pop Up Sound

	public void popUpSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, popUp.Length);

			soundAudioSource.PlayOneShot (popUp [variant], volume);			

		}

	}

	#endregion

	#region Pop Down Sound

	public void popDownSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, popDown.Length);

			soundAudioSource.PlayOneShot (popDown [variant], volume);			

		}

	}

	#endregion

	#region Button Sound

	public void buttonSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			// Draws a fresh index on every call, so two quick button presses may pick the same
			// clip or different ones.
			int variant = Random.Range (0, buttons.Length);

			soundAudioSource.PlayOneShot (buttons [variant], volume);			

		}

	}

	#endregion

	#region Coins Add sound

	public void coinsAddSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, coinsAdd.Length);

			soundAudioSource.PlayOneShot (coinsAdd [variant], volume);			

		}

	}

	#endregion

	#region Coins Subtract sound

	public void coinsSubtractSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, coinsSubtract.Length);

			soundAudioSource.PlayOneShot (coinsSubtract [variant], volume);			

		}

	}

	#endregion

	#region Clock sound

	public void clockSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, clock.Length);

			soundAudioSource.PlayOneShot (clock [variant], volume);			

		}

	}

	#endregion

	#region Customer Enter Sound

	public void customerEnterSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, customerEnter.Length);

			soundAudioSource.PlayOneShot (customerEnter [variant], volume);			

		}

	}

	#endregion

	#region Customer Leave Sound

	public void customerLeaveSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, customerLeave.Length);

			soundAudioSource.PlayOneShot (customerLeave [variant], volume);			

		}

	}

	#endregion

	#region Coins Counting sound

	/// <summary>
	/// Single-clip methods skip the random draw and play the one assigned clip under the same sound
	/// switch.
	/// </summary>
	public void coinsCountSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (coinsCount, volume);			

		}

	}

	#endregion

	#region Maleh Waiting Sound

	/// <summary>
	/// Voice methods follow the same path as other effects and share soundAudioSource. A voice line
	/// can therefore overlap with game sounds, and turning off the sound switch also silences
	/// voices.
	/// </summary>
	public void maleWaitingSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, maleWaiting.Length);

			soundAudioSource.PlayOneShot (maleWaiting [variant], volume);			

		}

	}

	#endregion

	#region Male Happy Sound

	public void maleHappySound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, maleHappy.Length);

			soundAudioSource.PlayOneShot (maleHappy [variant], volume);			

		}

	}

	#endregion

	#region Male Angry Sound

	public void maleAngrySound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, maleAngry.Length);

			soundAudioSource.PlayOneShot (maleAngry [variant], volume);			

		}

	}

	#endregion

	#region Female Waiting Sound

	public void femaleWaitingSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, femaleWaiting.Length);

			soundAudioSource.PlayOneShot (femaleWaiting [variant], volume);			

		}

	}

	#endregion

	#region Female Happy Sound

	public void femaleHappySound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, femaleHappy.Length);

			soundAudioSource.PlayOneShot (femaleHappy [variant], volume);			

		}

	}

	#endregion

	#region Female Angry Sound

	public void femaleAngrySound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, femaleAngry.Length);

			soundAudioSource.PlayOneShot (femaleAngry [variant], volume);			

		}

	}

	#endregion


	#region Item Cook sound

	public void itemCookSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (itemCook, volume);			

		}

	}

	#endregion


	#region Item Burnt sound

	public void itemBurntSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (itemBurnt, volume);			

		}

	}

	#endregion


	#region Item Pick sound

	public void itemPickSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (itemPick, volume);			

		}

	}

	#endregion


	#region Item Unlock sound

	public void itemUnlockSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, itemUnlock.Length);

			soundAudioSource.PlayOneShot (itemUnlock [variant], volume);			

		}

	}

	#endregion

	#region Item Tap sound

	public void itemTapSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (itemTap, volume);			

		}

	}

	#endregion

	#region Trash sound

	public void trashSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, trash.Length);

			soundAudioSource.PlayOneShot (trash [variant], volume);			

		}

	}

	#endregion

	#region Wrong Pick sound

	public void wrongPickSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (wrongPick, volume);			

		}

	}

	#endregion


	#region Pouring sound

	public void pouringSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (pouring, volume);			

		}

	}

	#endregion

	#region Oven Door Open sound

	public void ovenDoorOpenSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (ovenDoorOpen, volume);			

		}

	}

	#endregion

	#region Oven Door Close sound

	public void ovenDoorCloseSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (ovenDoorClose, volume);			

		}

	}

	#endregion

	#region Oven sound

	public void ovenSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (oven, volume);			

		}

	}

	#endregion

	#region Sauce Pouring sound

	public void saucePouringSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (saucePouring, volume);			

		}

	}

	#endregion

	#region Item Throw sound

	public void itemThrowSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (itemThrow, volume);			

		}

	}

	#endregion


	#region Item Placed sound

	public void itemPlacedSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			int variant = Random.Range (0, itemPlaced.Length);

			soundAudioSource.PlayOneShot (itemPlaced [variant], volume);			

		}

	}

	#endregion

	#region Truck sound

	public void truckSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (truck, volume);			

		}

	}

	#endregion

	#region Frying sound

	/// <summary>
	/// Played as a one-shot like the others, so the clip runs once to its end. Nothing in this
	/// class loops it or stops it apart from the rest of soundAudioSource.
	/// </summary>
	public void fryingSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (frying, volume);			

		}

	}

	#endregion

	#region Boiling sound

	/// <summary>
	/// Same one-shot behaviour as frying. A long clip keeps playing even after the event that
	/// triggered it has ended.
	/// </summary>
	public void boilingSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (boiling, volume);			

		}

	}

	#endregion

	#region Coins Through sound

	public void coinsThroughSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (coinsThrough, volume);			

		}

	}

	#endregion

	#region Typing sound

	public void typingSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (typing, volume);			

		}

	}

	#endregion

	#region Dog sound

	public void dogSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (dog, volume);			

		}

	}

	#endregion

	#region Place Plate Sound

	public void placePlateSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (placePlate, volume);			

		}

	}

	#endregion

	#region Frying Complete Sound

	public void fryingCompleteSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (fryingComplete, volume);			

		}

	}

	#endregion

	#region Received Sound

	/// <summary>
	/// Like every single-clip method, this does nothing while the sound switch is off, and it never
	/// cuts short a sound already started.
	/// </summary>
	public void itemRecieveSound (float volume)
	{

		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1) {

			soundAudioSource.PlayOneShot (itemRecieve, volume);			

		}

	}

	#endregion

}
