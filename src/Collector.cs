/*
 * Shows a fixed-size window that reports five machine checks as read-only text boxes, where each
 * box's text and background colour mark pass or fail. On load, CollectData hands the work to a new
 * CollectorFacade, and SetFormValues copies the resulting CollectorValuesModel onto the boxes. A
 * link label opens a link taken from the resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORBEDOR.Information.Collector.Facade;
using TORBEDOR.Information.Collector.Model;
using TORBEDOR.Information.Collector.Resources;

namespace TORBEDOR.Information.Collector
{
    public class Collector : Form, ICollectorFacade
    {
        public Collector()
        {
            InitializeComponent();
            // This handler is attached after InitializeComponent, so the text boxes already exist
            // when Collector_Load writes to them.
            Load += Collector_Load;
        }

        /// <summary>
        /// Meets ICollectorFacade by passing the call to a fresh CollectorFacade each time, so
        /// every call reads the machine state again.
        /// </summary>
        public CollectorValuesModel CollectData()
        {
            var collector = new CollectorFacade();
            return collector.CollectData();
        }

        private void Collector_Load(object sender, EventArgs e)
        {
            // This runs synchronously on the UI thread, so the window appears only after every
            // check, including the PowerShell script, has finished.
            var values = CollectData();
            SetFormValues(values);
        }

        /// <summary>
        /// Each check picks one of two resource texts and either the ok or the err colour, which
        /// replaces the Control background the designer set.
        /// </summary>
        private void SetFormValues(CollectorValuesModel values)
        {
            var ok = Color.FromArgb(39, 174, 96);
            var err = Color.FromArgb(231, 76, 60);

            if (values.DotNetVersionSupported)
            {
                NetVersionTextBox.Text = Resources.Resources.SupportedDotNetVersion;
                NetVersionTextBox.BackColor = ok;
            }
            else
            {
                NetVersionTextBox.Text = Resources.Resources.UnsupportedDotNetVersion;
                NetVersionTextBox.BackColor = err;
            }

            if (values.VmwareToolsRunning)
            {
                VmwareToolsTextBox.Text = Resources.Resources.VmwareToolsRunning;
                VmwareToolsTextBox.BackColor = ok;
            }
            else
            {
                VmwareToolsTextBox.Text = Resources.Resources.VmwareToolsNotRunning;
                VmwareToolsTextBox.BackColor = err;
            }

            // A null or empty domain counts as not joined and gets the ok colour;
            // DomainInfoCollector returns an empty string whenever the lookup fails. Any domain
            // name gets the err colour.
            if (string.IsNullOrEmpty(values.MachineDomain))
            {
                MachineDomainTextBox.Text = Resources.Resources.DomainNotJoinedMessage;
                MachineDomainTextBox.BackColor = ok;
            }
            else
            {
                MachineDomainTextBox.Text = Resources.Resources.DomainJoinedMessage;
                MachineDomainTextBox.BackColor = err;
            }

            // Both branches add the number to the message. A failed registry read yields 0, so the
            // box shows the unsupported text followed by 0.
            if (values.PowershellVersion >= 3)
            {
                PowershellVersionTextBox.Text = Resources.Resources.PowershellVersionMessage + values.PowershellVersion;
                PowershellVersionTextBox.BackColor = ok;
            }
            else
            {
                PowershellVersionTextBox.Text = Resources.Resources.UnsupportedPowershellVersion + values.PowershellVersion;
                PowershellVersionTextBox.BackColor = err;
            }

            if (values.PowershellRemotingEnabled)
            {
                PowershellRemotingTextBox.Text = Resources.Resources.PowershellRemotingEnabledMessage;
                PowershellRemotingTextBox.BackColor = ok;
            }
            else
            {
                PowershellRemotingTextBox.Text = Resources.Resources.PowershellRemotingDisabledMessage;
                PowershellRemotingTextBox.BackColor = err;
            }

            CredsspWinrmLinkLabel.BackColor = Color.FromArgb(149, 165, 166);
        }

        private void CredsspWinrmLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Resources.Resources.AmWikiLink);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Stacks the five text boxes down the left edge 36 pixels apart, from y 24 to y 168, and
        /// places the link label at y 237.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Collector));
            CredsspWinrmLinkLabel = new LinkLabel();
            NetVersionTextBox = new TextBox();
            VmwareToolsTextBox = new TextBox();
            MachineDomainTextBox = new TextBox();
            PowershellVersionTextBox = new TextBox();
            PowershellRemotingTextBox = new TextBox();
            CredSSPWinRMToolTip = new ToolTip(components);
            SuspendLayout();
            //
            // CredsspWinrmLinkLabel
            //
            CredsspWinrmLinkLabel.ActiveLinkColor = Color.DodgerBlue;
            CredsspWinrmLinkLabel.AutoSize = true;
            CredsspWinrmLinkLabel.BackColor = SystemColors.Control;
            CredsspWinrmLinkLabel.Font = new Font("Segoe MDL2 Assets", 12F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            CredsspWinrmLinkLabel.ForeColor = SystemColors.ControlLightLight;
            CredsspWinrmLinkLabel.LinkColor = Color.White;
            CredsspWinrmLinkLabel.Location = new Point(12, 237);
            CredsspWinrmLinkLabel.Name = "CredsspWinrmLinkLabel";
            CredsspWinrmLinkLabel.Padding = new Padding(0, 0, 0, 4);
            CredsspWinrmLinkLabel.Size = new Size(213, 20);
            CredsspWinrmLinkLabel.TabIndex = 4;
            CredsspWinrmLinkLabel.TabStop = true;
            CredsspWinrmLinkLabel.Text = @"How to enable CredSSP and WinRM";
            CredSSPWinRMToolTip.SetToolTip(CredsspWinrmLinkLabel,
                @"PowerShell Remoting CredSSP can't be checked before the machine is domain joined. Best practice is to configure this using Microsoft Group Policies.
");
            CredsspWinrmLinkLabel.LinkClicked += CredsspWinrmLinkLabel_LinkClicked;
            //
            // NetVersionTextBox
            //
            NetVersionTextBox.BackColor = SystemColors.Control;
            NetVersionTextBox.BorderStyle = BorderStyle.None;
            NetVersionTextBox.Font = new Font("Segoe MDL2 Assets", 12F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            NetVersionTextBox.ForeColor = SystemColors.ControlLightLight;
            NetVersionTextBox.Location = new Point(12, 24);
            NetVersionTextBox.Multiline = true;
            NetVersionTextBox.Name = "NetVersionTextBox";
            NetVersionTextBox.ReadOnly = true;
            NetVersionTextBox.Size = new Size(270, 23);
            NetVersionTextBox.TabIndex = 5;
            //
            // VmwareToolsTextBox
            //
            VmwareToolsTextBox.BackColor = SystemColors.Control;
            VmwareToolsTextBox.BorderStyle = BorderStyle.None;
            VmwareToolsTextBox.Font = new Font("Segoe MDL2 Assets", 12F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            VmwareToolsTextBox.ForeColor = SystemColors.ControlLightLight;
            VmwareToolsTextBox.Location = new Point(12, 60);
            VmwareToolsTextBox.Multiline = true;
            VmwareToolsTextBox.Name = "VmwareToolsTextBox";
            VmwareToolsTextBox.ReadOnly = true;
            VmwareToolsTextBox.Size = new Size(270, 23);
            VmwareToolsTextBox.TabIndex = 6;
            //
            // MachineDomainTextBox
            //
            MachineDomainTextBox.BackColor = SystemColors.Control;
            MachineDomainTextBox.BorderStyle = BorderStyle.None;
            MachineDomainTextBox.Font = new Font("Segoe MDL2 Assets", 12F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            MachineDomainTextBox.ForeColor = SystemColors.ControlLightLight;
            MachineDomainTextBox.Location = new Point(12, 96);
            MachineDomainTextBox.Multiline = true;
            MachineDomainTextBox.Name = "MachineDomainTextBox";
            MachineDomainTextBox.ReadOnly = true;
            MachineDomainTextBox.Size = new Size(270, 23);
            MachineDomainTextBox.TabIndex = 7;
            //
            // PowershellVersionTextBox
            //
            PowershellVersionTextBox.BackColor = SystemColors.Control;
            PowershellVersionTextBox.BorderStyle = BorderStyle.None;
            PowershellVersionTextBox.Font = new Font("Segoe MDL2 Assets", 12F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            PowershellVersionTextBox.ForeColor = SystemColors.ControlLightLight;
            PowershellVersionTextBox.Location = new Point(12, 132);
            PowershellVersionTextBox.Multiline = true;
            PowershellVersionTextBox.Name = "PowershellVersionTextBox";
            PowershellVersionTextBox.ReadOnly = true;
            PowershellVersionTextBox.Size = new Size(270, 23);
            PowershellVersionTextBox.TabIndex = 8;
            //
            // PowershellRemotingTextBox
            //
            PowershellRemotingTextBox.BackColor = SystemColors.Control;
            PowershellRemotingTextBox.BorderStyle = BorderStyle.None;
            PowershellRemotingTextBox.Font = new Font("Segoe MDL2 Assets", 12F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte)(0)));
            PowershellRemotingTextBox.ForeColor = SystemColors.ControlLightLight;
            PowershellRemotingTextBox.Location = new Point(12, 168);
            PowershellRemotingTextBox.Multiline = true;
            PowershellRemotingTextBox.Name = "PowershellRemotingTextBox";
            PowershellRemotingTextBox.ReadOnly = true;
            PowershellRemotingTextBox.Size = new Size(270, 23);
            PowershellRemotingTextBox.TabIndex = 13;
            //
            // Collector
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlLightLight;
            ClientSize = new Size(295, 289);
            Controls.Add(PowershellRemotingTextBox);
            Controls.Add(PowershellVersionTextBox);
            Controls.Add(MachineDomainTextBox);
            Controls.Add(VmwareToolsTextBox);
            Controls.Add(NetVersionTextBox);
            Controls.Add(CredsspWinrmLinkLabel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "Collector";
            StartPosition = FormStartPosition.CenterScreen;
            Text = @"Login TORBEDOR";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private IContainer components;
        private LinkLabel CredsspWinrmLinkLabel;
        private TextBox NetVersionTextBox;
        private TextBox VmwareToolsTextBox;
        private TextBox MachineDomainTextBox;
        private TextBox PowershellVersionTextBox;
        private TextBox PowershellRemotingTextBox;
        private ToolTip CredSSPWinRMToolTip;
    }
}
