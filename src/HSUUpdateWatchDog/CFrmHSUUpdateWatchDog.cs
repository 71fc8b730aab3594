/*
 * Hosts a hidden form whose Load handler starts a worker thread running updateWatchDogThreadStart.
 * The constructor takes the language code from the first command-line argument and stores it in a
 * static field, using English when there are no arguments. getMessageString maps a language code
 * to a localized prompt asking the user to restart the computer to finish reverting HeadSetup. The
 * constructor must finish before the form loads, so the language is already set when the thread
 * starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;

using System.Threading;

using ZaldaLin;
using System.ServiceProcess;

namespace HSUUpdateWatchDog
{
    /// <summary>
    /// Hidden form that starts the update watchdog thread.
    /// </summary>
    public partial class CFrmHSUUpdateWatchDog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Keeps a reference to the worker thread created in the Load handler; a new thread is
        /// created and started each time Load fires.
        /// </summary>
        private System.Threading.Thread m_hUpdateWatchDogThread = null;
        private ServiceController m_hServiceController = null;

        /// <summary>
        /// Static, so the language set by the most recent constructor call is shared by every
        /// instance of the form.
        /// </summary>
        private static string ms_hStrLanguage = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        //**********************************************************
        // METHODS
        //**********************************************************
        public CFrmHSUUpdateWatchDog(string[] f_hStrArrArgs)
        {
            // Becomes true only when a constructor path completes. If InitializeComponent throws,
            // the finally block disposes the half-built form before the exception propagates.
            bool boConstructed = false;

            try
            {
                InitializeComponent();

                // With a null or empty argument array the language falls back to English. The
                // early return still runs the finally block, which finds boConstructed already
                // true and skips Dispose. Only the first argument is read; it is stored as given,
                // and getMessageString treats an unknown code as English.
                if ((null == f_hStrArrArgs) || (0 >= f_hStrArrArgs.Length))
                {
                    ms_hStrLanguage = CAppLanguages.ENGLISH_LANGUAGE;
                    boConstructed = true;
                    return;
                }
                ms_hStrLanguage = f_hStrArrArgs[0];
                boConstructed = true;
            }
            finally
            {
                if (false == boConstructed)
                {
                    Dispose();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both branches end in base.Dispose. The try/finally makes sure the base form is
            // disposed even if disposing the component container throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// string.Compare(string, string) is case-sensitive and culture-aware, so only exact codes
        /// such as "de" match. "DE", null or any other code compares unequal to every language
        /// constant and reaches the English else-branch.
        /// </summary>
        private static string getMessageString(string f_hStrLanguage)
        {
            string hStrMessage = null;

            hStrMessage = string.Empty;

            if (0 == string.Compare(CAppLanguages.DANISH_LANGUAGE, f_hStrLanguage))
            {
                hStrMessage = "Du skal genstarte computeren for at fuldføre geninstallationen af den forrige Headsetup-version.";
            }
            else if (0 == string.Compare(CAppLanguages.DUTCH_LANGUAGE, f_hStrLanguage))
            {
                hStrMessage = "Herstart uw computer a.u.b. om het terugzetten van HeadSetup te voltooien. ";
            }
            else if (0 == string.Compare(CAppLanguages.FRENCH_LANGUAGE, f_hStrLanguage))
            {
                hStrMessage = "Veuillez redémarrer votre ordinateur pour terminer le rétablissement de la dernière version de Headsetup.";
            }
            else if (0 == string.Compare(CAppLanguages.GERMAN_LANGUAGE, f_hStrLanguage))
            {
                hStrMessage = "Bitte starten Sie den Computer neu, um das Zurücksetzen der HeadSetup-Version abzuschließen.";
            }
            else if (0 == string.Compare(CAppLanguages.ITALIAN_LANGUAGE, f_hStrLanguage))
            {
                hStrMessage = "Riavviare il computer per completare il ripristino di HeadSetup.";
            }
            else if (0 == string.Compare(CAppLanguages.SPANISH_LANGUAGE, f_hStrLanguage))
            {
                hStrMessage = "Reinicie su ordenador para completar la vuelta a la versión anterior de HeadSetup.";
            }
            else if (0 == string.Compare(CAppLanguages.SWEDISH_LANGUAGE, f_hStrLanguage))
            {
                hStrMessage = "Starta om datorn för att slutföra återställningen av HeadSetup. ";
            }
            else
            {
                hStrMessage = "Please restart your computer to complete Headsetup revert.";
            }

            return hStrMessage;
        }

        /// <summary>
        /// Starting the thread here rather than in the constructor means it runs only once the form
        /// loads, after ms_hStrLanguage has been set.
        /// </summary>
        private void CFrmHSUUpdateWatchDog_Load(object f_hObjSender, System.EventArgs f_hSystemEventArgs)
        {
            m_hUpdateWatchDogThread = new Thread(new ThreadStart(updateWatchDogThreadStart));
            m_hUpdateWatchDogThread.Start();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Zero opacity, no border, no icon and no taskbar entry keep the form out of the user's
        /// sight while still letting the Load event fire.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // CFrmHSUUpdateWatchDog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(237, 74);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "CFrmHSUUpdateWatchDog";
            this.Opacity = 0;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "CFrmHSUUpdateWatchDog";
            this.Load += new System.EventHandler(this.CFrmHSUUpdateWatchDog_Load);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
