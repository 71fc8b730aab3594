/*
 * Runs a wizard that finds Bluetooth headsets and pairs one of them, keeping the current step in
 * m_eCurrentPanel and redrawing every panel, button and header text from that value in
 * displayWizardControls. Next, Back, Pair and Retry change the step, and performNextActionAsPanel
 * decides first whether the step may advance. Scanning and pairing are handed to the listener
 * object given to the constructor, cast to IDiscoveryUIEventListener at each use. That listener
 * answers through showHSDiscovered, reportDiscoverFailed, reportPairingDone and
 * reportPairingFailed, and the last two move the wizard one step on from the current panel. A
 * progress bar is created while a scan runs and disposed when results or failure arrive; closing
 * asks the user to confirm unless Finish was pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace BririRel
{	
	public partial class frmDiscoverAndPairHS : Form
	{		
		/// <summary>
		/// writeToLog does nothing while this is null, and this class never assigns it, so the
		/// caller must set it after construction; every log call inside the constructor is dropped.
		/// </summary>
		public RalteRia.CLogManager m_hLogManager;
		/// <summary>
		/// Created only by the Load handler on Windows XP and null otherwise, so every use checks
		/// for null first.
		/// </summary>
		private System.Windows.Forms.Timer m_htimerPrgBarStep;
		/// <summary>
		/// Used both as a key for Module1.getLanguageString and as a culture name for CultureInfo
		/// in getFrmStringLiteral, so it must be a name that CultureInfo accepts.
		/// </summary>
		private string m_hStrCurrentLanguage;
		/// <summary>
		/// Set by reportPairingDone and reportPairingFailed, and reset to true on entering the
		/// discovered panel; the summary panel and the Back handler read it to choose success or
		/// failure.
		/// </summary>
		private bool m_boPairingResult;
		/// <summary>
		/// Advanced with ++ and --, so the wizard steps through PairingWizardPanels in the order
		/// its values are declared; a value with no case in displayWizardControls reaches only its
		/// default branch.
		/// </summary>
		private PairingWizardPanels m_eCurrentPanel;
		private object m_hEventListener;
		private List<RenneNex.CHeadsetInfo> m_hstDiscoveredHSList;
		/// <summary>
		/// Row index into the list view, -1 until a headset is chosen; the same number goes to the
		/// listener's rememberAsToPairHeadset, so rows must stay in the order showHSDiscovered
		/// added them.
		/// </summary>
		private int m_nSelectedHSIndex;
		/// <summary>
		/// Name last passed to pairHeadsetToApp; Back from a successful summary writes it into the
		/// selected row.
		/// </summary>
		private string m_hStrPairedName;
		/// <summary>
		/// True after construction; only Finish clears it, which lets FormClosing skip its
		/// confirmation box.
		/// </summary>
		private bool m_boDisplayMsg;
		/// <summary>
		/// Non-null exactly while a scan is shown as running; displayWizardControls checks for null
		/// to decide whether Back may be enabled.
		/// </summary>
		private System.Windows.Forms.ProgressBar m_hprgBarDiscoveryStatus;

		//Public Methods
		public frmDiscoverAndPairHS(object f_hEventListener)
		{
			string hStrTempTitleHolder = null;
			IDiscoveryUIEventListener hTempUIEventListener = null;
			// Set only as the last step, so if any step before it throws, the finally block
			// disposes the form and the exception still propagates to the caller.
			bool boCleanExit = false;
			
			try
			{
			  writeToLog("BririRel::frmDiscoverAndPairHS::frmDiscoverAndPairHS", "Start");			
			  InitializeComponent();
			  // The designer title is passed through getUITitleString and kept only when the
			  // result is non-empty; the Load handler later replaces the title with a language
			  // string.
			  hStrTempTitleHolder = CCommonUtilities.getUITitleString(this.Text);
      
        if (!string.IsNullOrEmpty(hStrTempTitleHolder))
        {
          this.Text = hStrTempTitleHolder;
        }
        
        writeToLog("BririRel::frmDiscoverAndPairHS::frmDiscoverAndPairHS", "Initializing variables");
        m_nSelectedHSIndex = -1;
        m_hEventListener = f_hEventListener;
        m_hprgBarDiscoveryStatus = null;
        
        hTempUIEventListener = m_hEventListener as IDiscoveryUIEventListener;
        // English is the default, and the listener, when it implements the interface, may
        // overwrite it through the ref argument.
        m_hStrCurrentLanguage = ZaldaLin.CAppLanguages.ENGLISH_LANGUAGE;
        if(null != hTempUIEventListener)
        {
        	hTempUIEventListener.getCurrentLanguage(ref m_hStrCurrentLanguage);
        }
         
        // Caps the pairing name the user can type at 32 characters.
        m_htxtBoxPairingName.MaxLength = 32;
			 
			  // Must come after the language is chosen, because each string it loads builds a
			  // CultureInfo from m_hStrCurrentLanguage.
			  loadDefaults();
			  m_boDisplayMsg = true;
        m_hStrPairedName = "";        

			  writeToLog("BririRel::frmDiscoverAndPairHS::frmDiscoverAndPairHS", "End");
			  boCleanExit = true;	 
			}
			finally
			{
				if(!boCleanExit)
				{
					base.Dispose(true);
				}
			}
		}
		
		/// <summary>
		/// Called when a scan finishes: re-enables refresh, removes the progress bar, which also
		/// re-enables Back, and rebuilds the list with one row per headset in list order. The list
		/// must not be null, since Count is read without a check.
		/// </summary>
		public void showHSDiscovered(List<RenneNex.CHeadsetInfo> f_hlstHeadsetList)
		{
			ListViewItem hTempFoundHeadset = null;
			RenneNex.CHeadsetInfo hTempHeadset = null;
			int nItemIndex;
			string hTempTxtHolder = null;
			
		  writeToLog("BririRel::frmDiscoverAndPairHS::showHSDiscovered", "Start");
			m_hbtnRefreshDiscoveredHSList.Enabled = true;		
			m_hlstViewDiscoveredHS.Items.Clear();
			
			hideDiscoveryStatusProgressBar();
			writeToLog("BririRel::frmDiscoverAndPairHS::showHSDiscovered", "");
			// This count is only written to the log; the loop reads Count again on each pass.
			int nListCount = f_hlstHeadsetList.Count;
      writeToLog("BririRel::frmDiscoverAndPairHS::showHSDiscovered", nListCount.ToString());
			for(nItemIndex = 0; nItemIndex < f_hlstHeadsetList.Count; nItemIndex++)
			{
		    hTempHeadset = f_hlstHeadsetList[nItemIndex];
	     
	      writeToLog("BririRel::frmDiscoverAndPairHS::showHSDiscovered", hTempHeadset.m_hStrHSName);
	      hTempFoundHeadset = new ListViewItem(hTempHeadset.m_hStrHSName);
	      // The formatted address text is what m_hbtnPair_Click later converts back to bytes with
	      // getBDAddressFromString, so the two helpers must agree on the text format.
	      hTempTxtHolder = CCommonUtilities.parseBDAddress(hTempHeadset.m_hpBDAddress);
	      writeToLog("BririRel::frmDiscoverAndPairHS::showHSDiscovered", hTempTxtHolder);
	      hTempFoundHeadset.SubItems.Add(hTempTxtHolder);
        
	      // Column two holds the translated paired label, or an empty string for unpaired
	      // headsets; displayWizardControls re-translates only non-empty cells, so empty must mean
	      // unpaired.
	      if(hTempHeadset.m_boHSPaired)
	      {
	      	hTempFoundHeadset.SubItems.Add(
	      	  Module1.getLanguageString("HEADSET_PAIRED_STR", m_hStrCurrentLanguage));
	      }
	      else
	      {
	        hTempFoundHeadset.SubItems.Add(""); 
	      }
	      
	      m_hlstViewDiscoveredHS.Items.Add(hTempFoundHeadset);
			}
      	 		
    	m_hbtnRefreshDiscoveredHSList.Focus();
    	writeToLog("BririRel::frmDiscoverAndPairHS::showHSDiscovered", "End");
		}

	
  	
  	/// <summary>
  	/// Only removes the progress bar and re-enables Back; the list and the refresh button are left
  	/// in whatever state the refresh handler put them.
  	/// </summary>
  	public void reportDiscoverFailed()
		{
			writeToLog("BririRel::frmDiscoverAndPairHS::reportDiscoverFailed", "Start");
			hideDiscoveryStatusProgressBar();
		  writeToLog("BririRel::frmDiscoverAndPairHS::reportDiscoverFailed", "End");
		}
		
		/// <summary>
		/// The result must be stored before the Next handler runs, because the summary panel reads
		/// it while drawing. From the wait panel performNextActionAsPanel has no branch and returns
		/// true, so the wizard moves one step on.
		/// </summary>
		public void reportPairingFailed()
		{
			EventArgs hEvtArgs = null;
			
		  writeToLog("BririRel::frmDiscoverAndPairHS::reportPairingFailed", "Start");
		  hEvtArgs = new EventArgs();
      m_boPairingResult = false;
      writeToLog("BririRel::frmDiscoverAndPairHS::reportPairingFailed", "Move to next panel");
			m_hbtnNext_Click(this, hEvtArgs);
		  writeToLog("BririRel::frmDiscoverAndPairHS::reportPairingFailed", "End");
		}
		
		/// <summary>
		/// Same path as reportPairingFailed with the result set to true, so the summary shows the
		/// success label, image and Finish button.
		/// </summary>
		public void reportPairingDone()
		{
			EventArgs hEvtArgs = new EventArgs();
			
			writeToLog("BririRel::frmDiscoverAndPairHS::reportPairingDone", "Start");			
			m_boPairingResult = true;
			writeToLog("BririRel::frmDiscoverAndPairHS::reportPairingDone", "Move to next panel");
			m_hbtnNext_Click(this, hEvtArgs);
			writeToLog("BririRel::frmDiscoverAndPairHS::reportPairingDone", "End");
		}
		
    /// <summary>
    /// Null or empty names are ignored. Otherwise resource strings are reloaded for the new
    /// language and the current panel is redrawn, so its Module1 texts are fetched again too.
    /// </summary>
    public void setAsCurrentLanguageAndUpdateUI(string f_hStrCurrentLanguage)
		{
			if(null == f_hStrCurrentLanguage)
			{
				return; 
			}
			
			if(string.IsNullOrEmpty(f_hStrCurrentLanguage))
			{
				return; 
			}
			
			if(null != m_hStrCurrentLanguage)
			{
			  m_hStrCurrentLanguage = null;
			}
      
      m_hStrCurrentLanguage = f_hStrCurrentLanguage;
			// loadDefaults overwrites the header labels with resource text, so
			// displayWizardControls has to run after it to restore the step title and description.
			loadDefaults(); 
			displayWizardControls();
		}
		 
		//Private Methods
		private void releaseResources()
		{
			// Called only from Dispose when disposing is true. It disposes the timer and the
			// runtime progress bar explicitly and nulls them, then disposes the designer component
			// container.
			writeToLog("BririRel::frmDiscoverAndPairHS::~frmDiscoverAndPairHS", "Start");
			
      if(null != m_htimerPrgBarStep)
      {
        m_htimerPrgBarStep.Dispose();
        m_htimerPrgBarStep = null;
      }

      if(null != m_hprgBarDiscoveryStatus)
      {
      	m_hprgBarDiscoveryStatus.Dispose();
      	m_hprgBarDiscoveryStatus = null;
      }

			if(components != null)
			{
				components.Dispose();
			} 
      
			writeToLog("BririRel::frmDiscoverAndPairHS::~frmDiscoverAndPairHS", "End");			
		}
		
		/// <summary>
		/// Each control text comes from the form's resources under the key "&lt;control
		/// name&gt;.Text". Missing keys fall back to the key itself, so a gap in a resource file
		/// shows a string such as "m_hbtnNext.Text" on screen.
		/// </summary>
		private void loadDefaults()
		{		
			m_hbtnFinish.Text = getFrmStringLiteral("m_hbtnFinish.Text");
			m_hbtnNext.Text = getFrmStringLiteral("m_hbtnNext.Text");
			m_hbtnBack.Text = getFrmStringLiteral("m_hbtnBack.Text");
			m_hbtnCancel.Text = getFrmStringLiteral("m_hbtnCancel.Text");
			m_hlblOptionDescription.Text = getFrmStringLiteral("m_hlblOptionDescription.Text");
			m_hlblOptionTitle.Text = getFrmStringLiteral("m_hlblOptionTitle.Text");
			m_hlblEnterPairingName.Text = getFrmStringLiteral("m_hlblEnterPairingName.Text");
			m_hlblPairingSucess.Text = getFrmStringLiteral("m_hlblPairingSucess.Text");
      m_hbtnRetryPairing.Text = getFrmStringLiteral("m_hbtnRetryPairing.Text");
			m_hbtnPair.Text = getFrmStringLiteral("m_hbtnPair.Text");
			m_hbtnRefreshDiscoveredHSList.Text = getFrmStringLiteral("m_hbtnRefreshDiscoveredHSList.Text");
			m_hcolHdrHSName.Text = getFrmStringLiteral("m_hcolHdrHSName.Text"); 
			m_hcolHdrHSBDAddress.Text = getFrmStringLiteral("m_hcolHdrHSBDAddress.Text"); 
			m_hcolHdrPairingStatus.Text = getFrmStringLiteral("m_hcolHdrPairingStatus.Text"); 			
			m_hlblPairingFailed.Text = getFrmStringLiteral("m_hlblPairingFailed.Text");
  		m_htxtBoxAuthenticationNotice.Text  = getFrmStringLiteral("m_htxtBoxAuthenticationNotice.Text");
			m_hlblWaitWhilePairing.Text = getFrmStringLiteral("m_hlblWaitWhilePairing.Text");
			m_htxtBoxWizardInfo.Text = getFrmStringLiteral("m_htxtBoxWizardInfo.Text");
		}
		
		/// <summary>
		/// One case per wizard step. Each case hides the other four panels, sends them to the back,
		/// shows its own panel in front, sets which buttons are visible and enabled, and builds the
		/// header as "&lt;step n of 4&gt; - &lt;step title&gt;" from Module1 strings.
		/// </summary>
		private void displayWizardControls()
		{		  
		  string hStrDisplayText;
		  string hStrOptionDescription = null;
		  string hStrNextActionDescription = null;
		  int nListViewItemCount, nItemIndex;
		  ListViewItem hTempHsListItem = null;
		  
			writeToLog("BririRel::frmDiscoverAndPairHS::displayWizardControls", "Start");		
      hStrDisplayText = "";
      hStrOptionDescription = "";
      hStrNextActionDescription = "";
		  
		  switch(m_eCurrentPanel)
		  {
			  case PairingWizardPanels.PWP_PAIRING_INFO:
			    writeToLog("BririRel::frmDiscoverAndPairHS::displayWizardControls", "Current Panel - Pairing Information");
				  m_hpanelWizardInfo.Visible = true;
				  m_hpanelWizardInfo.BringToFront();
				  m_hpanelDiscoverHS.Visible = false;
				  m_hpanelDiscoverHS.SendToBack();
				  m_hpanelHSPair.Visible = false;
				  m_hpanelHSPair.SendToBack();
				  m_hpanelWaitPairing.Visible = false;
				  m_hpanelWaitPairing.SendToBack();
				  m_hpanelPairedHSInfo.Visible = false;					  
				  m_hpanelPairedHSInfo.SendToBack();
				  
				  m_hbtnBack.Enabled = false;
				  m_hbtnNext.Enabled = true;
				  m_hbtnNext.Visible = true;
				  m_hbtnNext.Focus();

				  m_hbtnCancel.Enabled = true;
				  m_hbtnCancel.Visible = true;
				  
				  m_hbtnFinish.Visible = false;				  
				  m_hbtnFinish.Enabled = false;
				  m_hbtnRetryPairing.Visible = false;
				  m_hbtnRetryPairing.Enabled = false;				  
				  m_hbtnPair.Enabled = false;
				  m_hbtnPair.Visible = false;
				  
				  hStrDisplayText = Module1.getLanguageString("PAIR_WIZARD_STEP_1OF4_TITLE_STR", m_hStrCurrentLanguage) 
				                  + " - " + Module1.getLanguageString("PAIR_WIZARD_INTRODUCTION_TITLE_STR", m_hStrCurrentLanguage);
				  hStrOptionDescription = Module1.getLanguageString("PAIR_WIZARD_INTRODUCTION_DESCRPN_STR", m_hStrCurrentLanguage);
				  hStrNextActionDescription = Module1.getLanguageString("PAIR_WIZARD_INTRODUCTION_NEXT_ACTION_STR", m_hStrCurrentLanguage);
				  m_hlblOptionTitle.Text = hStrDisplayText;
				  m_hlblOptionDescription.Text = hStrOptionDescription;
				  m_hlblNextButtonDescription.Text = hStrNextActionDescription;
				  break;
				  
			  case PairingWizardPanels.PWP_HS_DISCOVERED:			  				  
			    writeToLog("BririRel::frmDiscoverAndPairHS::displayWizardControls", "Current Panel - Devices discovered");
				  m_hpanelWizardInfo.Visible = false;
				  m_hpanelWizardInfo.SendToBack();
				  m_hpanelDiscoverHS.Visible = true;
				  m_hpanelDiscoverHS.BringToFront();
				  m_hpanelHSPair.Visible = false;
				  m_hpanelHSPair.SendToBack();
				  m_hpanelWaitPairing.Visible = false;
				  m_hpanelWaitPairing.SendToBack();
				  m_hpanelPairedHSInfo.Visible = false;
				  m_hpanelPairedHSInfo.SendToBack();
				  
				  // Entering this panel resets the result, so the summary later shows whatever
				  // reportPairingDone or reportPairingFailed stores for the next attempt.
				  m_boPairingResult = true;
				  
				  // Back stays disabled while a scan is running (bar present);
				  // hideDiscoveryStatusProgressBar enables it when results or failure arrive.
				  if(null == m_hprgBarDiscoveryStatus)
				  {
				    m_hbtnBack.Enabled = true;				  
				  }
				  
				  // Next starts disabled here; the SelectedIndexChanged handler enables it once a
				  // row is selected.
				  m_hbtnNext.Enabled = false;
				  m_hbtnNext.Visible = true;
				  
				  m_hbtnCancel.Enabled = true;
				  m_hbtnCancel.Visible = true;
				  
				  m_hbtnFinish.Visible = false;				  
				  m_hbtnFinish.Enabled = false;
				  m_hbtnRetryPairing.Visible = false;
				  m_hbtnRetryPairing.Enabled = false;				  
				  m_hbtnPair.Enabled = false;
				  m_hbtnPair.Visible = false;
				  				  
 		      m_hbtnRefreshDiscoveredHSList.Focus();
  				hStrDisplayText = Module1.getLanguageString("PAIR_WIZARD_STEP_2OF4_TITLE_STR", m_hStrCurrentLanguage) 
				                  + " - " + Module1.getLanguageString("PAIR_WIZARD_DISCVD_HS_TITLE_STR", m_hStrCurrentLanguage);
				  hStrOptionDescription = Module1.getLanguageString("PAIR_WIZARD_DISCVD_HS_DESCRPN_STR", m_hStrCurrentLanguage);
				  hStrNextActionDescription = Module1.getLanguageString("PAIR_WIZARD_DISCVD_HS_NEXT_ACTION_STR", m_hStrCurrentLanguage);
  				m_hlblOptionTitle.Text = hStrDisplayText;
				  m_hlblOptionDescription.Text = hStrOptionDescription;
				  m_hlblNextButtonDescription.Text = hStrNextActionDescription;
			    
			    // Re-translates the paired label of each paired row into the current language,
			    // which matters after setAsCurrentLanguageAndUpdateUI; rows with an empty status
			    // are skipped.
			    nListViewItemCount = m_hlstViewDiscoveredHS.Items.Count;
			    for(nItemIndex = 0; nItemIndex < nListViewItemCount; nItemIndex++)
			    {
			    	hTempHsListItem = m_hlstViewDiscoveredHS.Items[nItemIndex];
			    	if(!string.IsNullOrEmpty(hTempHsListItem.SubItems[2].Text))
			    	{
			    		hTempHsListItem.SubItems[2].Text = 
			    		  Module1.getLanguageString("HEADSET_PAIRED_STR", m_hStrCurrentLanguage);
			    	}
			    }
			    m_hlstViewDiscoveredHS.Refresh();
				  break;
				  
			  case PairingWizardPanels.PWP_INIT_PAIRING:
          writeToLog("BririRel::frmDiscoverAndPairHS::displayWizardControls", "Current Panel - Pairing");
				  m_hpanelWizardInfo.Visible = false;
				  m_hpanelWizardInfo.SendToBack();
				  m_hpanelDiscoverHS.Visible = false;
				  m_hpanelDiscoverHS.SendToBack();
				  m_hpanelHSPair.Visible = true;
				  m_hpanelHSPair.BringToFront();
				  m_hpanelWaitPairing.Visible = false;
				  m_hpanelWaitPairing.SendToBack();
				  m_hpanelPairedHSInfo.Visible = false;					  
				  m_hpanelPairedHSInfo.SendToBack();
				  
				  m_hbtnBack.Enabled = true;
				  m_hbtnNext.Enabled = false;
				  m_hbtnNext.Visible = false;

				  m_hbtnCancel.Enabled = true;
				  m_hbtnCancel.Visible = true;
				  
				  m_hbtnFinish.Visible = false;				  
				  m_hbtnFinish.Enabled = false;
				  m_hbtnRetryPairing.Visible = false;
				  m_hbtnRetryPairing.Enabled = false;				  
				  // Next is replaced by Pair on this step; the Pair handler both checks the name
				  // and moves the wizard on.
				  m_hbtnPair.Enabled = true;
				  m_hbtnPair.Visible = true;
				  m_hbtnPair.Focus();
				  
				  hStrDisplayText = Module1.getLanguageString("PAIR_WIZARD_STEP_3OF4_TITLE_STR", m_hStrCurrentLanguage) 
				                  + " - " + Module1.getLanguageString("PAIR_WIZARD_PAIRING_TITLE_STR", m_hStrCurrentLanguage);
				  hStrOptionDescription = Module1.getLanguageString("PAIR_WIZARD_PAIRING_DESCRPN_STR", m_hStrCurrentLanguage);
				  hStrNextActionDescription = Module1.getLanguageString("PAIR_WIZARD_PAIRING_NEXT_ACTION_STR", m_hStrCurrentLanguage);
 		      m_hlblOptionTitle.Text = hStrDisplayText;
				  m_hlblOptionDescription.Text = hStrOptionDescription;
				  m_hlblNextButtonDescription.Text = hStrNextActionDescription;
	    
	        // Clears any result image left from an earlier attempt, such as after Retry.
	        m_hpicBoxPairingFailed.Visible = false;
		      m_hpicBoxPairingDone.Visible = false;
				  
				  break;

			  // Back, Next and Pair are all disabled, which leaves Cancel as the only action while
			  // the listener pairs. Cancel, Finish, Retry and the next-action text are not
			  // touched, so they keep the state set by the pairing step.
			  case PairingWizardPanels.PWP_WAIT_WHILE_PAIRING:
 		      writeToLog("BririRel::frmDiscoverAndPairHS::displayWizardControls", "Current Panel - Wait while pairing");
				  m_hpanelWizardInfo.Visible = false;
				  m_hpanelWizardInfo.SendToBack();
				  m_hpanelDiscoverHS.Visible = false;
				  m_hpanelDiscoverHS.SendToBack();
				  m_hpanelHSPair.Visible = false;
				  m_hpanelHSPair.SendToBack();
				  m_hpanelWaitPairing.Visible = true;
				  m_hpanelWaitPairing.BringToFront();
				  m_hpanelPairedHSInfo.Visible = false;					  
				  m_hpanelPairedHSInfo.SendToBack();

				  m_hbtnBack.Enabled = false;
				  m_hbtnNext.Enabled = false;
				  m_hbtnNext.Visible = false;
				  m_hbtnPair.Enabled = false;
				  m_hbtnPair.Visible = true;
				  m_hbtnCancel.Focus();

  				hStrDisplayText = Module1.getLanguageString("PAIR_WIZARD_STEP_4OF4_TITLE_STR", m_hStrCurrentLanguage) 
				                  + " - " + Module1.getLanguageString("PAIR_WIZARD_WAIT_PAIRING_TITLE_STR", m_hStrCurrentLanguage);
				  m_hlblOptionTitle.Text = hStrDisplayText;
				  // The description is set to a shared empty-string constant rather than a
				  // language string.
				  m_hlblOptionDescription.Text = ZaldaLin.CAppPDSDataStrings.EMPTY_STRING;		  

				  break;
				  
			  case PairingWizardPanels.PWP_PAIRING_SUMMARY:									
				  writeToLog("BririRel::frmDiscoverAndPairHS::displayWizardControls", "Current Panel - Pairing summary");
				  m_hpanelWizardInfo.Visible = false;
				  m_hpanelWizardInfo.SendToBack();
				  m_hpanelDiscoverHS.Visible = false;
				  m_hpanelDiscoverHS.SendToBack();
				  m_hpanelHSPair.Visible = false;
				  m_hpanelHSPair.SendToBack();
				  m_hpanelWaitPairing.Visible = false;
				  m_hpanelWaitPairing.SendToBack();
				  m_hpanelPairedHSInfo.Visible = true;					  
				  m_hpanelPairedHSInfo.BringToFront();
          
				  m_hbtnBack.Enabled = true;
				  m_hbtnNext.Enabled = false;
				  m_hbtnNext.Visible = false;
				  m_hbtnPair.Enabled = false;
				  m_hbtnPair.Visible = false; 
  				hStrDisplayText = Module1.getLanguageString("PAIR_WIZARD_STEP_4OF4_TITLE_STR", m_hStrCurrentLanguage) 
				                  + " - " + Module1.getLanguageString("PAIR_WIZARD_PAIRING_STATUS_TITLE_STR", m_hStrCurrentLanguage);
				  hStrOptionDescription = Module1.getLanguageString("PAIR_WIZARD_PAIRING_STATUS_DESCRPN_STR", m_hStrCurrentLanguage);
				  m_hlblOptionTitle.Text = hStrDisplayText;
				  m_hlblOptionDescription.Text = hStrOptionDescription;

				  // Failure offers Retry and keeps Cancel; success offers Finish and disables
				  // Cancel. Each branch also swaps the label and image pair and the next-action
				  // text.
				  if(!m_boPairingResult)
				  {
				    m_hbtnCancel.Enabled = true;
				    m_hbtnRetryPairing.Visible = true;
					  m_hbtnRetryPairing.Enabled = true;
					  m_hbtnRetryPairing.Focus();
					  m_hbtnFinish.Visible = false;
					  m_hbtnFinish.Enabled = false;
					  m_hlblPairingSucess.Visible = false;
					  m_hlblPairingFailed.Visible = true;
  					hStrNextActionDescription = Module1.getLanguageString("PAIR_WIZARD_RETRY_PAIR_NEXT_ACTION_STR", m_hStrCurrentLanguage);
					  m_hlblNextButtonDescription.Text = hStrNextActionDescription;
		        m_hpicBoxPairingFailed.Visible = true;
		        m_hpicBoxPairingDone.Visible = false;					  
				  }
				  else
				  {
				    m_hbtnCancel.Enabled = false;
				    m_hbtnRetryPairing.Visible = false;
					  m_hbtnRetryPairing.Enabled = false;
					  m_hbtnFinish.Visible = true;
					  m_hbtnFinish.Enabled = true;
					  m_hbtnFinish.Focus();
					  m_hlblPairingSucess.Visible = true;
					  m_hlblPairingFailed.Visible = false;
  					hStrNextActionDescription = Module1.getLanguageString("PAIR_WIZARD_FINISH_END_NEXT_ACTION_STR", m_hStrCurrentLanguage);
					  m_hlblNextButtonDescription.Text = hStrNextActionDescription;
		        m_hpicBoxPairingFailed.Visible = false;
		        m_hpicBoxPairingDone.Visible = true;					  
				  }
				  
				  break;
				  
				// Reached only if the enum has been stepped past its declared values; nothing on
				// screen changes.
				default:
				  writeToLog("BririRel::frmDiscoverAndPairHS::displayWizardControls", "Current Panel - Invalid case");
				  break;
			}
      
			writeToLog("BririRel::frmDiscoverAndPairHS::displayWizardControls", "End");			
		}

		/// <summary>
		/// Every line is written at debug level as "&lt;function&gt;: &lt;message&gt;", and the
		/// call does nothing when there is no log manager or either argument is null.
		/// </summary>
		private void writeToLog(string f_hStrFunction, string f_hStrLogMessage)
		{
			string hStrLogLine = null;
		      
      if(null == m_hLogManager)
      {
        return;
      }
	    
	    if((null == f_hStrFunction) || (null == f_hStrLogMessage))
	    {
	      return;
	    }
	    
	    hStrLogLine = "";
      hStrLogLine = string.Format("{0}: {1}", f_hStrFunction, f_hStrLogMessage);
      m_hLogManager.writeLog(RalteRia.LogTypes.LOG_TYPE_DEBUG, hStrLogLine);
		}
		
		/// <summary>
		/// Checks and carries out the work of the current step before Next or Pair advance. It
		/// returns false to keep the wizard on the same step, and true for any step without a
		/// branch here, such as the wait panel.
		/// </summary>
		private bool performNextActionAsPanel()
		{
			int nIndex;
			bool boRtnCode = false;
			string hStrPairingName, hStrBDAddress, hStrTemp, hStrTemp2;
			ListViewItem hSelectedHS = null;
			IDiscoveryUIEventListener hUIListener = null;
			EventArgs hEvtArgs = null;
			string hStrMsg = null;
			string hStrAppTitle = null;

			hStrPairingName = null;
			hStrBDAddress = null;
			hStrTemp = null;
			hSelectedHS = null;
			hStrTemp2 = null;
			hStrAppTitle = null;
			  
		  writeToLog("BririRel::frmDiscoverAndPairHS::performNextActionAsPanel", "Start");			
			hUIListener = m_hEventListener as IDiscoveryUIEventListener;
			// Leaving the introduction starts a new scan through the refresh handler, so every
			// Next from this step scans again.
			if(PairingWizardPanels.PWP_PAIRING_INFO == m_eCurrentPanel) 
			{ 
				writeToLog("BririRel::frmDiscoverAndPairHS::performNextActionAsPanel", "Panel - Pairing Information");
				hEvtArgs = new EventArgs();
				m_hbtnRefreshDiscoveredHSList_Click(this, hEvtArgs);
			}
			else if(PairingWizardPanels.PWP_HS_DISCOVERED == m_eCurrentPanel)
			{
				writeToLog("BririRel::frmDiscoverAndPairHS::performNextActionAsPanel", "Panel - Discovery");				
				// Next is enabled on this step only while a row is selected, and MultiSelect is
				// off, so element 0 is the one selected row.
				m_nSelectedHSIndex = m_hlstViewDiscoveredHS.SelectedIndices[0];
				if(0 > m_nSelectedHSIndex)
				{
					hStrTemp = "";
					hStrTemp = Module1.getLanguageString("SELECT_HEADSET_FROM_DISCOVERED_LIST_STR", m_hStrCurrentLanguage);
          hStrAppTitle = Module1.getLanguageString("ALDEZA_CALL_APPLICATION_NAME_STR", m_hStrCurrentLanguage);
          MessageBox.Show(hStrTemp, hStrAppTitle);
					boRtnCode = false;
					return (boRtnCode);
				}

				// The listener is told which headset to pair by its position in the list, which
				// matches the order of the list given to showHSDiscovered.
				hUIListener.rememberAsToPairHeadset(m_nSelectedHSIndex);
			
				hSelectedHS = m_hlstViewDiscoveredHS.Items[m_nSelectedHSIndex];
				// Pre-fills the editable pairing name with the discovered device name.
				m_htxtBoxPairingName.Text = hSelectedHS.Text;
				
				int nSelectedItemCnt = m_hlstViewDiscoveredHS.SelectedIndices.Count;
				// Clears the selection. This fires SelectedIndexChanged while still on the
				// discovered step, which disables Next until the user selects again after coming
				// back.
				for(nIndex = 0; nIndex < nSelectedItemCnt; nIndex++)
				{
					m_hlstViewDiscoveredHS.SelectedItems[nIndex].Selected = false; 
				}
			}
			else if(PairingWizardPanels.PWP_INIT_PAIRING == m_eCurrentPanel)
			{
				writeToLog("BririRel::frmDiscoverAndPairHS::performNextActionAsPanel", "Panel - Pairing");												
				hStrPairingName = " ";
				// Only spaces are trimmed from both ends. For example "  Desk HS  " becomes "Desk
				// HS", while "   " becomes empty and is rejected below, keeping the wizard on the
				// pairing step.
				m_htxtBoxPairingName.Text = m_htxtBoxPairingName.Text.Trim(hStrPairingName.ToCharArray());
				if(0 >= m_htxtBoxPairingName.Text.Length)
				{
					hStrMsg = "";
					hStrAppTitle = "";
					hStrMsg = Module1.getLanguageString("ENTER_VALID_HEADSET_NAME_STR", m_hStrCurrentLanguage);
					hStrAppTitle = Module1.getLanguageString("ALDEZA_CALL_APPLICATION_NAME_STR", m_hStrCurrentLanguage);
					MessageBox.Show(hStrMsg, hStrAppTitle);
					boRtnCode = false;
					return (boRtnCode);
				}
			}
			writeToLog("BririRel::frmDiscoverAndPairHS::performNextActionAsPanel", "End");			
			boRtnCode = true;
			return (boRtnCode);
		}

    /// <summary>
    /// Looks up a string in the form's resources for the current language and returns the key
    /// itself when the string is missing or empty.
    /// </summary>
    private string getFrmStringLiteral(string f_hStrLiteralId)
		{
			string hStrRtn = null;
			System.Globalization.CultureInfo hCultureInfo = null;
			System.ComponentModel.ComponentResourceManager hStringManager = null;
      
      hCultureInfo = null;
			hStrRtn = null;
			hStringManager = null;
      
      hStringManager =
      new System.ComponentModel.ComponentResourceManager(typeof(frmDiscoverAndPairHS));
      hCultureInfo = new System.Globalization.CultureInfo(m_hStrCurrentLanguage);
      // Sets CurrentUICulture on the calling thread, which GetString without a culture argument
      // uses; the change stays in effect for later resource lookups on that thread. An
      // unrecognised culture name makes the CultureInfo constructor throw.
      System.Threading.Thread.CurrentThread.CurrentUICulture = hCultureInfo;
      hStrRtn = hStringManager.GetString(f_hStrLiteralId);
      if((null == hStrRtn) || 0 >= hStrRtn.Length)
      {
        hStrRtn = f_hStrLiteralId;
      }
         
			return (hStrRtn);			
		}

    /// <summary>
    /// Shows a Yes/No confirmation in the current language and returns the user's choice to
    /// FormClosing.
    /// </summary>
    private DialogResult handleFrmCloseEvent()
		{
			string hStrMsg = null;
			string hStrAppTitle = null;
			DialogResult eDlgResult;

			writeToLog("BririRel::frmDiscoverAndPairHS::handleFrmCloseEvent", "Start");
			hStrMsg = "";
			hStrAppTitle = "";
			hStrMsg = Module1.getLanguageString("CANCEL_DISCOVERY_WIZARD_MESSAGE_STR", m_hStrCurrentLanguage);
			hStrAppTitle = Module1.getLanguageString("ALDEZA_CALL_APPLICATION_NAME_STR", m_hStrCurrentLanguage);
			eDlgResult = MessageBox.Show(hStrMsg, hStrAppTitle, MessageBoxButtons.YesNo);
			return (eDlgResult);
		}
		  
    /// <summary>
    /// Builds the scan progress bar at the location and size of the designer placeholder
    /// m_hprgrsBarDummy inside the discovery group box. It returns early if a bar already exists,
    /// so repeated refreshes never stack bars.
    /// </summary>
    private void showDiscoveryStatusProgressBar()
		{	
      Size hProgressBarSize;
		  Point hProgressBarLocation;      
      OSVersion eOsVersion;
		  
			if(null != m_hprgBarDiscoveryStatus)
			{
				return;
			}
			
      m_hprgBarDiscoveryStatus = new System.Windows.Forms.ProgressBar();
 			m_hgrpBoxHSDiscovery.Controls.Add(this.m_hprgBarDiscoveryStatus);		  
      m_hprgBarDiscoveryStatus.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			hProgressBarLocation = new Point(m_hprgrsBarDummy.Left, m_hprgrsBarDummy.Top);						
			m_hprgBarDiscoveryStatus.Location = hProgressBarLocation;
			hProgressBarSize = new Size(m_hprgrsBarDummy.Width, m_hprgrsBarDummy.Height);
			m_hprgBarDiscoveryStatus.Size = hProgressBarSize;
		  m_hprgBarDiscoveryStatus.BringToFront();
		  
 		  // Marquee speed is in milliseconds between updates and applies only to the marquee style
 		  // used off XP.
 		  m_hprgBarDiscoveryStatus.MarqueeAnimationSpeed = 75;
		  eOsVersion = CUIDisplayUtilities.getCurrentOSVersion();
		  // On XP the bar runs in continuous style, 0 to 100 in steps of 10, moved by the timer.
		  // Other systems use the marquee style, which animates itself and needs no timer.
		  if(OSVersion.OSV_WINDOWS_XP == eOsVersion)
		  {
		  	if(null != m_htimerPrgBarStep)
			  {
			    m_htimerPrgBarStep.Enabled = true;
			  }
			  
 		    m_hprgBarDiscoveryStatus.Style = ProgressBarStyle.Continuous;
		    m_hprgBarDiscoveryStatus.Maximum = 100;
 		    m_hprgBarDiscoveryStatus.Step = 10;
 		    m_hprgBarDiscoveryStatus.Value = 0;
		  }
		  else
		  {
 		    m_hprgBarDiscoveryStatus.Style = ProgressBarStyle.Marquee;
		  }
		  
		  // Back is disabled while a scan runs and Cancel gets focus, so the user can only wait or
		  // abort.
		  m_hbtnBack.Enabled = false;
      m_hbtnCancel.Enabled = true;
      m_hbtnCancel.Visible = true;
      m_hbtnCancel.Focus();
		}
		
    /// <summary>
    /// Disposing and nulling the bar marks the scan as finished for displayWizardControls. On XP
    /// the step timer is stopped as well, and Back is enabled again.
    /// </summary>
    private void hideDiscoveryStatusProgressBar()
		{
			if(null == m_hprgBarDiscoveryStatus)
			{
				return;
			}

      m_hprgBarDiscoveryStatus.Dispose();
      m_hprgBarDiscoveryStatus = null;
		  if((OSVersion.OSV_WINDOWS_XP == CUIDisplayUtilities.getCurrentOSVersion()) 
		    && (null != m_htimerPrgBarStep))
		  {
		    m_htimerPrgBarStep.Enabled = false;
		  }
		  
		  m_hbtnBack.Enabled = true;		    		  
		}

    /// <summary>
    /// Timer tick handler, every 200 ms on XP. It steps 0, 10, ..., 100 in ten ticks and resets to
    /// 0 on the eleventh, so one sweep takes about 2.2 seconds; it does nothing when no bar exists
    /// or the system is not XP.
    /// </summary>
    private void progressBarStepAction(Object f_hObjSender, EventArgs f_hEvtArgs)
		{
			if(null == m_hprgBarDiscoveryStatus)
			{
				return;
			}
			
			if(OSVersion.OSV_WINDOWS_XP != CUIDisplayUtilities.getCurrentOSVersion())
			{
				return;
			}
				
      if(m_hprgBarDiscoveryStatus.Value < m_hprgBarDiscoveryStatus.Maximum)
      {
        m_hprgBarDiscoveryStatus.PerformStep();
      }
      else
      {
        m_hprgBarDiscoveryStatus.Value = 0;
      }
		}

    #region Event Handlers
		private void frmDiscoverAndPairHS_Load(object f_hObjSender, EventArgs f_hEvtArgs)
		{
      writeToLog("BririRel::frmDiscoverAndPairHS::frmDiscoverAndPairHS_Load", "Start");
			if(OSVersion.OSV_WINDOWS_XP == CUIDisplayUtilities.getCurrentOSVersion())
			{
			  // Created disabled; showDiscoveryStatusProgressBar enables it and
			  // hideDiscoveryStatusProgressBar disables it again.
			  m_htimerPrgBarStep = new System.Windows.Forms.Timer();
				m_htimerPrgBarStep.Interval = 200;
				m_htimerPrgBarStep.Enabled = false;
				m_htimerPrgBarStep.Tick += new EventHandler(progressBarStepAction);	
			}
			else
			{
			  m_htimerPrgBarStep = null;
			}		  

      writeToLog("BririRel::frmDiscoverAndPairHS::frmDiscoverAndPairHS_Load", "Make initial settings");
      // Every load starts at the introduction step with no pairing result and with Back, Retry,
      // Pair and Finish switched off.
      m_eCurrentPanel = PairingWizardPanels.PWP_PAIRING_INFO;
  		m_boPairingResult = false;
  		m_hbtnBack.Enabled = false;
			m_hbtnRetryPairing.Visible = false;
			m_hbtnRetryPairing.Enabled = false;
 			m_hbtnPair.Enabled = false;
			m_hbtnPair.Visible = false;
  		m_hbtnFinish.Visible = false;
			m_hbtnFinish.Enabled = false;
			
			// Replaces the title set in the constructor with the language string for the wizard.
			this.Text = Module1.getLanguageString("PAIR_WIZARD_UI_TITLE_STR", m_hStrCurrentLanguage);
			displayWizardControls();
			writeToLog("BririRel::frmDiscoverAndPairHS::frmDiscoverAndPairHS_Load", "End");
		}
		
    private void m_hbtnNext_Click(Object f_hObjSender, EventArgs f_hEvtArgs)
		{
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnNext_Click", "Start");
			// The step changes only when the current step's checks pass; otherwise it stays put,
			// with any message already shown.
			if(performNextActionAsPanel())
			{
  			m_eCurrentPanel++;
  			displayWizardControls();
			}
      writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnNext_Click", "End");
		}
		
    private void m_hbtnBack_Click(Object f_hObjSender, EventArgs f_hEvtArgs)
		{
			ListViewItem hSelectedHS = null;
			IDiscoveryUIEventListener hUIListener = null;
			
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnBack_Click", "Start");			
			// Back from the summary skips the wait and pairing steps and returns to the device
			// list. After a success the chosen row is updated in place with the name sent for
			// pairing and the paired label.
			if(PairingWizardPanels.PWP_PAIRING_SUMMARY == m_eCurrentPanel)
			{
			  writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnBack_Click", "Current Panel - SUMMARY");			  
  		  m_eCurrentPanel = PairingWizardPanels.PWP_HS_DISCOVERED;
				hUIListener = m_hEventListener as IDiscoveryUIEventListener;
				writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnBack_Click", "Refresh paired headset information");				
				if(m_boPairingResult == true)
				{					
					hSelectedHS = m_hlstViewDiscoveredHS.Items[m_nSelectedHSIndex];
					hSelectedHS.Text = m_hStrPairedName;
					hSelectedHS.SubItems[2].Text = Module1.getLanguageString("HEADSET_PAIRED_STR", m_hStrCurrentLanguage);				
				}
				m_hlstViewDiscoveredHS.Refresh();
			}
			else if(PairingWizardPanels.PWP_HS_DISCOVERED == m_eCurrentPanel)
			{
			  writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnBack_Click", "Current Panel - Discovery");			  			  
				m_eCurrentPanel = PairingWizardPanels.PWP_PAIRING_INFO;
			}
			else
			{
			  writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnBack_Click", "Current Panel - Others; moving to next panel");			  			  
			  // Steps back one value, for example from the pairing step to the device list. Back
			  // is disabled on the introduction and wait steps, so only those steps reach here
			  // through the button.
			  m_eCurrentPanel--;
			}
			displayWizardControls();
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnBack_Click", "End");						
		}
		
    private void m_hbtnCancel_Click(Object f_hObjSender, EventArgs f_hEvtArgs)
		{
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnCancel_Click", "Start");			
			// Close raises FormClosing, which asks for confirmation because m_boDisplayMsg is
			// still true.
			Close();
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnCancel_Click", "End");						
		}
		
    /// <summary>
    /// Checks the name, moves to the wait step, turns the selected row's address text into 6 bytes
    /// and asks the listener to pair under the typed name. Any exception is caught and only logged,
    /// leaving the wizard on whatever step it had reached.
    /// </summary>
    private void m_hbtnPair_Click(Object f_hObjSender, EventArgs f_hEvtArgs)
		{
			byte[] boRawBDAddress = null;
			int nNextAction;
			IDiscoveryUIEventListener hUIListener = null;
			ListViewItem hTempItem = null;
			string hStrBDAddress = null;
	    string hStrExceptionNotice = null;
	    Exception hException = null;
      
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnPair_Click", "Start");			
			try
			{
  			hTempItem = null;
  			hStrBDAddress = null;
  			hUIListener = null;
  			hStrExceptionNotice = null;
  			hException = null;
		    boRawBDAddress = null;
  			if(performNextActionAsPanel())
  			{
  				// The step is advanced and drawn before the listener is called, because
  				// reportPairingDone and reportPairingFailed move one step on from the current step
  				// and must find the wait step already set.
  				nNextAction = (int)m_eCurrentPanel;
  				writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnPair_Click", "Move to next panel");
  				nNextAction++;
  				m_eCurrentPanel = (PairingWizardPanels)nNextAction;
  				writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnPair_Click", "Update display");
  				displayWizardControls();
   
  				// A Bluetooth device address is 48 bits, which is why the buffer holds 6 bytes;
  				// getBDAddressFromString fills it from the address column of the selected row.
  				boRawBDAddress = new byte[6];
  				hTempItem = m_hlstViewDiscoveredHS.Items[m_nSelectedHSIndex];
  				hStrBDAddress = hTempItem.SubItems[1].Text;
  				writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnPair_Click", "Parsing BDAddress");
  				writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnPair_Click", hStrBDAddress);
  				CCommonUtilities.getBDAddressFromString(hStrBDAddress, boRawBDAddress); 
  				writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnPair_Click", m_hStrPairedName);
          // Stored before the call so that Back from a successful summary can write this name into
          // the list row.
          m_hStrPairedName = m_htxtBoxPairingName.Text;
  				hUIListener = m_hEventListener as IDiscoveryUIEventListener;
  				writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnPair_Click", "Call pairing function");
  				hUIListener.pairHeadsetToApp(m_hStrPairedName, boRawBDAddress);
  				boRawBDAddress = null;
  			}
			}
			catch(Exception eEx)
			{
			  hException = eEx;
        hStrExceptionNotice = "";
        hStrExceptionNotice = Module1.getLanguageString("CRASHED_ERROR_LOG_STR", m_hStrCurrentLanguage) + hException.Message;
        writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnPair_Click", hStrExceptionNotice);
			}
			finally
			{
				if(null != boRawBDAddress)
				{
				  boRawBDAddress = null;
				  boRawBDAddress = null;
				}
			}
      
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnPair_Click", "End");			
		}
		
    private void m_hbtnFinish_Click(Object f_hObjSender, EventArgs f_hEvtArgs)
		{      
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnFinish_Click", "Start");			
      // Clearing the flag before Close makes FormClosing let the form close without a confirmation
      // box.
      m_boDisplayMsg = false;
			Close();
      writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnFinish_Click", "End");
		} 

    /// <summary>
    /// Shows the progress bar, starts a scan through the listener, then empties the list and
    /// disables refresh. Results come back through showHSDiscovered, which refills the list and
    /// re-enables the button.
    /// </summary>
    private void m_hbtnRefreshDiscoveredHSList_Click(Object f_hObjSender, EventArgs f_hEvtArgs)
		{		  
			IDiscoveryUIEventListener hUIListener = null;
			
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnRefreshDiscoveredHSList_Click", "Start");			
      hUIListener = m_hEventListener as IDiscoveryUIEventListener;
			showDiscoveryStatusProgressBar();
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnRefreshDiscoveredHSList_Click", "Discover Headsets");									
			hUIListener.discoverBTHeadsets();			
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnRefreshDiscoveredHSList_Click", "Clear the list view");									

			m_hlstViewDiscoveredHS.Items.Clear();
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnRefreshDiscoveredHSList_Click", "Disable button");									
			m_hbtnRefreshDiscoveredHSList.Enabled = false; 
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hbtnRefreshDiscoveredHSList_Click", "End");						
		}

    private void m_hlstViewDiscoveredHS_SelectedIndexChanged(Object f_hObjSender, EventArgs f_hEvtArgs)
		{
		  writeToLog("BririRel::frmDiscoverAndPairHS::m_hlstViewDiscoveredHS_SelectedIndexChanged", "Start");			
		  // Runs only on the device-list step. Next is enabled exactly while a row is selected,
		  // and the first selection switches the list to full-row highlighting.
		  if(PairingWizardPanels.PWP_HS_DISCOVERED == m_eCurrentPanel)
		  {
			  if(0 >= m_hlstViewDiscoveredHS.SelectedItems.Count)
			  {				
				  m_hbtnNext.Enabled = false;
			  }
			  else
			  {
				  m_hlstViewDiscoveredHS.FullRowSelect = true;
				  m_hbtnNext.Enabled = true;
			  }
      }
      
			writeToLog("BririRel::frmDiscoverAndPairHS::m_hlstViewDiscoveredHS_SelectedIndexChanged", "End");						
		}
		
    /// <summary>
    /// Puts the wizard back on the pairing step and reuses the Pair handler. It checks the name
    /// still in the text box, moves to the wait step again and pairs the same selected row.
    /// </summary>
    private void m_hbtnRetryPairing_Click(Object f_hObjSender, EventArgs f_hEvtArgs)
		{
			m_eCurrentPanel = PairingWizardPanels.PWP_INIT_PAIRING;
			m_hbtnPair_Click(f_hObjSender, f_hEvtArgs);
		}
		
    private void frmDiscoverAndPairHS_FormClosing(object f_hObjSender, FormClosingEventArgs f_hFrmClosingEvtArgs)
		{
			writeToLog("BririRel::frmDiscoverAndPairHS::frmDiscoverAndPairHS_FormClosing", "Start");			
		  // Applies to every close, including the window's close button: unless Finish cleared the
		  // flag, answering No cancels the close.
		  if(m_boDisplayMsg && (DialogResult.No == handleFrmCloseEvent()))
		  {
				f_hFrmClosingEvtArgs.Cancel = true;
		  }
			writeToLog("BririRel::frmDiscoverAndPairHS::frmDiscoverAndPairHS_FormClosing", "End");			
		}

    private void m_htxtBoxPairingName_KeyUp(object f_hObjSender, KeyEventArgs f_hKeyEvntArgs)
		{
			EventArgs hEvtArgs = null;
			
			// Pressing Enter in the name box acts like the Pair button, with the same checks and
			// step change.
			if(Keys.Return == f_hKeyEvntArgs.KeyCode)
			{
				hEvtArgs = new EventArgs();
				m_hbtnPair_Click(f_hObjSender, hEvtArgs); 
			}
		}
    #endregion
  }		
}
