/*
 * Defines the calls that each media-player adapter supports and a single shared manager that holds
 * a list of adapters and passes pause, play and log-manager calls on to them. getInstance creates
 * the manager on its first call, and the private constructor fills the list with whichever of two
 * adapters report themselves installed. updateMediaPlayerList rebuilds that list from feature
 * strings, and endConnectionWithMediaPlayers disposes each adapter that implements IDisposable and
 * then empties the list. Nothing is logged until setAsLogManager supplies a log manager, so the
 * constructor's own log calls write nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveLin;
using RalteRia;

public interface IMediaPlayerFunctions
{
    void pauseMedia();
    void playMedia();
    bool isRunning();
    /// <summary>
    /// Takes object. The manager passes its CLogManager through this parameter.
    /// </summary>
    void setAsLogManager(object f_hLogManager);
}

namespace VelveMex
{
    public class CMediaPlayerManager : IDisposable
    {
        /// <summary>
        /// Set on the first getInstance call and never cleared in this class, not even by Dispose.
        /// Later calls return the same object even after it has been disposed.
        /// </summary>
        private static CMediaPlayerManager ms_hActiveInstance;
        #region Members to be used only internally
        /// <summary>
        /// Can hold the same adapter more than once if updateMediaPlayerList receives a feature
        /// string twice. That adapter then gets each pause or play call twice.
        /// </summary>
        List<IMediaPlayerFunctions> m_hlstMediaPlayers;
        CLogManager m_hLogManager;
        /// <summary>
        /// Only writes two log entries. The adapters and the list are left alone here and are
        /// released by endConnectionWithMediaPlayers.
        /// </summary>
        private void releaseResources()
        {
            writeToLog("VelveMex::CMediaPlayerManager::~CMediaPlayerManager", "Start");
            writeToLog("VelveMex::CMediaPlayerManager::~CMediaPlayerManager", "End");
        }
        #endregion Memebers to be used only internally

        #region Exported functions that can be used by other modules
        public static CMediaPlayerManager getInstance()
        {
            //Check for singleton pattern whether the  object is already created
            if (null == ms_hActiveInstance)
            {
                //object is not created create it
                ms_hActiveInstance = new CMediaPlayerManager();
            }
            return ms_hActiveInstance;
        }
        /// <summary>
        /// Only the adapters in the list at this moment receive the log manager. Adapters added by
        /// a later updateMediaPlayerList are not given it by this class.
        /// </summary>
        public void setAsLogManager(CLogManager f_hLogManager)
        {
            m_hLogManager = f_hLogManager;
            foreach (IMediaPlayerFunctions lItrMediaPlayer in m_hlstMediaPlayers)
            {
                lItrMediaPlayer.setAsLogManager(f_hLogManager);
            }
        }
		 
		/// <summary>
        /// Paused the currently playing music
        /// </summary>
        public void pauseMedia()
        {
            writeToLog("VelveMex::CMediaPlayerManager::pauseMedia", "Start");
            foreach (IMediaPlayerFunctions lItrMediaPlayer in m_hlstMediaPlayers)
            {
                // An adapter whose isRunning returns false gets no pause call, so only players
                // that are already running are touched.
                if (lItrMediaPlayer.isRunning())
                {
                    lItrMediaPlayer.pauseMedia();
                }
            }
            writeToLog("VelveMex::CMediaPlayerManager::pauseMedia", "End");
        }

        /// <summary>
        /// Resumes playing the music
        /// </summary>
        public void playMedia()
        {
            writeToLog("VelveMex::CMediaPlayerManager::playMedia", "Start");
            foreach (IMediaPlayerFunctions lItrMediaPlayer in m_hlstMediaPlayers)
            {
                // Same rule as pauseMedia: only adapters that report they are running receive
                // playMedia.
                if (lItrMediaPlayer.isRunning())
                {
                    lItrMediaPlayer.playMedia();
                }
            }
            writeToLog("VelveMex::CMediaPlayerManager::playMedia", "End");
        }

        /// <summary>
        /// Ends the connection with applications,streaming the information from installed applications
        /// </summary>
        public void endConnectionWithMediaPlayers()
        {
            // Adapters that do not implement IDisposable are not released here. They only drop out
            // of the list when it is cleared below.
            foreach (IMediaPlayerFunctions lItrMediaPlayer in m_hlstMediaPlayers)
            {
                  IDisposable lDisposablePlayer = lItrMediaPlayer as IDisposable;
                  if (null != lDisposablePlayer)
                  {
                      lDisposablePlayer.Dispose();
                  }
            }
            List<IMediaPlayerFunctions> lhlstMediaPlayers = m_hlstMediaPlayers;
            if (null != lhlstMediaPlayers)
            {
              IDisposable lDisposableList = lhlstMediaPlayers as IDisposable;
              if (null != lDisposableList)
              {
              lDisposableList.Dispose();
              }
              // The singleton stays in use, so later calls find an empty list.
              m_hlstMediaPlayers.Clear();

            }
        }

        /// <summary>
        /// Clears the list before reading the argument, so the result holds only adapters that are
        /// both named in the argument and installed. If the argument is null, the foreach throws
        /// after the list is already empty. For example, the WMP and iTunes feature strings with
        /// only WMP installed give a list with one WMP adapter. Strings that match neither constant
        /// are ignored.
        /// </summary>
        public void updateMediaPlayerList(List<string> f_hlstSupprotedMediaPlayers)
        {
            writeToLog("VelveMex::CMediaPlayerManager::updateMediaPlayerList", "Start");
            //First clear the available MediaPlayers
            m_hlstMediaPlayers.Clear();
            foreach (string lSuppMediaPlayerItr in f_hlstSupprotedMediaPlayers)
            {

                // String == compares the values ordinally, so the feature string must match
                // exactly, including case. The list order follows the argument's order.
                if(CFeatureStrings.FEATURE_STRING_MEDIA_PLAYER_ITUNES == lSuppMediaPlayerItr)                
                {
                    //Check whether itunes Installed
                    if(CiTunesImpl.isInstalled())
                    {
                        m_hlstMediaPlayers.Add(CiTunesImpl.getInstance());
                    }
                }
                else if(CFeatureStrings.FEATURE_STRING_MEDIA_PLAYER_WMP == lSuppMediaPlayerItr)
                {
                    if(true == MediaPlayerAdapter.WMPImpl.isInstalled())
                    {
                        m_hlstMediaPlayers.Add(MediaPlayerAdapter.WMPImpl.getInstance());
                    }
                }
               
            }
             writeToLog("VelveMex::CMediaPlayerManager::updateMediaPlayerList", "End");
        }

        #endregion member functions

        #region members to be used only internally

        /// <summary>
        /// m_hLogManager is still null while the constructor runs, so none of its writeToLog calls
        /// produce output.
        /// </summary>
        private CMediaPlayerManager()
        {
            writeToLog("VelveMex::CMediaPlayerManager::CMediaPlayerManager", "Start");
            //Initialize 
            m_hLogManager = null;

            //Create instance of all included media players
            m_hlstMediaPlayers = new List<IMediaPlayerFunctions>();


            // WMP is checked first, so when both players are installed the list holds WMP and then
            // the other adapter.
            if (true == MediaPlayerAdapter.WMPImpl.isInstalled())
            {
                writeToLog("VelveMex::CMediaPlayerManager::CMediaPlayerManager", "WMP Object added");
                m_hlstMediaPlayers.Add(MediaPlayerAdapter.WMPImpl.getInstance());
            }
            //check if the platform has iTunes installed to subscribe for music notifications
            if (true == CiTunesImpl.isInstalled())
            {
                writeToLog("VelveMex::CMediaPlayerManager::CMediaPlayerManager", "iTunes Object added");
                m_hlstMediaPlayers.Add(CiTunesImpl.getInstance());
            }
            writeToLog("VelveMex::CMediaPlayerManager::CMediaPlayerManager", "End");
        }

        /// <summary>
        /// To write log into the log file.
        /// </summary>
        /// <param name="f_hStrFuncnName">the function name where log is defined</param>
        /// <param name="f_hStrComment">comment to be logged</param>
        private void writeToLog(string f_hStrFuncnName, string f_hStrComment)
        {
            // Produces entries such as "VelveMex::CMediaPlayerManager::pauseMedia::Start", joining
            // the function name and the comment with "::".
            if (null != m_hLogManager)
            {
                m_hLogManager.writeLog(LogTypes.FILE_LOG_NORMAL,
                    String.Format("{0}::{1}", f_hStrFuncnName, f_hStrComment));
            }
        }

        #endregion members to be used only internally

        #region  IDisposable Members

        /// <summary>
        /// Only the disposing branch does anything, and it only logs. The singleton field and the
        /// adapter list stay in place.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {

            if (disposing)
            {
                this.releaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }




        #endregion

    }

}
