using UnityEngine;
using System.Collections.Generic;

namespace TCore {
	public class SoundManager {
		static AudioSource musicSource;
		static AudioSource soundSource;
		static Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

		#region --Music--

		public static void PlayHomeBG(){ PlayMusic("HomeBG"); }
		public static void PlayMainBG(){ PlayMusic("MainBG"); }
		public static void PlayMain2BG(){ PlayMusic("Main2BG"); }

		public static void StopHomeBG(){ StopMusic("HomeBG"); }
		public static void StopMainBG(){ StopMusic("MainBG"); }
		public static void StopMain2BG(){ StopMusic("Main2BG"); }
		public static void StopGameWin(){ StopMusic("GameWin"); }

		//music is on unless its setting is 1
		static void PlayMusic(string tune){
			AudioSource music = Source(true);
			if(PlayerPrefs.GetInt(EncryptManager.getInstance().decode("JRQaDQYzBAkQDQ=="))==1){
				music.Stop();
			}else if(!music.isPlaying || music.clip.name != tune){
				music.Stop();
				music.clip = Clip(tune);
				music.loop = true;
				music.Play();
			}//end if(PlayerPrefs.GetInt(ConstantDefine.MUSIC_GAME)==1)
		}//end PlayMusic

		static void StopMusic(string tune){
			AudioSource music = Source(true);
			if(music.isPlaying && music.clip.name == tune){
				music.Stop();
			}//end if(music.isPlaying && music.clip.name == tune)
		}//end StopMusic

		#endregion

		#region --Sound--

		public static void PlayClickButton(){ PlaySound("ClickButton"); }
		public static void PlayShowPopup(){ PlaySound("ShowPopup"); }
		public static void SoundEnemyShow(){ PlaySound("EnemyShow"); }
		public static void SoundBullet_Enemy(){ PlaySound("Bullet_Enemy"); }
		public static void SoundEnemyDie(){ PlaySound("EnemyDie"); }
		public static void SoundBossDie(){ PlaySound("BossDie"); }
		public static void SoundItemShow(){ PlaySound("ItemShow"); }
		public static void SoundPlayerShow(){ PlaySound("PlayerShow"); }
		public static void SoundPlayer_Enemy(){ PlaySound("Player_Enemy"); }
		public static void SoundPlayer_Item(){ PlaySound("Player_Item"); }
		public static void SoundPlayerDie(){ PlaySound("PlayerDie"); }
		public static void SoundGameLose(){ PlaySound("GameLose"); }
		public static void SoundScore(){ PlaySound("Score"); }

		//sound is on unless its setting is 1
		static void PlaySound(string sound){
			if(PlayerPrefs.GetInt(EncryptManager.getInstance().decode("Ow4cCgEzBAkQDQ=="))!=1){
				Source(false).PlayOneShot(Clip(sound));
			}//end if(PlayerPrefs.GetInt(ConstantDefine.SOUND_GAME)!=1)
		}//end PlaySound

		#endregion

		//the two sources sit on one object that stays from scene to scene
		static AudioSource Source(bool music){
			if(musicSource == null){
				GameObject go = new GameObject("SoundManager");
				Object.DontDestroyOnLoad(go);
				musicSource = go.AddComponent<AudioSource>();
				soundSource = go.AddComponent<AudioSource>();
			}//end if(musicSource == null)
			return music ? musicSource : soundSource;
		}//end Source

		//the game's audio files are missing: each clip is blank
		static AudioClip Clip(string name){
			if(!clips.ContainsKey(name)){
				clips[name] = AudioClip.Create(name, 1, 1, 44100, false);
			}//end if(!clips.ContainsKey(name))
			return clips[name];
		}//end Clip
	}//end class SoundManager
}
