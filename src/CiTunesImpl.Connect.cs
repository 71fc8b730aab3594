using System.Diagnostics;
using Microsoft.VisualBasic;

/// <summary>
/// Finding iTunes and connecting to its application object.
/// </summary>
public partial class CiTunesImpl
{
    /// <summary>
    /// True when an iTunes process is running.
    /// </summary>
    public virtual bool isRunning()
    {
        return 0 < Process.GetProcessesByName("iTunes").Length;
    }

    /// <summary>
    /// Gets the iTunes application object by its ProgId.
    /// </summary>
    private void connectToiTunes()
    {
        m_hIiTunesobj = (iTunesLib.IiTunes)Interaction.CreateObject("iTunes.Application");
    }
}
