using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BririRel
{
	public partial class frmDiscoverAndPairHS : Form
	{
		private System.Windows.Forms.ProgressBar m_hprgrsBarDummy;
		private System.Windows.Forms.Panel m_hpanelButtons;
		private System.Windows.Forms.PictureBox m_hpicBoxWizardImage;
		private System.Windows.Forms.Button m_hbtnFinish;
		private System.Windows.Forms.Button m_hbtnNext;
		private System.Windows.Forms.Button m_hbtnBack;
		private System.Windows.Forms.Button m_hbtnCancel;
		private System.Windows.Forms.Panel m_hpanelOptionDescription;
		private System.Windows.Forms.Label m_hlblOptionDescription;
		private System.Windows.Forms.Label m_hlblOptionTitle;
		private System.Windows.Forms.Panel m_hpanelOptionImage;
		private System.Windows.Forms.Panel m_hpanelWizardInfo;
		private System.Windows.Forms.Label m_hlblNextButtonDescription;
		private System.Windows.Forms.TextBox m_htxtBoxWizardInfo;
		private System.Windows.Forms.Panel m_hpanelDiscoverHS;
		private System.Windows.Forms.Panel m_hpanelHSPair;
		private System.Windows.Forms.TextBox m_htxtBoxPairingName;
		private System.Windows.Forms.Label m_hlblEnterPairingName;
		private System.Windows.Forms.Panel m_hpanelPairedHSInfo;
		private System.Windows.Forms.Label m_hlblPairingSucess;
		private System.Windows.Forms.Button m_hbtnRetryPairing;
		private System.Windows.Forms.Button m_hbtnPair;
		private System.Windows.Forms.GroupBox m_hgrpBoxHSDiscovery;
		private System.Windows.Forms.Button m_hbtnRefreshDiscoveredHSList;
		private System.Windows.Forms.ListView m_hlstViewDiscoveredHS;
		private System.Windows.Forms.ColumnHeader m_hcolHdrHSName;
		private System.Windows.Forms.ColumnHeader m_hcolHdrHSBDAddress;
		private System.Windows.Forms.ColumnHeader m_hcolHdrPairingStatus;
		private System.Windows.Forms.Panel m_hpanelButtonsSeperator;
		private System.Windows.Forms.Panel m_hpanelHeaderSeperator;
		private System.Windows.Forms.Label m_hlblPairingFailed;
		private System.Windows.Forms.Panel m_hpanelWaitPairing;
		private System.Windows.Forms.TextBox m_htxtBoxAuthenticationNotice;
		private System.Windows.Forms.Label m_hlblWaitWhilePairing;
		private System.Windows.Forms.PictureBox m_hpicBoxPairingDone;
		private System.Windows.Forms.PictureBox m_hpicBoxPairingFailed;
		private System.ComponentModel.IContainer components;

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected override void Dispose(bool f_boDisposing)
		{
			if(f_boDisposing)
			{
	      try
	      {
  	      releaseResources();
  	    }
	      finally
	      {
	      	base.Dispose(true);
	      }	      
  	  }
			else
			{
			  base.Dispose(false);
			}
		}
		
		//Private methods
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources =
      new System.ComponentModel.ComponentResourceManager(typeof(frmDiscoverAndPairHS));
      ColumnHeader[] hColHeaderArray = null;
      
			this.m_hpanelButtons = new System.Windows.Forms.Panel();
			this.m_hbtnBack = new System.Windows.Forms.Button();
			this.m_hbtnCancel = new System.Windows.Forms.Button();
			this.m_hbtnFinish = new System.Windows.Forms.Button();
			this.m_hbtnNext = new System.Windows.Forms.Button();
			this.m_hbtnPair = new System.Windows.Forms.Button();
			this.m_hbtnRetryPairing = new System.Windows.Forms.Button();
			this.m_hpanelOptionDescription = new System.Windows.Forms.Panel();
			this.m_hlblOptionDescription = new System.Windows.Forms.Label();
			this.m_hlblOptionTitle = new System.Windows.Forms.Label();
			this.m_hpanelHeaderSeperator = new System.Windows.Forms.Panel();
			this.m_hpanelOptionImage = new System.Windows.Forms.Panel();
			this.m_hpicBoxWizardImage = new System.Windows.Forms.PictureBox();
			this.m_hpanelWizardInfo = new System.Windows.Forms.Panel();
			this.m_htxtBoxWizardInfo = new System.Windows.Forms.TextBox();
			this.m_hgrpBoxHSDiscovery = new System.Windows.Forms.GroupBox();
			this.m_hbtnRefreshDiscoveredHSList = new System.Windows.Forms.Button();
			this.m_hlstViewDiscoveredHS = new System.Windows.Forms.ListView();
			this.m_hcolHdrHSName = new System.Windows.Forms.ColumnHeader();
			this.m_hcolHdrHSBDAddress = new System.Windows.Forms.ColumnHeader();
			this.m_hcolHdrPairingStatus = new System.Windows.Forms.ColumnHeader();
			this.m_hprgrsBarDummy = new System.Windows.Forms.ProgressBar();
			this.m_hpanelHSPair = new System.Windows.Forms.Panel();
			this.m_htxtBoxPairingName = new System.Windows.Forms.TextBox();
			this.m_hlblEnterPairingName = new System.Windows.Forms.Label();
			this.m_hlblNextButtonDescription = new System.Windows.Forms.Label();
			this.m_hpanelDiscoverHS = new System.Windows.Forms.Panel();
			this.m_hpanelPairedHSInfo = new System.Windows.Forms.Panel();
			this.m_hpicBoxPairingFailed = new System.Windows.Forms.PictureBox();
			this.m_hpicBoxPairingDone = new System.Windows.Forms.PictureBox();
			this.m_hlblPairingFailed = new System.Windows.Forms.Label();
			this.m_hlblPairingSucess = new System.Windows.Forms.Label();
			this.m_hpanelWaitPairing = new System.Windows.Forms.Panel();
			this.m_htxtBoxAuthenticationNotice = new System.Windows.Forms.TextBox();
			this.m_hlblWaitWhilePairing = new System.Windows.Forms.Label();
			this.m_hpanelButtonsSeperator = new System.Windows.Forms.Panel();
			this.m_hpanelButtons.SuspendLayout();
			this.m_hpanelOptionDescription.SuspendLayout();
			this.m_hpanelOptionImage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxWizardImage)).BeginInit();
			this.m_hpanelWizardInfo.SuspendLayout();
			this.m_hgrpBoxHSDiscovery.SuspendLayout();
			this.m_hpanelHSPair.SuspendLayout();
			this.m_hpanelDiscoverHS.SuspendLayout();
			this.m_hpanelPairedHSInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxPairingFailed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxPairingDone)).BeginInit();
			this.m_hpanelWaitPairing.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_hpanelButtons
			// 
			this.m_hpanelButtons.AccessibleDescription = null;
			this.m_hpanelButtons.AccessibleName = null;
			resources.ApplyResources(this.m_hpanelButtons, "m_hpanelButtons");
			this.m_hpanelButtons.BackgroundImage = null;
			this.m_hpanelButtons.CausesValidation = false;
			this.m_hpanelButtons.Controls.Add(this.m_hbtnBack);
			this.m_hpanelButtons.Controls.Add(this.m_hbtnCancel);
			this.m_hpanelButtons.Controls.Add(this.m_hbtnFinish);
			this.m_hpanelButtons.Controls.Add(this.m_hbtnNext);
			this.m_hpanelButtons.Controls.Add(this.m_hbtnPair);
			this.m_hpanelButtons.Controls.Add(this.m_hbtnRetryPairing);
			this.m_hpanelButtons.Font = null;
			this.m_hpanelButtons.Name = "m_hpanelButtons";
			// 
			// m_hbtnBack
			// 
			this.m_hbtnBack.AccessibleDescription = null;
			this.m_hbtnBack.AccessibleName = null;
			resources.ApplyResources(this.m_hbtnBack, "m_hbtnBack");
			this.m_hbtnBack.BackgroundImage = null;
			this.m_hbtnBack.Font = null;
			this.m_hbtnBack.Name = "m_hbtnBack";
			this.m_hbtnBack.UseVisualStyleBackColor = true;
			this.m_hbtnBack.Click += new System.EventHandler(this.m_hbtnBack_Click);
			// 
			// m_hbtnCancel
			// 
			this.m_hbtnCancel.AccessibleDescription = null;
			this.m_hbtnCancel.AccessibleName = null;
			resources.ApplyResources(this.m_hbtnCancel, "m_hbtnCancel");
			this.m_hbtnCancel.BackgroundImage = null;
			this.m_hbtnCancel.Font = null;
			this.m_hbtnCancel.Name = "m_hbtnCancel";
			this.m_hbtnCancel.UseVisualStyleBackColor = true;
			this.m_hbtnCancel.Click += new System.EventHandler(this.m_hbtnCancel_Click);
			// 
			// m_hbtnFinish
			// 
			this.m_hbtnFinish.AccessibleDescription = null;
			this.m_hbtnFinish.AccessibleName = null;
			resources.ApplyResources(this.m_hbtnFinish, "m_hbtnFinish");
			this.m_hbtnFinish.BackgroundImage = null;
			this.m_hbtnFinish.Font = null;
			this.m_hbtnFinish.Name = "m_hbtnFinish";
			this.m_hbtnFinish.UseVisualStyleBackColor = true;
			this.m_hbtnFinish.Click += new System.EventHandler(this.m_hbtnFinish_Click);
			// 
			// m_hbtnNext
			// 
			this.m_hbtnNext.AccessibleDescription = null;
			this.m_hbtnNext.AccessibleName = null;
			resources.ApplyResources(this.m_hbtnNext, "m_hbtnNext");
			this.m_hbtnNext.BackgroundImage = null;
			this.m_hbtnNext.Font = null;
			this.m_hbtnNext.Name = "m_hbtnNext";
			this.m_hbtnNext.UseVisualStyleBackColor = true;
			this.m_hbtnNext.Click += new System.EventHandler(this.m_hbtnNext_Click);
			// 
			// m_hbtnPair
			// 
			this.m_hbtnPair.AccessibleDescription = null;
			this.m_hbtnPair.AccessibleName = null;
			resources.ApplyResources(this.m_hbtnPair, "m_hbtnPair");
			this.m_hbtnPair.BackgroundImage = null;
			this.m_hbtnPair.Font = null;
			this.m_hbtnPair.Name = "m_hbtnPair";
			this.m_hbtnPair.UseVisualStyleBackColor = true;
			this.m_hbtnPair.Click += new System.EventHandler(this.m_hbtnPair_Click);
			// 
			// m_hbtnRetryPairing
			// 
			this.m_hbtnRetryPairing.AccessibleDescription = null;
			this.m_hbtnRetryPairing.AccessibleName = null;
			resources.ApplyResources(this.m_hbtnRetryPairing, "m_hbtnRetryPairing");
			this.m_hbtnRetryPairing.BackgroundImage = null;
			this.m_hbtnRetryPairing.Font = null;
			this.m_hbtnRetryPairing.Name = "m_hbtnRetryPairing";
			this.m_hbtnRetryPairing.UseVisualStyleBackColor = true;
			this.m_hbtnRetryPairing.Click += new System.EventHandler(this.m_hbtnRetryPairing_Click);
			// 
			// m_hpanelOptionDescription
			// 
			this.m_hpanelOptionDescription.AccessibleDescription = null;
			this.m_hpanelOptionDescription.AccessibleName = null;
			resources.ApplyResources(this.m_hpanelOptionDescription, "m_hpanelOptionDescription");
			this.m_hpanelOptionDescription.BackColor = Color.White;
			this.m_hpanelOptionDescription.BackgroundImage = null;
			this.m_hpanelOptionDescription.Controls.Add(this.m_hlblOptionDescription);
			this.m_hpanelOptionDescription.Controls.Add(this.m_hlblOptionTitle);
			this.m_hpanelOptionDescription.Font = null;
			this.m_hpanelOptionDescription.Name = "m_hpanelOptionDescription";
			// 
			// m_hlblOptionDescription
			// 
			this.m_hlblOptionDescription.AccessibleDescription = null;
			this.m_hlblOptionDescription.AccessibleName = null;
			resources.ApplyResources(this.m_hlblOptionDescription, "m_hlblOptionDescription");
			this.m_hlblOptionDescription.Font = null;
			this.m_hlblOptionDescription.Name = "m_hlblOptionDescription";
			// 
			// m_hlblOptionTitle
			// 
			this.m_hlblOptionTitle.AccessibleDescription = null;
			this.m_hlblOptionTitle.AccessibleName = null;
			resources.ApplyResources(this.m_hlblOptionTitle, "m_hlblOptionTitle");
			this.m_hlblOptionTitle.Name = "m_hlblOptionTitle";
			// 
			// m_hpanelHeaderSeperator
			// 
			this.m_hpanelHeaderSeperator.AccessibleDescription = null;
			this.m_hpanelHeaderSeperator.AccessibleName = null;
			resources.ApplyResources(this.m_hpanelHeaderSeperator, "m_hpanelHeaderSeperator");
			this.m_hpanelHeaderSeperator.BackColor = SystemColors.ButtonShadow;
			this.m_hpanelHeaderSeperator.BackgroundImage = null;
			this.m_hpanelHeaderSeperator.Font = null;
			this.m_hpanelHeaderSeperator.ForeColor = SystemColors.InactiveBorder;
			this.m_hpanelHeaderSeperator.Name = "m_hpanelHeaderSeperator";
			// 
			// m_hpanelOptionImage
			// 
			this.m_hpanelOptionImage.AccessibleDescription = null;
			this.m_hpanelOptionImage.AccessibleName = null;
			resources.ApplyResources(this.m_hpanelOptionImage, "m_hpanelOptionImage");
			this.m_hpanelOptionImage.BackgroundImage = null;
			this.m_hpanelOptionImage.Controls.Add(this.m_hpicBoxWizardImage);
			this.m_hpanelOptionImage.Font = null;
			this.m_hpanelOptionImage.Name = "m_hpanelOptionImage";
			// 
			// m_hpicBoxWizardImage
			// 
			this.m_hpicBoxWizardImage.AccessibleDescription = null;
			this.m_hpicBoxWizardImage.AccessibleName = null;
			resources.ApplyResources(this.m_hpicBoxWizardImage, "m_hpicBoxWizardImage");
			this.m_hpicBoxWizardImage.BackgroundImage = null;
			this.m_hpicBoxWizardImage.Font = null;
			this.m_hpicBoxWizardImage.ImageLocation = null;
			this.m_hpicBoxWizardImage.Name = "m_hpicBoxWizardImage";
			this.m_hpicBoxWizardImage.TabStop = false;
			// 
			// m_hpanelWizardInfo
			// 
			this.m_hpanelWizardInfo.AccessibleDescription = null;
			this.m_hpanelWizardInfo.AccessibleName = null;
			resources.ApplyResources(this.m_hpanelWizardInfo, "m_hpanelWizardInfo");
			this.m_hpanelWizardInfo.BackgroundImage = null;
			this.m_hpanelWizardInfo.Controls.Add(this.m_htxtBoxWizardInfo);
			this.m_hpanelWizardInfo.Font = null;
			this.m_hpanelWizardInfo.Name = "m_hpanelWizardInfo";
			// 
			// m_htxtBoxWizardInfo
			// 
			this.m_htxtBoxWizardInfo.AccessibleDescription = null;
			this.m_htxtBoxWizardInfo.AccessibleName = null;
			resources.ApplyResources(this.m_htxtBoxWizardInfo, "m_htxtBoxWizardInfo");
			this.m_htxtBoxWizardInfo.BackgroundImage = null;
			this.m_htxtBoxWizardInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_htxtBoxWizardInfo.Font = null;
			this.m_htxtBoxWizardInfo.Name = "m_htxtBoxWizardInfo";
			this.m_htxtBoxWizardInfo.ReadOnly = true;
			this.m_htxtBoxWizardInfo.TabStop = false;
			// 
			// m_hgrpBoxHSDiscovery
			// 
			this.m_hgrpBoxHSDiscovery.AccessibleDescription = null;
			this.m_hgrpBoxHSDiscovery.AccessibleName = null;
			resources.ApplyResources(this.m_hgrpBoxHSDiscovery, "m_hgrpBoxHSDiscovery");
			this.m_hgrpBoxHSDiscovery.BackgroundImage = null;
			this.m_hgrpBoxHSDiscovery.Controls.Add(this.m_hbtnRefreshDiscoveredHSList);
			this.m_hgrpBoxHSDiscovery.Controls.Add(this.m_hlstViewDiscoveredHS);
			this.m_hgrpBoxHSDiscovery.Controls.Add(this.m_hprgrsBarDummy);
			this.m_hgrpBoxHSDiscovery.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_hgrpBoxHSDiscovery.Font = null;
			this.m_hgrpBoxHSDiscovery.Name = "m_hgrpBoxHSDiscovery";
			this.m_hgrpBoxHSDiscovery.TabStop = false;
			// 
			// m_hbtnRefreshDiscoveredHSList
			// 
			this.m_hbtnRefreshDiscoveredHSList.AccessibleDescription = null;
			this.m_hbtnRefreshDiscoveredHSList.AccessibleName = null;
			resources.ApplyResources(this.m_hbtnRefreshDiscoveredHSList, "m_hbtnRefreshDiscoveredHSList");
			this.m_hbtnRefreshDiscoveredHSList.BackgroundImage = null;
			this.m_hbtnRefreshDiscoveredHSList.Font = null;
			this.m_hbtnRefreshDiscoveredHSList.Name = "m_hbtnRefreshDiscoveredHSList";
			this.m_hbtnRefreshDiscoveredHSList.UseVisualStyleBackColor = true;
			this.m_hbtnRefreshDiscoveredHSList.Click += new System.EventHandler(this.m_hbtnRefreshDiscoveredHSList_Click);
			// 
			// m_hlstViewDiscoveredHS
			// 
			this.m_hlstViewDiscoveredHS.AccessibleDescription = null;
			this.m_hlstViewDiscoveredHS.AccessibleName = null;
			resources.ApplyResources(this.m_hlstViewDiscoveredHS, "m_hlstViewDiscoveredHS");
			this.m_hlstViewDiscoveredHS.BackgroundImage = null;
			hColHeaderArray = new ColumnHeader[] {
			  this.m_hcolHdrHSName,
			  this.m_hcolHdrHSBDAddress,
			  this.m_hcolHdrPairingStatus};
			this.m_hlstViewDiscoveredHS.Columns.AddRange(hColHeaderArray);
			this.m_hlstViewDiscoveredHS.Font = null;
			this.m_hlstViewDiscoveredHS.MultiSelect = false;
			this.m_hlstViewDiscoveredHS.Name = "m_hlstViewDiscoveredHS";
			this.m_hlstViewDiscoveredHS.UseCompatibleStateImageBehavior = false;
			this.m_hlstViewDiscoveredHS.View = System.Windows.Forms.View.Details;
			this.m_hlstViewDiscoveredHS.SelectedIndexChanged += new System.EventHandler(this.m_hlstViewDiscoveredHS_SelectedIndexChanged);
			// 
			// m_hcolHdrHSName
			// 
			resources.ApplyResources(this.m_hcolHdrHSName, "m_hcolHdrHSName");
			// 
			// m_hcolHdrHSBDAddress
			// 
			resources.ApplyResources(this.m_hcolHdrHSBDAddress, "m_hcolHdrHSBDAddress");
			// 
			// m_hcolHdrPairingStatus
			// 
			resources.ApplyResources(this.m_hcolHdrPairingStatus, "m_hcolHdrPairingStatus");
			// 
			// m_hprgrsBarDummy
			// 
			this.m_hprgrsBarDummy.AccessibleDescription = null;
			this.m_hprgrsBarDummy.AccessibleName = null;
			resources.ApplyResources(this.m_hprgrsBarDummy, "m_hprgrsBarDummy");
			this.m_hprgrsBarDummy.BackgroundImage = null;
			this.m_hprgrsBarDummy.Font = null;
			this.m_hprgrsBarDummy.Name = "m_hprgrsBarDummy";
			// 
			// m_hpanelHSPair
			// 
			this.m_hpanelHSPair.AccessibleDescription = null;
			this.m_hpanelHSPair.AccessibleName = null;
			resources.ApplyResources(this.m_hpanelHSPair, "m_hpanelHSPair");
			this.m_hpanelHSPair.BackgroundImage = null;
			this.m_hpanelHSPair.Controls.Add(this.m_htxtBoxPairingName);
			this.m_hpanelHSPair.Controls.Add(this.m_hlblEnterPairingName);
			this.m_hpanelHSPair.Font = null;
			this.m_hpanelHSPair.Name = "m_hpanelHSPair";
			// 
			// m_htxtBoxPairingName
			// 
			this.m_htxtBoxPairingName.AccessibleDescription = null;
			this.m_htxtBoxPairingName.AccessibleName = null;
			resources.ApplyResources(this.m_htxtBoxPairingName, "m_htxtBoxPairingName");
			this.m_htxtBoxPairingName.BackgroundImage = null;
			this.m_htxtBoxPairingName.Font = null;
			this.m_htxtBoxPairingName.Name = "m_htxtBoxPairingName";
			this.m_htxtBoxPairingName.KeyUp += new System.Windows.Forms.KeyEventHandler(m_htxtBoxPairingName_KeyUp);
			// 
			// m_hlblEnterPairingName
			// 
			this.m_hlblEnterPairingName.AccessibleDescription = null;
			this.m_hlblEnterPairingName.AccessibleName = null;
			resources.ApplyResources(this.m_hlblEnterPairingName, "m_hlblEnterPairingName");
			this.m_hlblEnterPairingName.Font = null;
			this.m_hlblEnterPairingName.Name = "m_hlblEnterPairingName";
			// 
			// m_hlblNextButtonDescription
			// 
			this.m_hlblNextButtonDescription.AccessibleDescription = null;
			this.m_hlblNextButtonDescription.AccessibleName = null;
			resources.ApplyResources(this.m_hlblNextButtonDescription, "m_hlblNextButtonDescription");
			this.m_hlblNextButtonDescription.Name = "m_hlblNextButtonDescription";
			// 
			// m_hpanelDiscoverHS
			// 
			this.m_hpanelDiscoverHS.AccessibleDescription = null;
			this.m_hpanelDiscoverHS.AccessibleName = null;
			resources.ApplyResources(this.m_hpanelDiscoverHS, "m_hpanelDiscoverHS");
			this.m_hpanelDiscoverHS.BackgroundImage = null;
			this.m_hpanelDiscoverHS.Controls.Add(this.m_hgrpBoxHSDiscovery);
			this.m_hpanelDiscoverHS.Font = null;
			this.m_hpanelDiscoverHS.Name = "m_hpanelDiscoverHS";
			// 
			// m_hpanelPairedHSInfo
			// 
			this.m_hpanelPairedHSInfo.AccessibleDescription = null;
			this.m_hpanelPairedHSInfo.AccessibleName = null;
			resources.ApplyResources(this.m_hpanelPairedHSInfo, "m_hpanelPairedHSInfo");
			this.m_hpanelPairedHSInfo.BackgroundImage = null;
			this.m_hpanelPairedHSInfo.Controls.Add(this.m_hpicBoxPairingFailed);
			this.m_hpanelPairedHSInfo.Controls.Add(this.m_hpicBoxPairingDone);
			this.m_hpanelPairedHSInfo.Controls.Add(this.m_hlblPairingFailed);
			this.m_hpanelPairedHSInfo.Controls.Add(this.m_hlblPairingSucess);
			this.m_hpanelPairedHSInfo.Font = null;
			this.m_hpanelPairedHSInfo.Name = "m_hpanelPairedHSInfo";
			// 
			// m_hpicBoxPairingFailed
			// 
			this.m_hpicBoxPairingFailed.AccessibleDescription = null;
			this.m_hpicBoxPairingFailed.AccessibleName = null;
			resources.ApplyResources(this.m_hpicBoxPairingFailed, "m_hpicBoxPairingFailed");
			this.m_hpicBoxPairingFailed.BackgroundImage = null;
			this.m_hpicBoxPairingFailed.Font = null;
			this.m_hpicBoxPairingFailed.ImageLocation = null;
			this.m_hpicBoxPairingFailed.Name = "m_hpicBoxPairingFailed";
			this.m_hpicBoxPairingFailed.TabStop = false;
			// 
			// m_hpicBoxPairingDone
			// 
			this.m_hpicBoxPairingDone.AccessibleDescription = null;
			this.m_hpicBoxPairingDone.AccessibleName = null;
			resources.ApplyResources(this.m_hpicBoxPairingDone, "m_hpicBoxPairingDone");
			this.m_hpicBoxPairingDone.BackgroundImage = null;
			this.m_hpicBoxPairingDone.Font = null;
			this.m_hpicBoxPairingDone.ImageLocation = null;
			this.m_hpicBoxPairingDone.Name = "m_hpicBoxPairingDone";
			this.m_hpicBoxPairingDone.TabStop = false;
			// 
			// m_hlblPairingFailed
			// 
			this.m_hlblPairingFailed.AccessibleDescription = null;
			this.m_hlblPairingFailed.AccessibleName = null;
			resources.ApplyResources(this.m_hlblPairingFailed, "m_hlblPairingFailed");
			this.m_hlblPairingFailed.Name = "m_hlblPairingFailed";
			// 
			// m_hlblPairingSucess
			// 
			this.m_hlblPairingSucess.AccessibleDescription = null;
			this.m_hlblPairingSucess.AccessibleName = null;
			resources.ApplyResources(this.m_hlblPairingSucess, "m_hlblPairingSucess");
			this.m_hlblPairingSucess.Name = "m_hlblPairingSucess";
			// 
			// m_hpanelWaitPairing
			// 
			this.m_hpanelWaitPairing.AccessibleDescription = null;
			this.m_hpanelWaitPairing.AccessibleName = null;
			resources.ApplyResources(this.m_hpanelWaitPairing, "m_hpanelWaitPairing");
			this.m_hpanelWaitPairing.BackgroundImage = null;
			this.m_hpanelWaitPairing.Controls.Add(this.m_htxtBoxAuthenticationNotice);
			this.m_hpanelWaitPairing.Controls.Add(this.m_hlblWaitWhilePairing);
			this.m_hpanelWaitPairing.Font = null;
			this.m_hpanelWaitPairing.Name = "m_hpanelWaitPairing";
			// 
			// m_htxtBoxAuthenticationNotice
			// 
			this.m_htxtBoxAuthenticationNotice.AccessibleDescription = null;
			this.m_htxtBoxAuthenticationNotice.AccessibleName = null;
			resources.ApplyResources(this.m_htxtBoxAuthenticationNotice, "m_htxtBoxAuthenticationNotice");
			this.m_htxtBoxAuthenticationNotice.BackgroundImage = null;
			this.m_htxtBoxAuthenticationNotice.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_htxtBoxAuthenticationNotice.Name = "m_htxtBoxAuthenticationNotice";
			this.m_htxtBoxAuthenticationNotice.ReadOnly = true;
			this.m_htxtBoxAuthenticationNotice.TabStop = false;
			// 
			// m_hlblWaitWhilePairing
			// 
			this.m_hlblWaitWhilePairing.AccessibleDescription = null;
			this.m_hlblWaitWhilePairing.AccessibleName = null;
			resources.ApplyResources(this.m_hlblWaitWhilePairing, "m_hlblWaitWhilePairing");
			this.m_hlblWaitWhilePairing.Name = "m_hlblWaitWhilePairing";
			// 
			// m_hpanelButtonsSeperator
			// 
			this.m_hpanelButtonsSeperator.AccessibleDescription = null;
			this.m_hpanelButtonsSeperator.AccessibleName = null;
			resources.ApplyResources(this.m_hpanelButtonsSeperator, "m_hpanelButtonsSeperator");
			this.m_hpanelButtonsSeperator.BackColor = SystemColors.ButtonShadow;
			this.m_hpanelButtonsSeperator.BackgroundImage = null;
			this.m_hpanelButtonsSeperator.Font = null;
			this.m_hpanelButtonsSeperator.ForeColor = SystemColors.InactiveBorder;
			this.m_hpanelButtonsSeperator.Name = "m_hpanelButtonsSeperator";
			// 
			// frmDiscoverAndPairHS
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.m_hlblNextButtonDescription);
			this.Controls.Add(this.m_hpanelButtonsSeperator);
			this.Controls.Add(this.m_hpanelOptionImage);
			this.Controls.Add(this.m_hpanelOptionDescription);
			this.Controls.Add(this.m_hpanelButtons);
			this.Controls.Add(this.m_hpanelHeaderSeperator);
			this.Controls.Add(this.m_hpanelWaitPairing);
			this.Controls.Add(this.m_hpanelWizardInfo);
			this.Controls.Add(this.m_hpanelPairedHSInfo);
			this.Controls.Add(this.m_hpanelHSPair);
			this.Controls.Add(this.m_hpanelDiscoverHS);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDiscoverAndPairHS";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmDiscoverAndPairHS_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDiscoverAndPairHS_FormClosing);
			this.m_hpanelButtons.ResumeLayout(false);
			this.m_hpanelOptionDescription.ResumeLayout(false);
			this.m_hpanelOptionDescription.PerformLayout();
			this.m_hpanelOptionImage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxWizardImage)).EndInit();
			this.m_hpanelWizardInfo.ResumeLayout(false);
			this.m_hpanelWizardInfo.PerformLayout();
			this.m_hgrpBoxHSDiscovery.ResumeLayout(false);
			this.m_hpanelHSPair.ResumeLayout(false);
			this.m_hpanelHSPair.PerformLayout();
			this.m_hpanelDiscoverHS.ResumeLayout(false);
			this.m_hpanelPairedHSInfo.ResumeLayout(false);
			this.m_hpanelPairedHSInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxPairingFailed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_hpicBoxPairingDone)).EndInit();
			this.m_hpanelWaitPairing.ResumeLayout(false);
			this.m_hpanelWaitPairing.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
