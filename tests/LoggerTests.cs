/*
 * Checks how CLogManager routes entries by LogTypes: DEBUG goes to the developer log only,
 * USER_LOG to the user log only, COMMON_LOG to both, and a byte array is written as its decimal
 * values joined by colons. It also checks that with logging disabled in the CLogManagerOptions
 * singleton, not even the folder is created.
 */
using System;
using System.IO;
using RalteRia;
using Xunit;

public class LoggerTests
{
    [Fact]
    public void LogTypeChoosesTheFileAndDisabledLoggingWritesNone()
    {
        // Ends with a separator because file paths are built later by plain concatenation.
        string folder = Path.Combine(Path.GetTempPath(), "hsu-log-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        CLogManagerOptions options = CLogManagerOptions.getInstance();

        // The option is global, so the finally block turns it off again whatever happens.
        options.setLogEnableStatus(false);
        CLogManager off = new CLogManager(folder, "Off");
        off.writeLog(LogTypes.COMMON_LOG, "nothing");
        off.Dispose();
        Assert.False(Directory.Exists(folder));

        options.setLogEnableStatus(true);
        try
        {
            CLogManager log = new CLogManager(folder, "Unit");
            log.writeLog(LogTypes.DEBUG, "dev only");
            log.writeLog(LogTypes.USER_LOG, "user only");
            log.writeLog(LogTypes.COMMON_LOG, "both");
            // Bytes 10 and 255 are expected as "Address 10:255".
            log.writeLog(LogTypes.INFO, "Address", new byte[] { 10, 255 });
            log.Dispose();
        }
        finally
        {
            options.setLogEnableStatus(false);
        }
        // Read after Dispose, so all entries are in the files.
        string dev = File.ReadAllText(folder + "Unit.log");
        string user = File.ReadAllText(folder + "Unit_User.log");
        Assert.Contains("dev only", dev);
        Assert.Contains("both", dev);
        Assert.Contains("Address 10:255", dev);
        Assert.DoesNotContain("user only", dev);
        Assert.Contains("user only", user);
        Assert.Contains("both", user);
        Assert.DoesNotContain("dev only", user);
        Directory.Delete(folder, true);
    }
}
