/*
 * Plays named sound effects, music and voice lines on three AudioSources from one instance that
 * survives scene loads. Clips are set in the inspector as arrays paired by index with name arrays,
 * and Start turns each pair into a lookup table that other scripts query by name through the Play
 * methods.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
	public static AudioController Singleton;

	public AudioClip[] audioFxArray, audioMusicArray, audioVoiceArray;
	public string[] audioFxNames, audioMusicNames, audioVoiceNames;

	public System.Collections.Generic.Dictionary<string,AudioClip> audioListFx = new System.Collections.Generic.Dictionary<string, AudioClip>();
	public System.Collections.Generic.Dictionary<string,AudioClip> audioListMusics = new System.Collections.Generic.Dictionary<string, AudioClip>();
	public System.Collections.Generic.Dictionary<string,AudioClip> audioListVoice = new System.Collections.Generic.Dictionary<string, AudioClip>();

	public AudioSource sfx,music,voice;


	void Awake ()
	{
		// Only the first instance becomes the singleton and is kept alive across loads; a later copy,
		// such as the menu's on a return to it, destroys itself.
		if(Singleton == null){
			Singleton = this;
			DontDestroyOnLoad(gameObject);
		}else{
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start ()
	{
		// Entry i of each name array labels clip i. A repeated name makes Add throw, and the
		// tables stay empty until this has run.
		for(int i = 0; i<audioFxArray.Length; i++){
			audioListFx.Add(audioFxNames[i],audioFxArray[i]);
		}

		for(int i = 0; i<audioMusicArray.Length; i++){
			audioListMusics.Add(audioMusicNames[i],audioMusicArray[i]);
		}

		for(int i = 0; i<audioVoiceArray.Length; i++){
			audioListVoice.Add(audioVoiceNames[i],audioVoiceArray[i]);
		}
	}

	/// <summary>
	/// Assigning the clip replaces whatever the source was playing, and an unknown name throws
	/// KeyNotFoundException.
	/// </summary>
	public void PlayEffectFx(string p_effect){
		sfx.clip = audioListFx[p_effect];
		sfx.Play();
	}

	public void PlayMusic(string p_music){
		music.clip = audioListMusics[p_music];
		music.Play();
	}

	public void PlayVoice(string p_voice){
		voice.clip = audioListVoice[p_voice];
		voice.Play();
	}


	public void StopMusic(){
		music.Stop();
	}

	public void StopAll(){
		music.Stop();
		sfx.Stop();
		voice.Stop();
	}




}
