// The members of the iTunes type library (iTunesLib) that the media-player adapter calls, and a
// stand-in iTunes application for machines without iTunes: CreateObject("iTunes.Application")
// gives this class under Mono. It keeps the player state that Play and Pause change.
using System.Runtime.InteropServices;

namespace iTunesLib
{
    public enum ITPlayerState
    {
        ITPlayerStateStopped = 0,
        ITPlayerStatePlaying = 1
    }

    public interface IiTunes
    {
        ITPlayerState PlayerState { get; }
        void Play();
        void Pause();
    }

    [ProgId("iTunes.Application")]
    public class iTunesApp : IiTunes
    {
        /// <summary>
        /// The state a test or the control file starts the player in.
        /// </summary>
        public static ITPlayerState ms_eState = ITPlayerState.ITPlayerStateStopped;

        public ITPlayerState PlayerState
        {
            get { return ms_eState; }
        }

        public void Play()
        {
            ms_eState = ITPlayerState.ITPlayerStatePlaying;
        }

        public void Pause()
        {
            ms_eState = ITPlayerState.ITPlayerStateStopped;
        }
    }
}
