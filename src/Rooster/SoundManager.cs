using System;
using UnityEngine;

namespace Rooster {
	/// <summary>
	/// Music and sounds, kept across scenes; whether each is on is saved in PlayerPrefs.
	/// </summary>
	public class SoundManager : SingletonGame<SoundManager> {
		const string MUSIC = "Music";
		const string SOUND = "Sound";
		public AudioSource music, sound;

		public override void Awake() {
			base.Awake();
			DontDestroyOnLoad(gameObject);
			music = gameObject.AddComponent<AudioSource>();
			music.loop = true;
			sound = gameObject.AddComponent<AudioSource>();
		}

		public void MusicOn() {
			PlayerPrefs.SetInt(MUSIC, 1);
		}

		public void SoundOn() {
			PlayerPrefs.SetInt(SOUND, 1);
		}

		public void PlayMusic(string name) {
			if (!IsOn(MUSIC)) return;
			music.clip = Resources.Load<AudioClip>(name);
			music.Play();
		}

		public void StopAllMusic() {
			music.Stop();
		}

		public void PlaySound(string name) {
			if (IsOn(SOUND)) sound.PlayOneShot(Resources.Load<AudioClip>(name));
		}

		/// <summary>
		/// The callback runs after the delay whether sound is on or not.
		/// </summary>
		public void PlaySound(string name, float delay, Action callback) {
			PlaySound(name);
			Run.After(delay, callback);
		}

		public void StartMusic_ToolKit2D(tk2dSprite sprite, string onName, string offName) {
			Show(sprite, MUSIC, onName, offName);
		}

		public void StartSound_Toolkit2D(tk2dSprite sprite, string onName, string offName) {
			Show(sprite, SOUND, onName, offName);
		}

		/// <summary>
		/// Toggles the music and shows it; turning it off stops what plays.
		/// </summary>
		public void ButtonMusic_Toolkit2D(tk2dSprite sprite, string onName, string offName) {
			Toggle(MUSIC);
			Show(sprite, MUSIC, onName, offName);
			if (!IsOn(MUSIC)) StopAllMusic();
		}

		public void ButtonSound_Toolkit2D(tk2dSprite sprite, string onName, string offName) {
			Toggle(SOUND);
			Show(sprite, SOUND, onName, offName);
		}

		bool IsOn(string key) {
			return PlayerPrefs.GetInt(key) == 1;
		}

		void Toggle(string key) {
			PlayerPrefs.SetInt(key, IsOn(key) ? 0 : 1);
		}

		void Show(tk2dSprite sprite, string key, string onName, string offName) {
			sprite.SetSprite(IsOn(key) ? onName : offName);
		}
	}
}
