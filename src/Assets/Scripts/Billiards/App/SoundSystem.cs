/*
 * Plays short game sounds through a native Android audio call and reuses a pool of players for
 * each sound name. Init creates players ahead of time for every named sound. PlaySound takes a
 * player from that name's queue, or builds a new one, then sets volume and pan, plays it and puts
 * it back in the queue soon after the clip's length. The ball-event helpers turn a ball's X
 * position and collision impulse into pan and volume. The settings' sound toggle or a 50 ms filter
 * per name can make PlaySound return null instead of a player.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using Assets.Scripts.Billiards.Modules.Preloader;
using Assets.Scripts.Billiards.Modules.Settings;
using Assets.Scripts.Billiards.Modules.Table.Model;
using Assets.Scripts.Common.Helpers;
using System;

namespace Assets.Scripts.Billiards.App {
	public class GDAudioSource {
		GDAudioSource (AudioSource audioSource) {
			this.audioSource = audioSource;
		}

		GDAudioSource (AudioSource audioSource, int soundId) {
			this.audioSource = audioSource;
			this.soundId = soundId;
		}

		private AudioSource audioSource {
			get;
			set;
		}

		public float length {
			get {
				return audioSource.clip.length;
			}
		}


		/// <summary>
		/// Builds a child GameObject with an AudioSource, but the clip only supplies the length;
		/// playback uses the native id stored under the same name. Both dictionary lookups throw if
		/// the name is missing.
		/// </summary>
		public static GDAudioSource Create (string soundName, BilliardsAssetManager assetManager, Transform parentTransform) {
			var clipHolder = new GameObject ();
			clipHolder.transform.parent = parentTransform;

			var audioSource = clipHolder.AddComponent<AudioSource> ();

			audioSource.bypassEffects = true;
			audioSource.bypassReverbZones = true;
			audioSource.bypassListenerEffects = true;

			audioSource.clip = assetManager.AudioClipsDictionary [soundName];
			int sound = assetManager.AndroidAudioClipsDictionary [soundName];

			return new GDAudioSource (audioSource, sound);
		}

		private int soundId {
			get;
			set;
		}

		private int streamId {
			get;
			set;
		}

		public bool enabled {
			get;
			set;
		}

		public float panStereo {
			get;
			set;
		}

		public float volume {
			get;
			set;
		}

		/// <summary>
		/// Pan splits the volume between the two channels: pan 0.5 at volume 0.8 gives 0.4 on the
		/// left and 1.2 on the right. The returned stream id is kept so that Stop can halt this
		/// playback.
		/// </summary>
		public void Play () {
			float volumeLeft = 1 - panStereo;
			float volumeRight = 1 + panStereo;

			volumeLeft *= volume;
			volumeRight *= volume;

			streamId = AndroidNativeAudio.play (soundId, volumeLeft, volumeRight, 1, 0, 1f);
		}

		public void Stop () {
			AndroidNativeAudio.stop (streamId);
		}
	}

	public class SoundSystem : StrangeBehaviour, IBindable {
		[Inject]
		public SettingsModel SettingsModel { get; set; }

		[Inject]
		public BilliardsAssetManager AssetManager { get; set; }

		GDAudioSource lowTimeAudioSource;

		/// <summary>
		/// Queues of idle players, one per sound name; a player is out of its queue while it is
		/// playing.
		/// </summary>
		Dictionary<string, Queue<GDAudioSource>> audioSourcePool =  new Dictionary<string, Queue<GDAudioSource>>();
		/// <summary>
		/// Time of the last accepted play for each sound name, read and updated by CanPlaySound.
		/// </summary>
		Dictionary<string, DateTime> playbackFilter = new Dictionary<string, DateTime>();

		public SoundSystem () {
		}

		/// <summary>
		/// Must run only once: CacheSoundClips uses Dictionary.Add, which throws if a name is
		/// already pooled.
		/// </summary>
		public void Init () {
			CacheSoundClips ("ball_hits_ball", 4);
			CacheSoundClips ("ball_hits_ramp", 4);
			CacheSoundClips ("ball_sunk", 3);
			CacheSoundClips ("cue_hits_ball");
			CacheSoundClips ("time_ticking");
			CacheSoundClips ("players_turn");
			CacheSoundClips ("victory");
			CacheSoundClips ("defeat");
			CacheSoundClips ("power_activate");
			CacheSoundClips ("game_start");
			CacheSoundClips ("click");
			CacheSoundClips ("chat_pop");
		}

		public void PlayHitBallSound (BallModel ball) {
			// Pan is X divided by 1.5, so X = 0.75 gives pan 0.5; the collision impulse is passed
			// on as the volume unchanged.
			float pan = (float)ball.X / 1.5f;
			PlaySound ("ball_hits_ball", (float)ball.CollisionImpulse, pan);
		}

		public void PlayHitBandSound (BallModel ball) {
			float pan = (float)ball.X / 1.5f;
			PlaySound ("ball_hits_ramp", (float)ball.CollisionImpulse, pan);
		}

		public void PlayStrikeCueSound (BallModel ball, float force) {
			// The volume is force times three and is not clamped, so a force of 0.5 gives 1.5.
			float volume = force * 3;

			float pan = (float)ball.X / 1.5f;
			PlaySound ("cue_hits_ball", volume, pan);
		}

		public void PlayBallSunkSound (BallModel ball) {
			// Clamped to the range 0.1 to 1: an impulse of 0.02 gives 0.06, which is raised to
			// 0.1, and an impulse of 0.5 gives 1.5, which is lowered to 1.
			float volume = (float)Math.Max (0.1f, Math.Min (1.0f, ball.CollisionImpulse * 3));
			float pan = (float)ball.X / 1.5f;

			PlaySound ("ball_sunk", volume, pan);
		}

		public void PlayLowTimeSound () {
			// Stores null when sound is off or the filter rejects the call; StopLowTimeSound
			// checks for that case.
			lowTimeAudioSource = PlaySound ("time_ticking");
		}

		public void StopLowTimeSound () {
			if (lowTimeAudioSource != null) {
				lowTimeAudioSource.Stop ();
				lowTimeAudioSource = null;
			}
		}

		public GDAudioSource PlaySound (string soundName, float volume = 1f, float pan = 0f, float delay = 0f) {
			GDAudioSource source = null;
			// The check short-circuits, so with sound off CanPlaySound is never called and the
			// filter's timestamp does not move.
			if (!SettingsModel.SoundEnabled || !CanPlaySound (soundName)) {
				return source;
			}

			if (!audioSourcePool.ContainsKey (soundName)) {
				audioSourcePool [soundName] = new Queue<GDAudioSource> ();
			}
			if (audioSourcePool [soundName].Count > 0) {
				source = audioSourcePool [soundName].Dequeue ();
			} else {
				source = CreateClipPlayer (soundName);
			}

			source.enabled = true;
			source.volume = volume;
			source.panStereo = pan;

			source.Play ();

			// The player goes back into its queue 0.1 s after the clip length, even if it was
			// stopped earlier.
			DOVirtual.DelayedCall (source.length + 0.1f, () => {
				source.enabled = false;
				audioSourcePool [soundName].Enqueue (source);
			});

			return source;
		}


		void CacheSoundClips (string soundName, int count = 1) {
			audioSourcePool.Add (soundName, new Queue<GDAudioSource> ());
			for (int i = 0; i < count; i++) {
				audioSourcePool [soundName].Enqueue (CreateClipPlayer (soundName));
			}
		}

		GDAudioSource CreateClipPlayer (string soundName) {
			return GDAudioSource.Create (soundName, AssetManager, transform);
		}

		bool CanPlaySound (string soundName) {
			if (playbackFilter.ContainsKey (soundName)) {
				// A second request for the same name within 50 ms is dropped; the timestamp only
				// moves when a play is accepted.
				if ((DateTime.Now - playbackFilter [soundName]).TotalMilliseconds < 50) {
					return false;
				}
			}

			playbackFilter [soundName] = DateTime.Now;

			return true;
		}
	}
}
