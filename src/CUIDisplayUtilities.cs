/*
 * Static layout helpers for Windows Forms labels plus an operating-system check.
 * adjustTextOn2Labels splits a string across two labels at spaces so the first label's right edge
 * stays 5 pixels inside the parent width, re-reading the label's Width after each text change.
 * getStartingLabelsLeft computes a left offset that centers a row of labels, and
 * getCurrentOSVersion maps Environment.OSVersion to an OSVersion value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public static class CUIDisplayUtilities
{
    /// <summary>
    /// The for(;;) runs once and each break acts as an early exit; an empty string or non-positive
    /// width returns without touching either label.
    /// </summary>
    public static void adjustTextOn2Labels(
        String      f_hToDisplayString,
        Label       f_hLblMainLabel,
        Label       f_hLblSecondLabel,
        Int32       f_nParentWidth)
    {

        int nMainToDisplayStrWidth = 0;
        int nMainToDisplayStrLeft = 0;

        string hMainDisplayString;

        int nLastIndex;
        Exception hProcFault = null;

        string hSecondReminderString = null;
        for (; ; )
        {
            if (String.IsNullOrEmpty(f_hToDisplayString))
            {
                break;
            }

            if (0 >= f_nParentWidth)
            {
                break;
            }

            // Set the text to the label.
            //
            f_hLblMainLabel.Text = f_hToDisplayString;
            // The second label is cleared so no earlier split remains when the whole text fits on
            // the main label.
            f_hLblSecondLabel.Text = "";

            try
            {
                nMainToDisplayStrLeft = f_hLblMainLabel.Left;

                nMainToDisplayStrWidth = f_hLblMainLabel.Width;
            }
            catch (Exception e)
            {
                // If reading the bounds throws, both values stay 0, so the fit check below passes
                // and the text stays unsplit on the main label.
                hProcFault = e;
                MessageBox.Show(hProcFault.Message);
            }

            // Adjustment is NOT necessary.
            //
            if (nMainToDisplayStrLeft + nMainToDisplayStrWidth < (f_nParentWidth - 5))
            {
                break;
            }

            hSecondReminderString = f_hToDisplayString;

            hMainDisplayString = f_hToDisplayString;

            // Example: "Press the button now" too wide becomes "Press the button" plus "now", and
            // if still too wide, "Press the" plus "button now".
            while (nMainToDisplayStrLeft + nMainToDisplayStrWidth > (f_nParentWidth - 5))
            {
                nLastIndex = hMainDisplayString.LastIndexOf(' ');

                // With no space past the first character nothing more can be cut, so the main
                // label may remain wider than the limit.
                if (0 >= nLastIndex)
                {
                    break;
                }

                hMainDisplayString = hMainDisplayString.Substring(0, nLastIndex);

                f_hLblMainLabel.Text = hMainDisplayString;

                // Split the string.
                //
                f_hLblSecondLabel.Text = hSecondReminderString.Substring(hMainDisplayString.Length, (hSecondReminderString.Length - hMainDisplayString.Length));
                // Trim removes the space left at the split point at the start of the remainder.
                f_hLblSecondLabel.Text = f_hLblSecondLabel.Text.Trim();

                nMainToDisplayStrLeft = f_hLblMainLabel.Left;

                nMainToDisplayStrWidth = f_hLblMainLabel.Width;
            }
            break;
        }

        return;
    }

    public static void adjustTextOn2Labels(
        String f_hToDisplayString,
        Label f_hLblMainLabel,
        Label f_hLblSecondLabel,
        Control f_hCtrlLabelParent)
    {
        // The parent is dereferenced for its Width, so it must not be null.
        CUIDisplayUtilities.adjustTextOn2Labels(
            f_hToDisplayString, f_hLblMainLabel, f_hLblSecondLabel, f_hCtrlLabelParent.Width);
    }

    /// <summary>
    /// This method determines the OsVerions based on 
    /// Major and Minor versions. 
    /// </summary>
    /// <returns></returns>
    public static OSVersion getCurrentOSVersion()
    {
        OperatingSystem osInfo = null;

        // A platform other than Win32NT skips the checks and returns this default, the enum's zero
        // value.
        OSVersion enOSVersion = default(OSVersion);

        osInfo = Environment.OSVersion;

        if (PlatformID.Win32NT == osInfo.Platform)
        {
            // Major 5 maps to WinXP32 on a 32-bit system and to WinXP64 on a 64-bit system.
            if (5 == osInfo.Version.Major) // XP or Xp 64
            {
                if (!Environment.Is64BitOperatingSystem)
                {
                    enOSVersion = OSVersion.WinXP32;
                }
                else
                {
                    enOSVersion = OSVersion.WinXP64;
                }
            }
            else
            {
                // Every major version other than 5 lands here: Win7_32 on a 32-bit system, Win7 on
                // a 64-bit system.
                if (!Environment.Is64BitOperatingSystem)
                {
                    enOSVersion = OSVersion.Win7_32;
                }
                else
                {
                    enOSVersion = OSVersion.Win7;
                }
            }
        }
        return enOSVersion;
    }

    /// <summary>
    /// Returns (parent width - total label width) / 2 with integer division, e.g. 300 and labels of
    /// 80 and 60 give 80; a row wider than the parent gives a negative value, e.g. 100 and 140 give
    /// -20.
    /// </summary>
    public static int getStartingLabelsLeft(
        List<Label>     f_hlstLabels,
        Int32           f_nParentWidth)
    {
        int nLabelTotalWidth = 0;

        int nStartLeft = 0;

        Label hFirstLabel = null;

        Label hLabelToProcess = null;

        hLabelToProcess = null;

        nStartLeft = 0;

        nLabelTotalWidth = 0;

        for (; ; )
        {
            // A null or empty list, or a non-positive width, returns 0.
            if (null == f_hlstLabels || 0 >= f_nParentWidth)
            {
                break;
            }

            if (0 >= f_hlstLabels.Count)
            {
                break;
            }

            hFirstLabel = f_hlstLabels[0];

            nStartLeft = hFirstLabel.Left;

            foreach(Label hLabel in f_hlstLabels)
            {
                hLabelToProcess = hLabel;
                nLabelTotalWidth = nLabelTotalWidth + hLabelToProcess.Width;
            }

            // Get the center of the reminder width.
            //
            nStartLeft = (f_nParentWidth - nLabelTotalWidth) / 2;

            break;
        }

        return nStartLeft;
    }
}
