/*
 * Plays a video file through a MediaPlayerCtrl on a canvas that is shown during playback. Awake
 * hides the canvas and hooks the end and error events, which hide it again and clear isRunning.
 * With willWait set, Run waits while the player reports PLAYING.
 */
using UnityEngine;

namespace AC
{
	public class ActionPlayEasyMovieTexture : Action
	{
		public string videoPath;
		public GameObject movieCanvas;
		public MediaPlayerCtrl mediaCtrl;
		
		public ActionPlayEasyMovieTexture ()
		{
			this.category = ActionCategory.ThirdParty;
			this.title = "EasyMovieTexture/Play";
		}
		
		public override float Run ()
		{
			// isRunning is set inside PlayVideo, so with no player it stays false and the list goes
			// on after the pause.
			if (isRunning == false) {
				
				if(mediaCtrl != null)
				{
					PlayVideo();
				}

				return defaultPauseTime;
			} else {
				// Without willWait the action ends on the second call even though the video keeps
				// playing.
				bool isPlaying = willWait && mediaCtrl.GetCurrentState () == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING;

				if (isPlaying) {
					return defaultPauseTime;	
				}
				
				isRunning = false;
				return 0;
			}
		}

		void Awake()
		{
			if (movieCanvas != null) {
				movieCanvas.SetActive (false);
			}

			// Events are hooked only when a player and a non-empty path both exist, so an empty
			// path leaves the canvas visible after the end of playback.
			if (mediaCtrl != null && ! string.IsNullOrEmpty (videoPath)) {
				mediaCtrl.OnEnd += OnVideoEnd;
				mediaCtrl.OnVideoError += OnVideoError;
			}
		}

		void OnVideoEnd ()
		{
			isRunning = false;
			movieCanvas.SetActive (false);
		}

		void OnVideoError (MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCode , MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCodeExtra)
		{
			isRunning = false;
			movieCanvas.SetActive (false);
		}

		void PlayVideo()
		{
			isRunning = true;
			// Sets the file name before calling Play, since the player reads it from that field.
			mediaCtrl.m_strFileName = videoPath;
			mediaCtrl.Play ();
			
			movieCanvas.SetActive(true);	
		}

		public override void Skip ()
		{
			// Stops playback before hiding the canvas; OnVideoEnd also clears isRunning, so the
			// skipped action is treated as finished.
			base.Skip ();
			
			if (mediaCtrl != null)
				mediaCtrl.Stop ();
			OnVideoEnd ();
		}
	}
}
