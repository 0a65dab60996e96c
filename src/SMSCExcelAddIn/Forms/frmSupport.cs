/*
 * Shows a support dialog with contact details and the system details a support request needs:
 * machine name, operating system and the serial stored in SMSCAccount. The constructor only builds
 * the layout. ShowSupport fills the labels and then opens the form modally, so every text is set
 * before the user sees it.
 */
using System;
using System.Windows.Forms;
using Dalmemex.Libraries.ObjTools;
using SMSCExcelAddIn.BusinessLogic.Config;

namespace SMSCExcelAddIn.Forms
{
    /// <summary>
    /// Support-Form
    /// </summary>
    public class frmSupport : frmTemplateForm
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblWeb;
        private System.Windows.Forms.Label lblMail;
        private System.Windows.Forms.Label lblHotline;
        private System.Windows.Forms.PictureBox pcbSMSC;
        private System.Windows.Forms.PictureBox pcbFirm;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblStreet;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblOS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblCompName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button butCancel;
        private System.ComponentModel.IContainer components = null;

        #region CTOR --> InitializeComponent

        /// <summary>
        /// Constructor of class frmSupport.
        /// </summary>
        public frmSupport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Open the form through this method; a plain ShowDialog would leave the labels with the
        /// placeholder texts from InitializeComponent.
        /// </summary>
        public void ShowSupport()
        {
            formHeader1.Text = "SMSCreator Support";
            // formHeader1 comes from frmTemplateForm, and here it styles the close button with the
            // Exit image.
            formHeader1.SetButtonStyle(butCancel, Resource.Exit);

            lblName.Text = "Dalmemex-Support";
            lblStreet.Text = "Musterstrasse 1";
            lblCity.Text = "D-00000 Musterstadt";
            lblHotline.Text = "+49 000 00000-00";
            lblMail.Text = "info@sms-portal.example";
            lblWeb.Text = "http://www.sms-portal.example";
            lblCompName.Text = Environment.MachineName;
            lblOS.Text = Environment.OSVersion.ToString();
            // The serial is read from the registry each time the dialog opens, so a newly saved
            // serial appears on the next call.
            lblSerial.Text = Singleton<SMSCAccount>.UniqueInstance.Serial;
            ShowDialog();
        }

        #region Button-Click-Events

        private void butCancel_Click(Object sender, EventArgs e)
        {
            // Closing the modal form ends the ShowDialog call in ShowSupport.
            Close();
        }

        #endregion

        #endregion

        /// <summary>
        /// Disposes the designer's component container when it exists, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the designer layout. The SetChildIndex calls near the end move the three added
        /// controls to the front of the z-order, ahead of the inherited controls. Because butCancel
        /// is moved last, it ends up at index 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSupport));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblWeb = new System.Windows.Forms.Label();
            this.lblMail = new System.Windows.Forms.Label();
            this.lblHotline = new System.Windows.Forms.Label();
            this.pcbSMSC = new System.Windows.Forms.PictureBox();
            this.pcbFirm = new System.Windows.Forms.PictureBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblStreet = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblOS = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblCompName = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.butCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbSMSC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbFirm)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblWeb);
            this.groupBox1.Controls.Add(this.lblMail);
            this.groupBox1.Controls.Add(this.lblHotline);
            this.groupBox1.Controls.Add(this.pcbSMSC);
            this.groupBox1.Controls.Add(this.pcbFirm);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.lblStreet);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblCity);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Location = new System.Drawing.Point(31, 94);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(531, 236);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Support";
            // 
            // lblWeb
            // 
            this.lblWeb.AutoSize = true;
            this.lblWeb.Location = new System.Drawing.Point(86, 192);
            this.lblWeb.Name = "lblWeb";
            this.lblWeb.Size = new System.Drawing.Size(14, 16);
            this.lblWeb.TabIndex = 11;
            this.lblWeb.Text = "x";
            // 
            // lblMail
            // 
            this.lblMail.AutoSize = true;
            this.lblMail.Location = new System.Drawing.Point(86, 164);
            this.lblMail.Name = "lblMail";
            this.lblMail.Size = new System.Drawing.Size(14, 16);
            this.lblMail.TabIndex = 12;
            this.lblMail.Text = "x";
            // 
            // lblHotline
            // 
            this.lblHotline.AutoSize = true;
            this.lblHotline.Location = new System.Drawing.Point(86, 140);
            this.lblHotline.Name = "lblHotline";
            this.lblHotline.Size = new System.Drawing.Size(14, 16);
            this.lblHotline.TabIndex = 13;
            this.lblHotline.Text = "x";
            // 
            // pcbSMSC
            // 
            this.pcbSMSC.BackColor = System.Drawing.Color.White;
            this.pcbSMSC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pcbSMSC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pcbSMSC.Image = Resource.logo2;
            this.pcbSMSC.Location = new System.Drawing.Point(285, 131);
            this.pcbSMSC.MaximumSize = new System.Drawing.Size(231, 91);
            this.pcbSMSC.MinimumSize = new System.Drawing.Size(231, 91);
            this.pcbSMSC.Name = "pcbSMSC";
            this.pcbSMSC.Size = new System.Drawing.Size(231, 91);
            this.pcbSMSC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pcbSMSC.TabIndex = 10;
            this.pcbSMSC.TabStop = false;
            // 
            // pcbFirm
            // 
            this.pcbFirm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pcbFirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pcbFirm.Image = ((System.Drawing.Image)(resources.GetObject("pcbFirm.Image")));
            this.pcbFirm.Location = new System.Drawing.Point(27, 32);
            this.pcbFirm.MaximumSize = new System.Drawing.Size(239, 92);
            this.pcbFirm.MinimumSize = new System.Drawing.Size(239, 92);
            this.pcbFirm.Name = "pcbFirm";
            this.pcbFirm.Size = new System.Drawing.Size(239, 92);
            this.pcbFirm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcbFirm.TabIndex = 3;
            this.pcbFirm.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(282, 41);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(14, 16);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "x";
            // 
            // lblStreet
            // 
            this.lblStreet.AutoSize = true;
            this.lblStreet.Location = new System.Drawing.Point(282, 70);
            this.lblStreet.Name = "lblStreet";
            this.lblStreet.Size = new System.Drawing.Size(14, 16);
            this.lblStreet.TabIndex = 9;
            this.lblStreet.Text = "x";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 192);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Internet:";
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(282, 97);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(14, 16);
            this.lblCity.TabIndex = 8;
            this.lblCity.Text = "x";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 164);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "E-Mail:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(24, 140);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 16);
            this.label9.TabIndex = 7;
            this.label9.Text = "Hotline: ";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblSerial);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.lblOS);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.lblCompName);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Location = new System.Drawing.Point(31, 336);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(531, 102);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Systeminformationen für Support";
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(282, 75);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(136, 16);
            this.lblSerial.TabIndex = 8;
            this.lblSerial.Text = "Lizenz-Seriennummer";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(24, 75);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(136, 16);
            this.label12.TabIndex = 4;
            this.label12.Text = "Lizenz-Seriennummer";
            // 
            // lblOS
            // 
            this.lblOS.AutoSize = true;
            this.lblOS.Location = new System.Drawing.Point(282, 53);
            this.lblOS.Name = "lblOS";
            this.lblOS.Size = new System.Drawing.Size(101, 16);
            this.lblOS.TabIndex = 3;
            this.lblOS.Text = "Betriebssystem";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(24, 53);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 16);
            this.label10.TabIndex = 2;
            this.label10.Text = "Betriebssystem";
            // 
            // lblCompName
            // 
            this.lblCompName.AutoSize = true;
            this.lblCompName.Location = new System.Drawing.Point(282, 32);
            this.lblCompName.Name = "lblCompName";
            this.lblCompName.Size = new System.Drawing.Size(100, 16);
            this.lblCompName.TabIndex = 1;
            this.lblCompName.Text = "Computername";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 32);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 16);
            this.label8.TabIndex = 0;
            this.label8.Text = "Computername";
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butCancel.Location = new System.Drawing.Point(417, 445);
            this.butCancel.Margin = new System.Windows.Forms.Padding(4);
            this.butCancel.Name = "butCancel";
            this.butCancel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.butCancel.Size = new System.Drawing.Size(145, 35);
            this.butCancel.TabIndex = 17;
            this.butCancel.Text = "Schliessen";
            this.butCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // frmSupport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 489);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmSupport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Support";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.butCancel, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbSMSC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbFirm)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
