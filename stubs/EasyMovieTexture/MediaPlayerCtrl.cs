// Stand-in for EasyMovieTexture's MediaPlayerCtrl (a video player), not the player itself: a video
// player is a device. Play of a file that does not exist reports an error on the next frame; an
// existing one is PLAYING until Stop() or until the host ends it with End(), which raises OnEnd.
using System.IO;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE
    {
        NOT_READY,
        END,
        PLAYING,
        STOPPED,
        ERROR
    }

    public enum MEDIAPLAYER_ERROR
    {
        MEDIAPLAYER_ERROR_UNKNOWN,
        MEDIAPLAYER_ERROR_IO
    }

    public delegate void VideoEnd();

    public delegate void VideoError(MEDIAPLAYER_ERROR errorCode, MEDIAPLAYER_ERROR errorCodeExtra);

    public string m_strFileName;
    public VideoEnd OnEnd;
    public VideoError OnVideoError;

    MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;
    bool errorPending;

    public MEDIAPLAYER_STATE GetCurrentState()
    {
        return state;
    }

    public void Play()
    {
        errorPending = !File.Exists(m_strFileName);
        state = errorPending ? MEDIAPLAYER_STATE.ERROR : MEDIAPLAYER_STATE.PLAYING;
    }

    public void Stop()
    {
        state = MEDIAPLAYER_STATE.STOPPED;
    }

    /// <summary>The host's call: the video has played to its end.</summary>
    public void End()
    {
        state = MEDIAPLAYER_STATE.END;
        if (OnEnd != null)
            OnEnd();
    }

    void Update()
    {
        if (!errorPending)
            return;
        errorPending = false;
        if (OnVideoError != null)
            OnVideoError(MEDIAPLAYER_ERROR.MEDIAPLAYER_ERROR_IO, MEDIAPLAYER_ERROR.MEDIAPLAYER_ERROR_UNKNOWN);
    }
}
