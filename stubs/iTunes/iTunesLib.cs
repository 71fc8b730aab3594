// The members of the iTunes type library (iTunesLib) that the media-player adapter calls, and a
// stand-in iTunes application for machines without iTunes: CreateObject("iTunes.Application")
// gives this class under Mono. Its player state is the file $TMPDIR/itunes-standin/state
// ("playing" or "paused"), and each Play and Pause is appended to $TMPDIR/itunes-standin/log.
using System.IO;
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
        private static string folder()
        {
            string hStrFolder = Path.Combine(Path.GetTempPath(), "itunes-standin");
            Directory.CreateDirectory(hStrFolder);
            return hStrFolder;
        }

        private static void set(string f_hStrState, string f_hStrAction)
        {
            File.WriteAllText(Path.Combine(folder(), "state"), f_hStrState + "\n");
            File.AppendAllText(Path.Combine(folder(), "log"), f_hStrAction + "\n");
        }

        public ITPlayerState PlayerState
        {
            get
            {
                string hStrFile = Path.Combine(folder(), "state");
                bool boPlaying = File.Exists(hStrFile) && File.ReadAllText(hStrFile).StartsWith("playing");
                return boPlaying ? ITPlayerState.ITPlayerStatePlaying : ITPlayerState.ITPlayerStateStopped;
            }
        }

        public void Play()
        {
            set("playing", "play");
        }

        public void Pause()
        {
            set("paused", "pause");
        }
    }
}
