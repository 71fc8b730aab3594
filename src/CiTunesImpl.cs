/*
 * Pauses and resumes iTunes playback through its COM interface, connecting on first use, and
 * resumes only playback that it paused itself. getInstance hands out one shared instance.
 * pauseMedia sets m_boPlayingMediaWhenPaused when it interrupts playback, and playMedia reads and
 * clears that flag, so calls are meant to come in pause-then-play pairs. All logging goes through
 * one static log manager and is silent until a manager is supplied. isInstalled caches a positive
 * registry check, and Dispose drops the COM reference so that later calls go through
 * connectToiTunes again.
 */
using System;
using System.Windows.Forms;
using iTunesLib;
using RalteRia;
using MediaPlayerDefines;

using Microsoft.Win32;

public partial class CiTunesImpl : IMediaPlayerFunctions, IDisposable
{
    /// <summary>
    /// COM handle to iTunes. It is null until connectToiTunes sets it and again after releaseiTunes
    /// or quittingiTunes, which is why pauseMedia and playMedia test it before each use.
    /// </summary>
    private iTunesLib.IiTunes m_hIiTunesobj;
    /// <summary>
    /// The single instance returned by both getInstance overloads, created on the first call to
    /// either one.
    /// </summary>
    private static CiTunesImpl ms_hActiveInstance;
    /// <summary>
    /// Only a positive result is cached: once true, isInstalled returns at once, while false lets
    /// every later call query the registry again.
    /// </summary>
    private static bool ms_boiTunesInstalled = false;
    /// <summary>
    /// Static, so it is shared by every instance and usable from the static isInstalled; while it
    /// is null, writeToLog discards every message.
    /// </summary>
    private static CLogManager ms_hLogManager = null;
    /// <summary>
    /// Set by pauseMedia when it interrupts playback and cleared by playMedia after resuming, so
    /// playMedia never starts music that was already stopped before the pause.
    /// </summary>
    private bool m_boPlayingMediaWhenPaused = false;

    /*************************************************************************/
    /*                                                                       */
    /*                                pauseMedia                             */
    /*                                                                       */
    /*************************************************************************/
    public virtual void pauseMedia()
    {
        writeToLog("CiTunesImpl::pauseMedia", "Start");

        try
        {
            // Connect here when needed, because the constructor connects only if iTunes was
            // already running.
            if (null == m_hIiTunesobj)
            {
                connectToiTunes();
            }
            // If the connection attempt left the field null, the call only logs Start and End and
            // never touches iTunes.
            iTunesLib.IiTunes hIiTunesobj = m_hIiTunesobj;
            if (null != hIiTunesobj)
            {
                ITPlayerState eITPlayerState = hIiTunesobj.PlayerState;
                // Any player state other than stopped is treated as playing.
                if (eITPlayerState == ITPlayerState.ITPlayerStateStopped)
                {
                    // Status stop: a pause this adapter made earlier in the call is still to be
                    // resumed, so the flag keeps its value.
                }
                else
                {
                    // Status play
                    m_boPlayingMediaWhenPaused = true;
                    // The flag is set before Pause, so if Pause throws, the flag stays true and a
                    // later playMedia still tries Play.
                    m_hIiTunesobj.Pause();
                }
            }


        }
        catch (System.Exception exc)
        {
            // Any exception is logged and swallowed, so callers never see a failure from pausing.
            writeToLog("CiTunesImpl::pauseMedia", "Error while Pause: " + exc.Message);
        }

        writeToLog("CiTunesImpl::pauseMedia", "End");

        return;
    }  // End of pauseMedia





    /*************************************************************************/
    /*                                                                       */
    /*                               playMedia                               */
    /*                                                                       */
    /*************************************************************************/
    public virtual void playMedia()
    {
        writeToLog("CiTunesImpl::playMedia", "Start");

        try
        {
            if (null == m_hIiTunesobj)
            {
                connectToiTunes();
            }
            // Example: pause while playing sets the flag; playMedia then plays and clears it, and
            // a second playMedia does nothing.
            iTunesLib.IiTunes hIiTunesobj = m_hIiTunesobj;
            // The flag is cleared after Play, so a later playMedia resumes nothing the user paused.
            if (null != hIiTunesobj && m_boPlayingMediaWhenPaused)
            {
                // Resume only when media was playing at the time of the pause.
                hIiTunesobj.Play();
                // Cleared only after Play returns; if Play throws, the catch skips this line and
                // the flag stays true, so the next playMedia tries again.
                m_boPlayingMediaWhenPaused = false;
            }
        }
        catch (System.Exception exc)
        {
            // As in pauseMedia, the error is logged and not rethrown.
            writeToLog("CiTunesImpl::playMedia", "Error while Play: " + exc.Message);
        }

        writeToLog("CiTunesImpl::playMedia", "End");

        return;
    }  // End of playMedia






    /*************************************************************************/
    /*                                                                       */
    /*                             releaseiTunes                             */
    /*                                                                       */
    /*************************************************************************/
    private void releaseiTunes()
    {
        IDisposable hIDisposableObj;
        // Objects that do not implement IDisposable are just dropped, and the field is nulled
        // either way, so the next pauseMedia or playMedia calls connectToiTunes again.
        iTunesLib.IiTunes hIiTunesobj = m_hIiTunesobj;
        if (null != hIiTunesobj)
        {
            hIDisposableObj = hIiTunesobj as IDisposable;
            if (null != hIDisposableObj)
            {
                hIDisposableObj.Dispose();
            }
            m_hIiTunesobj = null;
        }
    }  // End of releaseiTunes






    /*************************************************************************/
    /*                                                                       */
    /*                              getInstance                              */
    /*                                                                       */
    /*************************************************************************/
    public static CiTunesImpl getInstance(CLogManager f_hLogManager)
    {
        // Both overloads share this lazy creation, so whichever runs first builds the instance and
        // runs the constructor's connection attempt.
        if (null == ms_hActiveInstance)
        {
            ms_hActiveInstance = new CiTunesImpl();
        }
        // Only the first non-null log manager is kept. For example, passing manager A and then
        // manager B leaves A in place, though setAsLogManager can still replace it.
        if ((null == ms_hLogManager) && (null != f_hLogManager))
        {
            ms_hLogManager = f_hLogManager;
        }

        return ms_hActiveInstance;
    }  // End of getInstance





    /*************************************************************************/
    /*                                                                       */
    /*                              getInstance                              */
    /*                                                                       */
    /*************************************************************************/
    public static CiTunesImpl getInstance()
    {
        // The log manager is left untouched, so logging stays off until the other overload or
        // setAsLogManager supplies one.
        if (null == ms_hActiveInstance)
        {
            ms_hActiveInstance = new CiTunesImpl();
        }

        return ms_hActiveInstance;
    }  // End of getInstance





    /*************************************************************************/
    /*                                                                       */
    /*                               isInstalled                             */
    /*                                                                       */
    /*************************************************************************/
    public static bool isInstalled()
    {
        // Start is logged before the cache check, so a cached true returns with no matching End
        // entry.
        writeToLog("CiTunesImpl::isInstalled", "Start");

        RegistryKey hRegistryKeyEntry = null;
        RegistryKey hRegistryKeyRoot = null;

        if (ms_boiTunesInstalled == true)
        {
            return true;
        }
        ms_boiTunesInstalled = false;

        try {
            hRegistryKeyRoot = Registry.LocalMachine;

            // The presence of this key under HKEY_LOCAL_MACHINE alone counts as installed; none of
            // its values are read, and OpenSubKey returns null when the key is missing.
            hRegistryKeyEntry = hRegistryKeyRoot.OpenSubKey(CMediaPlayerDefines.ITUNES_INSTALLED_REGISTRY_KEY);
            if (null != hRegistryKeyEntry)
            {
                ms_boiTunesInstalled = true;
            }
        }
        catch (System.Exception exc)
        {
            // A registry error, such as denied access, reports not installed; since false is never
            // cached, the next call checks again.
            ms_boiTunesInstalled = false;
            writeToLog("CiTunesImpl::isInstalled", "Error: " + exc.Message);
        }
        finally
        {
            // Runs on success and on error, closing whichever keys were opened.
            if (null != hRegistryKeyEntry)
            {
                hRegistryKeyEntry.Close();
            }
            if (null != hRegistryKeyRoot)
            {
                hRegistryKeyRoot.Close();
            }
        }

        writeToLog("CiTunesImpl::isInstalled", "End");

        return ms_boiTunesInstalled;
    }  // End of isInstalled





    /*************************************************************************/
    /*                                                                       */
    /*                              setAsLogManager                          */
    /*                                                                       */
    /*************************************************************************/
    public virtual void setAsLogManager(object f_hLogManagerObj)
    {
        // Replaces any earlier manager unconditionally. A null argument turns logging off, and an
        // object of any other type makes the cast throw InvalidCastException.
        ms_hLogManager = (CLogManager)f_hLogManagerObj;
    }  // End of setAsLogManager





    /*************************************************************************/
    /*                                                                       */
    /*                               constructor                             */
    /*                                                                       */
    /*************************************************************************/
    private CiTunesImpl()
    {
        // When iTunes is running, the connection processing is carried out in advance.
        if (true == isRunning())
        {
            // isRunning gates this call, so creating the instance never triggers a connection
            // attempt while iTunes is closed.
            connectToiTunes();

            // The constructor always starts with no media recorded as playing.
            m_boPlayingMediaWhenPaused = false;
        }
    }  // End of ctor





    /*************************************************************************/
    /*                                                                       */
    /*                              quittingiTunes                           */
    /*                                                                       */
    /*************************************************************************/
    private void quittingiTunes()
    {
        // Releases the handle the same way releaseiTunes does, with Start and End log entries
        // around it.
        writeToLog("CiTunesImpl::quittingiTunes", "Start");

        IDisposable hIDisposableObj;
        iTunesLib.IiTunes hIiTunesobj = m_hIiTunesobj;
        if (null != hIiTunesobj)
        {
            hIDisposableObj = hIiTunesobj as IDisposable;
            if (null != hIDisposableObj)
            {
                hIDisposableObj.Dispose();
            }
            m_hIiTunesobj = null;
        }

        writeToLog("CiTunesImpl::quittingiTunes", "End");

    }  // End of quittingiTunes






    /*************************************************************************/
    /*                                                                       */
    /*                               writeToLog                              */
    /*                                                                       */
    /*************************************************************************/
    static private void writeToLog(string f_hStrFuncnName, string f_hStrComment)
    {
        if (null != ms_hLogManager)
        {
            // Messages are joined as function and comment, for example
            // "CiTunesImpl::pauseMedia::Start", under the MP_MEDIA_PLAYER log type.
            ms_hLogManager.writeLog(LogTypes.MP_MEDIA_PLAYER, f_hStrFuncnName + "::" + f_hStrComment);
        }
    }  // End of writeToLog






    /*************************************************************************/
    /*                                                                       */
    /*                                Dispose                                */
    /*                                                                       */
    /*************************************************************************/
    protected virtual void Dispose(bool f_boDisposing)
    {
        // Only the explicit disposing path releases the COM handle; Dispose(false) does nothing.
        if (f_boDisposing)
        {
            releaseiTunes();
        }
    }  // End of Dispose






    /*************************************************************************/
    /*                                                                       */
    /*                                Dispose                                */
    /*                                                                       */
    /*************************************************************************/
    public void Dispose()
    {
        Dispose(true);
        // Called after the handle is released so the runtime skips finalization for this object.
        GC.SuppressFinalize(this);
    }  // End of Dispose

}  // End of public class CiTunesImpl
