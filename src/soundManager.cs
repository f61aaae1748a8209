/*
 * Central audio control over five sources. Update restarts the theme and crowd clips whenever they
 * stop, so both loop without end, and stopCrowd and playCrowd only swap their volume balance. The
 * kick, goal and whistle sounds play as one-shots, and mute or unmute toggles all five sources and
 * saves "soundOnOff" to PlayerPrefs.
 */
using UnityEngine;


/*
 * class to handle audio settings
 * 
 * */


[RequireComponent(typeof(AudioSource))]
public class soundManager : MonoBehaviour {
	public AudioClip impact;
	public AudioClip crowd;
	public AudioClip whistle;
	public AudioClip goal;
	public AudioClip Theme;

	public AudioSource audioKick;
	public AudioSource audioCrowd;
	public AudioSource whistleSource;
	public AudioSource goalSource;
	public AudioSource ThemeSource;
	private float time;
	public int soundOnOff;
	public bool themeVsCrowd;

	/// <summary>
	/// Assigned in Awake so other components can trigger sounds; the last instance to wake is kept.
	/// </summary>
	public static soundManager instance{get; private set;}
	void Awake(){
		soundManager.instance = this;
	}
	// Use this for initialization
	void Start () {
		audioCrowd.clip = crowd;
		ThemeSource.clip = Theme;
		soundOnOff = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// Muting does not stop playback, so these restarts continue while the audio is muted.
		if (!ThemeSource.isPlaying) {
			ThemeSource.clip = Theme;
			ThemeSource.Play ();
		}
		if (!audioCrowd.isPlaying) {
			audioCrowd.clip = crowd;
			audioCrowd.Play ();
		}
	}
	public void stopCrowd(){
		audioCrowd.volume =0.1f;
		ThemeSource.volume =1.0f;
	}
	public void playCrowd(){
		audioCrowd.volume =1.0f;
		ThemeSource.volume =0.1f;
	}
	public void playTheme(){
		ThemeSource.PlayOneShot (Theme , 0.1f);
	}
	public void play(){
		audioKick.PlayOneShot (impact, 1f);
	}
	public void goalPlay(){
		goalSource.PlayOneShot (goal, 1f);
	}
	public void whistlePlay(){
		whistleSource.PlayOneShot (whistle , 0.7f);
	}
	public void whistleStop(){
		// Stop halts every clip on this source, including any one-shot whistle still playing.
		whistleSource.Stop ();
	}
	public void muteAudio(){
		
		audioKick.mute = true;
		audioCrowd.mute = true;
		whistleSource.mute = true;
		goalSource.mute = true;
		ThemeSource.mute = true;
		soundOnOff = 0;
		PlayerPrefs.SetInt("soundOnOff" , 0);
	}
	public void unmuteAudio(){
		audioKick.mute = false;
		audioCrowd.mute = false;
		whistleSource.mute = false;
		goalSource.mute =false;
		ThemeSource.mute =false;
		soundOnOff = 1;
		PlayerPrefs.SetInt("soundOnOff" , 1);
	}
}
