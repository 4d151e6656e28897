/*
 * Plays a looping wind track from Awake and, starting 15 seconds after Start, cycles three music
 * clips in the order acoustic3, acoustic2, acoustic1, waiting TIME_BETWEEN_SONGS seconds after
 * each song ends. Song state is kept in two timestamps where NaN means unset: startedPlayingSong
 * while a song runs, and songEnded during the gap.
 */
using UnityEngine;
using System.Collections;

public class AudioPlayer : MonoBehaviour {
	public const float TIME_BETWEEN_SONGS = 20f;
	public const float WIND_VOLUME = 0.7f;
	public const float MUSIC_VOLUME = 0.2f;

	private AudioSource windSound;
	private AudioSource bgMusic;
	public AudioClip wind;
	public AudioClip acoustic1;
	public AudioClip acoustic2;
	public AudioClip acoustic3;

	private float songEnded;
	private float startedPlayingSong;
	private ArrayList musicClips;
	private int nextClip;
	private float firstSongTimer;
	private bool hasPlayedFirstSong;

	void Awake () {
		windSound = gameObject.AddComponent<AudioSource>();
		windSound.loop = true;
		windSound.playOnAwake = true;
		windSound.clip = wind;
		windSound.maxDistance = 1000;
		windSound.minDistance = 0;
		windSound.volume = WIND_VOLUME;
		windSound.Play();

		bgMusic = gameObject.AddComponent<AudioSource>();
		bgMusic.loop = false;
		bgMusic.playOnAwake = false;
		bgMusic.maxDistance = 1000;
		bgMusic.minDistance = 0;
		bgMusic.volume = MUSIC_VOLUME;

		musicClips = new ArrayList();
		musicClips.Add(acoustic3);
		musicClips.Add(acoustic2);
		musicClips.Add(acoustic1);
		nextClip = 0;
	}

	void Start () {
		firstSongTimer = 15;
		hasPlayedFirstSong = false;
	}

	void Update () {

		if (!hasPlayedFirstSong) {
			firstSongTimer -= Time.deltaTime;
		}

		if (!hasPlayedFirstSong && firstSongTimer < 0) {
			hasPlayedFirstSong = true;
			PlayNextSong();
		}

		bool isPlaying = isPlayingSong();
		if (!isPlaying && Time.time - songEnded > TIME_BETWEEN_SONGS) {
			PlayNextSong();
			isPlaying = isPlayingSong();
		}
		// Records the end time once. songEnded is NaN only right after PlayNextSong, so the gap
		// timer starts on the first frame the song is found finished.
		if (!isPlaying && float.IsNaN(songEnded)) {
			songEnded = Time.time;
			startedPlayingSong = float.NaN;
		}
	}

	private bool isPlayingSong(){
		// nextClip already points past the playing clip, so this steps back one with wraparound:
		// nextClip 0 means the last entry (index 2) is the current song.
		int actualNextClip = nextClip-1;
		if (actualNextClip < 0) {
			actualNextClip = musicClips.Count-1;
		}
		float duration = ((AudioClip)(musicClips[actualNextClip])).length;
		if ((!float.IsNaN(songEnded) && float.IsNaN(startedPlayingSong))
			|| (!float.IsNaN(startedPlayingSong) && (Time.time - startedPlayingSong) > duration)
			) {
			return false;
		}
		else {
			return true;
		}
	}

	private void PlayNextSong(){
		bgMusic.clip = (AudioClip)(musicClips[nextClip]);
		bgMusic.Play();
		nextClip++;
		if (nextClip > musicClips.Count-1) {
			nextClip = 0;
		}
		songEnded = float.NaN;
		startedPlayingSong = Time.time;
	}
}
