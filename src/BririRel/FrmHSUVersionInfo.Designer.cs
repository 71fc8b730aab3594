using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace BririRel
{
    partial class FrmHSUVersionInfo
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmHSUVersionInfo));
            this.m_hpnlButtons = new System.Windows.Forms.Panel();
            this.m_hpnlSeperator = new System.Windows.Forms.Panel();
            this.m_hbtnClose = new System.Windows.Forms.Button();
            this.m_hscrollCtrlHSUComponents = new System.Windows.Forms.ScrollableControl();
            this.m_hlstViewHeaders = new System.Windows.Forms.ListView();
            this.m_hcolHdrName = new System.Windows.Forms.ColumnHeader();
            this.m_hcolHdrCurrentVersion = new System.Windows.Forms.ColumnHeader();
            this.m_hcolHdrNewVersion = new System.Windows.Forms.ColumnHeader();
            this.m_hcolHdrReleaseNote = new System.Windows.Forms.ColumnHeader();
            this.m_hpnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_hpnlButtons
            // 
            this.m_hpnlButtons.AccessibleDescription = null;
            this.m_hpnlButtons.AccessibleName = null;
            resources.ApplyResources(this.m_hpnlButtons, "m_hpnlButtons");
            this.m_hpnlButtons.BackgroundImage = null;
            this.m_hpnlButtons.Controls.Add(this.m_hpnlSeperator);
            this.m_hpnlButtons.Controls.Add(this.m_hbtnClose);
            this.m_hpnlButtons.Font = null;
            this.m_hpnlButtons.Name = "m_hpnlButtons";
            // 
            // m_hpnlSeperator
            // 
            this.m_hpnlSeperator.AccessibleDescription = null;
            this.m_hpnlSeperator.AccessibleName = null;
            resources.ApplyResources(this.m_hpnlSeperator, "m_hpnlSeperator");
            System.Drawing.Color m_hpnlSeperator_backColor = System.Drawing.SystemColors.GrayText;
            this.m_hpnlSeperator.BackColor = m_hpnlSeperator_backColor;
            this.m_hpnlSeperator.BackgroundImage = null;
            this.m_hpnlSeperator.Font = null;
            this.m_hpnlSeperator.Name = "m_hpnlSeperator";
            // 
            // m_hbtnClose
            // 
            this.m_hbtnClose.AccessibleDescription = null;
            this.m_hbtnClose.AccessibleName = null;
            resources.ApplyResources(this.m_hbtnClose, "m_hbtnClose");
            this.m_hbtnClose.BackgroundImage = null;
            this.m_hbtnClose.Font = null;
            this.m_hbtnClose.Name = "m_hbtnClose";
            this.m_hbtnClose.UseVisualStyleBackColor = true;
            this.m_hbtnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // m_hscrollCtrlHSUComponents
            // 
            this.m_hscrollCtrlHSUComponents.AccessibleDescription = null;
            this.m_hscrollCtrlHSUComponents.AccessibleName = null;
            resources.ApplyResources(this.m_hscrollCtrlHSUComponents, "m_hscrollCtrlHSUComponents");
            System.Drawing.Color m_hscrollCtrlHSUComponents_backColor = System.Drawing.SystemColors.Control;
            this.m_hscrollCtrlHSUComponents.BackColor = m_hscrollCtrlHSUComponents_backColor;
            this.m_hscrollCtrlHSUComponents.BackgroundImage = null;
            this.m_hscrollCtrlHSUComponents.Font = null;
            this.m_hscrollCtrlHSUComponents.Name = "m_hscrollCtrlHSUComponents";
            // 
            // m_hlstViewHeaders
            // 
            this.m_hlstViewHeaders.AccessibleDescription = null;
            this.m_hlstViewHeaders.AccessibleName = null;
            resources.ApplyResources(this.m_hlstViewHeaders, "m_hlstViewHeaders");
            this.m_hlstViewHeaders.BackgroundImage = null;
            this.m_hlstViewHeaders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_hcolHdrName,
            this.m_hcolHdrCurrentVersion,
            this.m_hcolHdrNewVersion,
            this.m_hcolHdrReleaseNote});
            this.m_hlstViewHeaders.Font = null;
            this.m_hlstViewHeaders.Name = "m_hlstViewHeaders";
            this.m_hlstViewHeaders.UseCompatibleStateImageBehavior = false;
            this.m_hlstViewHeaders.View = System.Windows.Forms.View.Details;
            // 
            // m_hcolHdrName
            // 
            resources.ApplyResources(this.m_hcolHdrName, "m_hcolHdrName");
            // 
            // m_hcolHdrCurrentVersion
            // 
            resources.ApplyResources(this.m_hcolHdrCurrentVersion, "m_hcolHdrCurrentVersion");
            // 
            // m_hcolHdrNewVersion
            // 
            resources.ApplyResources(this.m_hcolHdrNewVersion, "m_hcolHdrNewVersion");
            // 
            // m_hcolHdrReleaseNote
            // 
            resources.ApplyResources(this.m_hcolHdrReleaseNote, "m_hcolHdrReleaseNote");
            // 
            // FrmHSUVersionInfo
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_hlstViewHeaders);
            this.Controls.Add(this.m_hpnlButtons);
            this.Controls.Add(this.m_hscrollCtrlHSUComponents);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHSUVersionInfo";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmHSUVersionInfo_FormClosed);
            this.Load += new System.EventHandler(this.FrmHSUVersionInfo_Load);
            this.m_hpnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
