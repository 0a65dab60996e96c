/*
 * Modal Windows Forms dialog that takes a recipients table, cleans it up and submits SMS jobs
 * through the SOAP Send client. ShowSendDialog does all preparation before the form appears. It
 * normalises phone numbers, drops rows without a usable number, counts duplicates, hides inputs
 * that table columns already supply, and builds placeholder buttons from the remaining column
 * types. On Senden, butSend_Click chooses one of two paths. SendOneJob submits every recipient in
 * one request using the dialog's text, sender and time. SendManyJob submits one request per row,
 * logs each result to a temp file and raises OnSendError for failed rows. The table kept in
 * dataTable is shared by these steps and by the remove button, so ShowSendDialog has to run before
 * any of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using SMSCExcelAddIn.BusinessLogic;
using SMSCExcelAddIn.BusinessLogic.Enums;
using SMSCExcelAddIn.BusinessLogic.Helper;
using SMSCExcelAddIn.BusinessLogic.Config;
using Dalmemex.Libraries.ObjTools;

namespace SMSCExcelAddIn.Forms
{
    public class frmSendSMS : frmTemplateForm
    {
        #region Delegates and Events
        /// <summary>
        /// Signature for OnSendError: passes the table, the row whose request failed and the status
        /// text reported for it, which is either a status enum name or a fixed word such as
        /// "Fehler" or "Unbekannt".
        /// </summary>
        public delegate void SendError(object sender, RecipientsDataTable dataTable, RecipientsDataRow row, string errorCode);

        /// <summary>
        /// SendManyJob raises this once per failed response entry while its loop is still running,
        /// so a fixed-line response with several failed entries produces several calls for the same
        /// row.
        /// </summary>
        public event SendError OnSendError;
        #endregion

        #region private Properties
        /// <summary>
        /// Recipients being sent. ShowSendDialog sets it, both send paths read it, and
        /// butRemove_Click shrinks it together with the list view.
        /// </summary>
        private RecipientsDataTable dataTable { get; set; }
        #endregion

        #region public Properties
        public Microsoft.Office.Interop.Excel.Range SelectionRange { get; set; }
        #endregion

        #region Controls
        /// <summary>
        /// Designer container that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView lvRec;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbSMSType;
        private System.Windows.Forms.TextBox txtMsg;
        private System.Windows.Forms.Button butSend;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butRemove;
        private System.Windows.Forms.Label labRecCount;
        private System.Windows.Forms.Label labSendeZeit;
        private System.Windows.Forms.TextBox txtSendTime;
        private System.Windows.Forms.TextBox txtSendDate;
        private System.Windows.Forms.TextBox txtSender;
        private System.Windows.Forms.Label labSender;
        private System.Windows.Forms.Label labInfo;
        private System.Windows.Forms.Button butZurueck;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label labPlatzhalter;
        private System.Windows.Forms.Label labSMSText;
        private System.Windows.Forms.Label lbZeichenAnzahl;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel llabHelp;
        private System.Windows.Forms.Label labDuplicateFound;
        private System.Windows.Forms.Label labInfoAbsender;
        private System.Windows.Forms.LinkLabel linkProtokoll;
        #endregion

        #region Constructor
        public frmSendSMS() : base()
        {
            InitializeComponent();
        }
        #endregion 

        #region Windows Form Designer generated code
        /// <summary>
        /// Standard designer disposal: components are disposed only on explicit disposal, then the
        /// base form releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a bottom panel with Hilfe, Zurück, Abbrechen and Senden, and a
        /// horizontal split with the recipient list above and the message, type, time and sender
        /// inputs below. Zurück has DialogResult Retry, so on the modal form it closes the dialog
        /// with that result without any handler. The sender field, its label and the protocol link
        /// start hidden, and Entfernen starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSendSMS));
            this.panel2 = new System.Windows.Forms.Panel();
            this.llabHelp = new System.Windows.Forms.LinkLabel();
            this.butZurueck = new System.Windows.Forms.Button();
            this.butSend = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.labInfo = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.labDuplicateFound = new System.Windows.Forms.Label();
            this.butRemove = new System.Windows.Forms.Button();
            this.labRecCount = new System.Windows.Forms.Label();
            this.lvRec = new System.Windows.Forms.ListView();
            this.linkProtokoll = new System.Windows.Forms.LinkLabel();
            this.labInfoAbsender = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lbZeichenAnzahl = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labPlatzhalter = new System.Windows.Forms.Label();
            this.labSMSText = new System.Windows.Forms.Label();
            this.txtSender = new System.Windows.Forms.TextBox();
            this.labSender = new System.Windows.Forms.Label();
            this.txtSendTime = new System.Windows.Forms.TextBox();
            this.txtSendDate = new System.Windows.Forms.TextBox();
            this.labSendeZeit = new System.Windows.Forms.Label();
            this.cbSMSType = new System.Windows.Forms.ComboBox();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.llabHelp);
            this.panel2.Controls.Add(this.butZurueck);
            this.panel2.Controls.Add(this.butSend);
            this.panel2.Controls.Add(this.butCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(10, 525);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(831, 58);
            this.panel2.TabIndex = 1;
            // 
            // llabHelp
            // 
            this.llabHelp.AutoSize = true;
            this.llabHelp.Location = new System.Drawing.Point(12, 29);
            this.llabHelp.Name = "llabHelp";
            this.llabHelp.Size = new System.Drawing.Size(35, 16);
            this.llabHelp.TabIndex = 13;
            this.llabHelp.TabStop = true;
            this.llabHelp.Text = "Hilfe";
            this.llabHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabHelp_LinkClicked);
            // 
            // butZurueck
            // 
            this.butZurueck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butZurueck.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.butZurueck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butZurueck.Location = new System.Drawing.Point(310, 10);
            this.butZurueck.Margin = new System.Windows.Forms.Padding(4);
            this.butZurueck.Name = "butZurueck";
            this.butZurueck.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.butZurueck.Size = new System.Drawing.Size(145, 35);
            this.butZurueck.TabIndex = 2;
            this.butZurueck.Text = "Zurück";
            this.butZurueck.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butZurueck.UseVisualStyleBackColor = true;
            // 
            // butSend
            // 
            this.butSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butSend.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butSend.Location = new System.Drawing.Point(616, 10);
            this.butSend.Margin = new System.Windows.Forms.Padding(4);
            this.butSend.Name = "butSend";
            this.butSend.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.butSend.Size = new System.Drawing.Size(145, 35);
            this.butSend.TabIndex = 0;
            this.butSend.Text = "Senden";
            this.butSend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butSend.UseVisualStyleBackColor = true;
            this.butSend.Click += new System.EventHandler(this.butSend_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butCancel.Location = new System.Drawing.Point(463, 10);
            this.butCancel.Margin = new System.Windows.Forms.Padding(4);
            this.butCancel.Name = "butCancel";
            this.butCancel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.butCancel.Size = new System.Drawing.Size(145, 35);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Abbrechen";
            this.butCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // labInfo
            // 
            this.labInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labInfo.AutoSize = true;
            this.labInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labInfo.Location = new System.Drawing.Point(330, 196);
            this.labInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(61, 15);
            this.labInfo.TabIndex = 7;
            this.labInfo.Text = "Info Label";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(10, 77);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.labDuplicateFound);
            this.splitContainer1.Panel1.Controls.Add(this.butRemove);
            this.splitContainer1.Panel1.Controls.Add(this.labRecCount);
            this.splitContainer1.Panel1.Controls.Add(this.lvRec);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.linkProtokoll);
            this.splitContainer1.Panel2.Controls.Add(this.labInfoAbsender);
            this.splitContainer1.Panel2.Controls.Add(this.linkLabel1);
            this.splitContainer1.Panel2.Controls.Add(this.lbZeichenAnzahl);
            this.splitContainer1.Panel2.Controls.Add(this.labInfo);
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.labPlatzhalter);
            this.splitContainer1.Panel2.Controls.Add(this.labSMSText);
            this.splitContainer1.Panel2.Controls.Add(this.txtSender);
            this.splitContainer1.Panel2.Controls.Add(this.labSender);
            this.splitContainer1.Panel2.Controls.Add(this.txtSendTime);
            this.splitContainer1.Panel2.Controls.Add(this.txtSendDate);
            this.splitContainer1.Panel2.Controls.Add(this.labSendeZeit);
            this.splitContainer1.Panel2.Controls.Add(this.cbSMSType);
            this.splitContainer1.Panel2.Controls.Add(this.txtMsg);
            this.splitContainer1.Size = new System.Drawing.Size(831, 448);
            this.splitContainer1.SplitterDistance = 179;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 2;
            // 
            // labDuplicateFound
            // 
            this.labDuplicateFound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labDuplicateFound.AutoSize = true;
            this.labDuplicateFound.Location = new System.Drawing.Point(148, 157);
            this.labDuplicateFound.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labDuplicateFound.Name = "labDuplicateFound";
            this.labDuplicateFound.Size = new System.Drawing.Size(77, 16);
            this.labDuplicateFound.TabIndex = 2;
            this.labDuplicateFound.Text = "Empfänger:";
            // 
            // butRemove
            // 
            this.butRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butRemove.Enabled = false;
            this.butRemove.Image = ((System.Drawing.Image)(resources.GetObject("butRemove.Image")));
            this.butRemove.Location = new System.Drawing.Point(769, 54);
            this.butRemove.Margin = new System.Windows.Forms.Padding(4);
            this.butRemove.Name = "butRemove";
            this.butRemove.Size = new System.Drawing.Size(45, 28);
            this.butRemove.TabIndex = 1;
            this.butRemove.UseVisualStyleBackColor = true;
            this.butRemove.Click += new System.EventHandler(this.butRemove_Click);
            // 
            // labRecCount
            // 
            this.labRecCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labRecCount.AutoSize = true;
            this.labRecCount.Location = new System.Drawing.Point(12, 157);
            this.labRecCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labRecCount.Name = "labRecCount";
            this.labRecCount.Size = new System.Drawing.Size(77, 16);
            this.labRecCount.TabIndex = 1;
            this.labRecCount.Text = "Empfänger:";
            // 
            // lvRec
            // 
            this.lvRec.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvRec.FullRowSelect = true;
            this.lvRec.Location = new System.Drawing.Point(16, 7);
            this.lvRec.Margin = new System.Windows.Forms.Padding(4);
            this.lvRec.Name = "lvRec";
            this.lvRec.Size = new System.Drawing.Size(745, 146);
            this.lvRec.TabIndex = 0;
            this.lvRec.UseCompatibleStateImageBehavior = false;
            this.lvRec.View = System.Windows.Forms.View.Details;
            this.lvRec.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvRec_MouseDown);
            // 
            // linkProtokoll
            // 
            this.linkProtokoll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkProtokoll.AutoSize = true;
            this.linkProtokoll.Location = new System.Drawing.Point(678, 232);
            this.linkProtokoll.Name = "linkProtokoll";
            this.linkProtokoll.Size = new System.Drawing.Size(81, 16);
            this.linkProtokoll.TabIndex = 14;
            this.linkProtokoll.TabStop = true;
            this.linkProtokoll.Text = "linkProtokoll";
            this.linkProtokoll.Visible = false;
            this.linkProtokoll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkProtokoll_LinkClicked);
            // 
            // labInfoAbsender
            // 
            this.labInfoAbsender.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labInfoAbsender.AutoSize = true;
            this.labInfoAbsender.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labInfoAbsender.Location = new System.Drawing.Point(88, 207);
            this.labInfoAbsender.Name = "labInfoAbsender";
            this.labInfoAbsender.Size = new System.Drawing.Size(93, 13);
            this.labInfoAbsender.TabIndex = 13;
            this.labInfoAbsender.Text = "nur Zahlen erlaubt";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(418, 177);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(69, 16);
            this.linkLabel1.TabIndex = 12;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "linkLabel1";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lbZeichenAnzahl
            // 
            this.lbZeichenAnzahl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbZeichenAnzahl.AutoSize = true;
            this.lbZeichenAnzahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbZeichenAnzahl.Location = new System.Drawing.Point(330, 155);
            this.lbZeichenAnzahl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbZeichenAnzahl.Name = "lbZeichenAnzahl";
            this.lbZeichenAnzahl.Size = new System.Drawing.Size(55, 13);
            this.lbZeichenAnzahl.TabIndex = 11;
            this.lbZeichenAnzahl.Text = "0 Zeichen";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Location = new System.Drawing.Point(416, 32);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(343, 110);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // labPlatzhalter
            // 
            this.labPlatzhalter.AutoSize = true;
            this.labPlatzhalter.Location = new System.Drawing.Point(413, 11);
            this.labPlatzhalter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labPlatzhalter.Name = "labPlatzhalter";
            this.labPlatzhalter.Size = new System.Drawing.Size(73, 16);
            this.labPlatzhalter.TabIndex = 9;
            this.labPlatzhalter.Text = "Platzhalter:";
            // 
            // labSMSText
            // 
            this.labSMSText.AutoSize = true;
            this.labSMSText.Location = new System.Drawing.Point(13, 11);
            this.labSMSText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labSMSText.Name = "labSMSText";
            this.labSMSText.Size = new System.Drawing.Size(69, 16);
            this.labSMSText.TabIndex = 8;
            this.labSMSText.Text = "SMS Text:";
            // 
            // txtSender
            // 
            this.txtSender.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSender.Location = new System.Drawing.Point(91, 187);
            this.txtSender.Margin = new System.Windows.Forms.Padding(5);
            this.txtSender.Name = "txtSender";
            this.txtSender.Size = new System.Drawing.Size(209, 22);
            this.txtSender.TabIndex = 3;
            this.txtSender.Visible = false;
            this.txtSender.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSender_KeyPress);
            // 
            // labSender
            // 
            this.labSender.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labSender.AutoSize = true;
            this.labSender.Location = new System.Drawing.Point(19, 191);
            this.labSender.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labSender.Name = "labSender";
            this.labSender.Size = new System.Drawing.Size(70, 16);
            this.labSender.TabIndex = 6;
            this.labSender.Text = "Absender:";
            this.labSender.Visible = false;
            // 
            // txtSendTime
            // 
            this.txtSendTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSendTime.Location = new System.Drawing.Point(620, 151);
            this.txtSendTime.Margin = new System.Windows.Forms.Padding(5);
            this.txtSendTime.Name = "txtSendTime";
            this.txtSendTime.Size = new System.Drawing.Size(72, 22);
            this.txtSendTime.TabIndex = 5;
            // 
            // txtSendDate
            // 
            this.txtSendDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSendDate.Location = new System.Drawing.Point(488, 151);
            this.txtSendDate.Margin = new System.Windows.Forms.Padding(5);
            this.txtSendDate.Name = "txtSendDate";
            this.txtSendDate.Size = new System.Drawing.Size(123, 22);
            this.txtSendDate.TabIndex = 4;
            // 
            // labSendeZeit
            // 
            this.labSendeZeit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labSendeZeit.AutoSize = true;
            this.labSendeZeit.Location = new System.Drawing.Point(416, 154);
            this.labSendeZeit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labSendeZeit.Name = "labSendeZeit";
            this.labSendeZeit.Size = new System.Drawing.Size(71, 16);
            this.labSendeZeit.TabIndex = 3;
            this.labSendeZeit.Text = "Sendezeit:";
            // 
            // cbSMSType
            // 
            this.cbSMSType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbSMSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSMSType.FormattingEnabled = true;
            this.cbSMSType.Location = new System.Drawing.Point(91, 155);
            this.cbSMSType.Margin = new System.Windows.Forms.Padding(4);
            this.cbSMSType.Name = "cbSMSType";
            this.cbSMSType.Size = new System.Drawing.Size(209, 24);
            this.cbSMSType.TabIndex = 2;
            this.cbSMSType.SelectedIndexChanged += new System.EventHandler(this.cbSMSType_SelectedIndexChanged);
            // 
            // txtMsg
            // 
            this.txtMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtMsg.Location = new System.Drawing.Point(16, 32);
            this.txtMsg.Margin = new System.Windows.Forms.Padding(4);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Size = new System.Drawing.Size(383, 110);
            this.txtMsg.TabIndex = 0;
            this.txtMsg.TextChanged += new System.EventHandler(this.txtMsg_TextChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "SMSTyp";
            // 
            // frmSendSMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(841, 583);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmSendSMS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SendSMS";
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// zeigt das Dialog an
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public DialogResult ShowSendDialog(RecipientsDataTable table)
        {
            // Shows the dialog with the Zurück button visible.
            return ShowSendDialog(table, true);
        }

        /// <summary>
        /// zeigt das Dialog an
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public DialogResult ShowSendDialog(RecipientsDataTable table, bool VisibleZrueckButton)
        {
            // formHeader1 comes from the base form; the buttons get their images through it before
            // the form is shown.
            this.formHeader1.Text = "SMSCreator SMS Senden";
            this.formHeader1.SetButtonStyle(butZurueck, Resource.Back);
            this.formHeader1.SetButtonStyle(butCancel, Resource.Exit);
            this.formHeader1.SetButtonStyle(butSend, Resource.Add);
            // Stored for the send and remove handlers, which read the table after the dialog
            // opens.
            this.dataTable = table;
            labInfo.Text = string.Empty;
            this.labDuplicateFound.Text = string.Empty;
            this.butZurueck.Visible = VisibleZrueckButton;

            // Binds every SMS type first; the list is narrowed to sender-capable types further
            // down when the table has an Absender column.
            SmsTypeList smsTypeList = new SmsTypeList();

            this.cbSMSType.DataSource = smsTypeList;

            // A non-negative index means each row carries its own SMS text. The shared message
            // editor, its counter and the placeholder area are then hidden, and butSend_Click
            // later reads txtMsg.Visible to choose per-row sending.
            int SMSTexttypIndex = table.GetIndexFromType(ColumnType.SMSText);
            if (SMSTexttypIndex > -1)
            {
                this.labPlatzhalter.Visible = false;
                this.labSMSText.Visible = false;
                this.lbZeichenAnzahl.Visible = false;
                this.txtMsg.Visible = false;
                this.flowLayoutPanel1.Visible = false;
            }
            else
            {
                this.labPlatzhalter.Visible = true;
                this.labSMSText.Visible = true;
                this.lbZeichenAnzahl.Visible = true;
                this.txtMsg.Visible = true;
                this.flowLayoutPanel1.Visible = true;
            }

            // With a Sendezeit column each row has its own time. Otherwise date and time are
            // prefilled with the current short forms of the current culture, which the send
            // methods parse back with that same culture.
            int sendezeitIndex = table.GetIndexFromType(ColumnType.Sendezeit);
            if (sendezeitIndex > -1)
            {
                this.txtSendDate.Visible = false;
                this.txtSendTime.Visible = false;
                this.labSendeZeit.Visible = false;
            }
            else
            {
                this.txtSendDate.Text = DateTime.Now.ToShortDateString();
                this.txtSendTime.Text = DateTime.Now.ToShortTimeString();
            }

            // An Absender column makes the sender box read-only with the text "Automatisch".
            // butSend_Click treats ReadOnly as the signal to send per row, and SendManyJob then
            // takes the sender from each row.
            int absenderIndex = table.GetIndexFromType(ColumnType.Absender);
            if(absenderIndex > -1)
            {
                this.txtSender.ReadOnly = true;
                this.txtSender.Text = "Automatisch";

                // Only types whose CanAbsender flag is set stay selectable.
                List<SmsTypeEntry> l = smsTypeList.FindAll(e => e.CanAbsender);

                this.cbSMSType.DataSource = new SmsTypeList(l);
            }

            // Account-wide country code, passed to the number formatter for every row.
            int CountryCode = Singleton<SMSCAccount>.UniqueInstance.CountryCode;
            int HandynummerIndex = table.GetIndexFromType(ColumnType.Handynummer);
            RecipientsDataColumn col;
            string s;
            // Normalises each row's mobile number in place. A row is dropped when its phone cell
            // is null or the formatter returns null or empty. After a removal, i is stepped back
            // so the row that slid into index i is checked next. Example: rows A, B, C with B
            // invalid: at i=1 B is removed, i becomes 0, the loop raises it to 1, and C is
            // checked.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                col = table[i, HandynummerIndex];
                if(col == null)
                {
                    table.Rows.Remove(table.Rows[i]);
                    i--;
                    continue;
                }

                // The formatted value overwrites the cell below, so the duplicate check and the
                // list view both see the normalised number.
                s = Dalmemex.Tools.FormatMobilNo.Current.Format(col.Value, CountryCode);

                if (string.IsNullOrEmpty(s))
                {
                    table.Rows.Remove(table.Rows[i]);
                    i--;
                    continue;
                }

                //überschreiben
                table.Rows[i].Columns[HandynummerIndex].Value = s;
            }

            // Duplicates are matched on number alone, or on number plus text when rows carry their
            // own SMS text, so one number can still receive different texts.
            ColumnType[] searchMethode = new ColumnType[] { ColumnType.Handynummer };
            if (SMSTexttypIndex > -1)
            {
                searchMethode = new ColumnType[] { ColumnType.Handynummer, ColumnType.SMSText };
            }
            // The returned count is used only for the notice; zero leaves labDuplicateFound empty.
            int FoundDuplicates = table.FoundDuplicatesOnType(searchMethode);
            if (FoundDuplicates > 0)
            {
                if (SMSTexttypIndex > -1)
                {
                    this.labDuplicateFound.Text = "Es wurden " + FoundDuplicates + " doppelte Handynummern mit gleichem Text gefunden und entfernt.";
                }
                else
                {
                    this.labDuplicateFound.Text = "Es wurden " + FoundDuplicates + " doppelte Handynummern gefunden und entfernt.";
                }
            }

            // Checked after clean-up, so a selection whose numbers all failed formatting also ends
            // here; the dialog is then never shown and Ignore is returned.
            if (table.Rows.Count == 0)
            {
                MessageBox.Show("Es wurden keine Zellen markiert!\r\nBitte markieren sie die Zellen mit Ihren Handynummern!", "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return DialogResult.Ignore;
            }

            //nicht verwendet Spalten raus
            table.RemoveTypFromTable(ColumnType.None);

            // Creates one placeholder button per remaining column type, except number, time and
            // sender. The button text is the enum name, which btn_Click turns into #NAME#. Buttons
            // are added even when the panel is hidden.
            List<ColumnType> ct = table.GetAllColumnTypes();

            foreach(ColumnType type in ct)
            {
                switch (type)
                {
                    case ColumnType.Handynummer:
                    case ColumnType.Sendezeit:
                    case ColumnType.Absender:
                        continue;
                    default:
                        Button btn = new Button();
                        btn.Text = type.ToString();
                        btn.Tag = type;
                        btn.Width = 100;
                        btn.FlatStyle = FlatStyle.Flat;
                        btn.Click += new EventHandler(btn_Click);
                        this.flowLayoutPanel1.Controls.Add(btn);
                        break;
                }
            }

            // The balance is fetched every time the dialog opens; clicking the link opens the buy
            // page through linkLabel1_LinkClicked.
            this.linkLabel1.Text = "Ihr Guthaben beträgt: " + Singleton<SoapHelper>.UniqueInstance.GetAccount();
            // Fills the list from dataTable; butRemove_Click later reads each item's Tag back as
            // its RecipientsDataRow.
            Singleton<ListViewHelper>.UniqueInstance.FillListView(this.lvRec, this.dataTable);
            SetRecipientCount();
            // Blocks until the form closes. The result comes from butCancel_Click, from Zurück's
            // Retry, or from closing the window.
            this.ShowDialog();
            return DialogResult;
        }

        /// <summary>
        /// steuert die Schaltfläche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(object sender, EventArgs e)
        {
            // Appends the clicked column as a #NAME# placeholder, adding a separating space unless
            // the text already ends with one. Example: "Hallo" plus button Vorname gives "Hallo
            // #VORNAME# ". The trailing space is then selected, so the next typed character
            // replaces it. Text set from code is not limited by txtMsg.MaxLength.
            Button btn = sender as Button;
            if (btn != null)
            {
                if (this.txtMsg.Text.EndsWith(" "))
                {
                    this.txtMsg.Text = this.txtMsg.Text + "#" + btn.Text.ToUpper() + "# ";
                }
                else
                {
                    this.txtMsg.Text = this.txtMsg.Text + " #" + btn.Text.ToUpper() + "# ";
                }
                this.txtMsg.Focus();
                this.txtMsg.SelectionStart = this.txtMsg.Text.Length - 1;
                this.txtMsg.SelectionLength = 1;
            }
        }

        /// <summary>
        /// zeigt den Entfernen Button an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvRec_MouseDown(object sender, MouseEventArgs e)
        { 
            // Enables Entfernen only when the mouse press lands on an item; pressing on empty
            // space disables it again.
            this.butRemove.Enabled = (this.lvRec.GetItemAt(e.X, e.Y) != null);
        }

        /// <summary>
        /// entfernt die ausgewählten Elemente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butRemove_Click(object sender, EventArgs e)
        {
            // Each pass removes the first selected item from both the table and the list. Removing
            // the item also drops it from SelectedItems, which lets the while loop move on.
            if (this.lvRec.SelectedItems.Count > 0)
            { 
                while (this.lvRec.SelectedItems.Count > 0)
                {
                    RecipientsDataRow row = this.lvRec.SelectedItems[0].Tag as RecipientsDataRow;
                    if(row != null)
                    {
                        this.dataTable.Rows.Remove(row);
                        this.lvRec.SelectedItems[0].Remove();
                    }
                }
            }
            // Runs even when nothing was selected, so the label always matches the list.
            SetRecipientCount();
        }

        /// <summary>
        /// setzt die aktuelle Anzahl der Empfänger.
        /// </summary>
        private void SetRecipientCount()
        {
            // Counts list items, not table rows; the two stay equal because removals change both.
            this.labRecCount.Text = lvRec.Items.Count.ToString() + " Empfänger";
        }

        /// <summary>
        /// sendet den SMS Job zu SMSCreator.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSend_Click(object sender, EventArgs e)
        {
            // The selected type decides the SOAP call: PSTNFixedLine uses SendMobileOrFixlineSMS,
            // and every other type uses SendSMS.
            SmsTypeEntry sType = this.cbSMSType.SelectedItem as SmsTypeEntry;
            SmsCSoap.SmsTextTyp smsType = sType.SoapSmsType;
            string smsSender = this.txtSender.Text;
            string smsMsg = this.txtMsg.Text;

            // Sends one job for all recipients only when the dialog itself supplies time, text and
            // sender, that is, when the table has none of the Sendezeit, SMSText and Absender
            // columns. Any of those columns switches to one request per row.
            if (this.txtSendDate.Visible && this.txtMsg.Visible && !this.txtSender.ReadOnly)
            {
                this.SendOneJob(smsType, smsSender, smsMsg);
            }
            else
            {
                this.SendManyJob(smsType, smsSender, smsMsg);
            }
        }

        /// <summary>
        /// Sends a single job for all rows. The time is parsed from the date and time boxes with
        /// the current culture; an invalid value or a No answer returns before any request is made.
        /// Success disables Senden and renames Abbrechen to Schliessen, which butCancel_Click maps
        /// to DialogResult.OK.
        /// </summary>
        private void SendOneJob(SmsCSoap.SmsTextTyp smsType, string smsSender, string smsMsg)
        {
            DateTime dt = DateTime.Now;
            if (!DateTime.TryParse(this.txtSendDate.Text + " " + this.txtSendTime.Text, out dt))
            {
                MessageBox.Show("Die Sendezeit ist nicht gültig!", "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (!(DialogResult.Yes == MessageBox.Show("Soll der Auftrag gesendet werden?", "Achtung!", MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
            {
                return;
            }

            // Builds the recipient strings from all rows still in the table after clean-up and
            // removals.
            List<string> recipiens = Singleton<RecipientsHelper>.UniqueInstance.PrepairRecipients(this.dataTable);
            SmsCSoap.Send SendObj = new SMSCExcelAddIn.SmsCSoap.Send();
            // Proxy settings come from the shared SOAP helper, as in SendManyJob.
            SendObj.Proxy = Singleton<SoapHelper>.UniqueInstance.GetProxy();

            if (smsType == SmsCSoap.SmsTextTyp.PSTNFixedLine)
            {
                // The fixed-line call takes recipients as one newline-separated string and the
                // time as text in the fixed "MM/dd/yyyy HH:mm:ss" layout. The invariant culture
                // keeps the slashes whatever the user's date separator is.
                SmsCSoap.SOAPResponseOfCreateJobInfo[] rst = SendObj.SendMobileOrFixlineSMS(Singleton<SMSCAccount>.UniqueInstance.Serial
                                                                     , Singleton<SMSCAccount>.UniqueInstance.Password
                                                                     , "ExcelToSMSCreator"
                                                                     , smsSender
                                                                     , string.Join("\n", recipiens.ToArray())
                                                                     , smsMsg
                                                                     , dt.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));


                // Collects the IDs of accepted entries, separated by spaces: Ok entries 11 and 12
                // give "11 12 ". Login success is judged from the first entry only, and each
                // failed entry shows its own message box.
                string jobIds = "";
                if (rst != null && rst.Length > 0 && rst[0].StatusCode == SmsCSoap.LoginStatus.Ok)
                {
                    foreach (SmsCSoap.SOAPResponseOfCreateJobInfo rstE in rst)
                    {
                        if (rstE.Value.Status == SmsCSoap.CreateSMSStatus.Ok)
                        {
                            jobIds += rstE.Value.JobId.ToString() + " ";
                        }
                        else
                        {
                            SetInfo("Es ist ein Fehler aufgetretten!\r\n" + rstE.Value.Status.ToString(), Color.Red);
                            MessageBox.Show("Es ist ein Fehler aufgetretten!\r\n" + rstE.Value.Status.ToString()); 
                        }
                    }

                    // Senden is disabled only when at least one entry was accepted; if every entry
                    // failed, the dialog stays ready for another try.
                    if (!string.IsNullOrEmpty(jobIds))
                    {
                        SetInfo("die Aufträge wurde angenommen JobIDs:" + jobIds, Color.Green);
                        this.butSend.Enabled = false;
                        this.butCancel.Text = "Schliessen";
                    }
                }
                else
                {
                    if (rst != null && rst.Length > 0)
                    {
                        SetInfo("Es ist ein Fehler aufgetretten!\r\n" + rst[0].StatusCode.ToString(), Color.Red);
                    }
                    else
                    {
                        SetInfo("Es ist ein Fehler aufgetretten!", Color.Red);
                    }
                }
            }
            else
            {

                // The mobile call takes the recipients as an array and receives the type and the
                // DateTime itself, rather than formatted text.
                SmsCSoap.SOAPResponseOfCreateJobInfo rst = SendObj.SendSMS(Singleton<SMSCAccount>.UniqueInstance.Serial
                                                                     , Singleton<SMSCAccount>.UniqueInstance.Password
                                                                     , "ExcelToSMSCreator"
                                                                     , smsSender
                                                                     , recipiens.ToArray()
                                                                     , smsMsg
                                                                     , smsType
                                                                     , dt);

                if (rst != null && rst.StatusCode == SmsCSoap.LoginStatus.Ok)
                {
                    if (rst.Value.Status == SmsCSoap.CreateSMSStatus.Ok)
                    {
                        SetInfo("der Auftrag wurde angenommen JobID:" + rst.Value.JobId.ToString(), Color.Green);
                        this.butSend.Enabled = false;
                        this.butCancel.Text = "Schliessen";
                    }
                    else
                    {
                        SetInfo("Es ist ein Fehler aufgetretten!\r\n" + rst.Value.Status.ToString(), Color.Red);
                        MessageBox.Show("Es ist ein Fehler aufgetretten!\r\n" + rst.Value.Status.ToString());
                    }
                }
                else
                {
                    // A null response or a failed login only updates the info label, without a
                    // message box.
                    SetInfo("Es ist ein Fehler aufgetretten!" + (rst != null ? "\r\n" + rst.StatusCode.ToString() : ""), Color.Red);
                }
            }
        }

        /// <summary>
        /// Sends one request per row and appends a result line per row to
        /// SMSCreator4ExcelAddIn_Log.txt in the user's temp folder. The file is opened before the
        /// confirmation question and closed in finally, so declining still leaves a Start line. Any
        /// exception ends the loop, shows the exception text and skips the button and link updates;
        /// lines already written stay in the file.
        /// </summary>
        private void SendManyJob(SmsCSoap.SmsTextTyp smsType, string smsSender, string smsMsg)
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SMSCreator4ExcelAddIn_Log.txt");
            System.IO.TextWriter tw = new System.IO.StreamWriter(file, true);
            try
            {
                tw.WriteLine("Start:" + DateTime.Now.ToString());
                bool isError = false;
                if (!(DialogResult.Yes == MessageBox.Show("Soll der Auftrag gesendet werden?", "Achtung!", MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                {
                    return;
                }

                SmsCSoap.Send SendObj = new SMSCExcelAddIn.SmsCSoap.Send();
                SendObj.Proxy = Singleton<SoapHelper>.UniqueInstance.GetProxy();

                // Column indices are looked up once; a non-negative value means every row supplies
                // that field.
                int smsTextColIndex = this.dataTable.GetIndexFromType(ColumnType.SMSText);
                int sendezeitColIndex = this.dataTable.GetIndexFromType(ColumnType.Sendezeit);
                int absenderColIndex = this.dataTable.GetIndexFromType(ColumnType.Absender);

                foreach (RecipientsDataRow row in this.dataTable.Rows)
                {
                    string fileLine = string.Empty;
                    // Each row yields one recipient string, which is both the single entry of its
                    // request and the tail of its log line.
                    StringBuilder recipiens = Singleton<RecipientsHelper>.UniqueInstance.GetRecipientString(row);
                    fileLine += recipiens.ToString();
                    List<string> recipienList = new List<string>();
                    recipienList.Add(recipiens.ToString());
                    DateTime dt;

                    // The send time, per row or from the dialog, is parsed strictly. A bad value
                    // throws into the outer catch, which ends the loop and skips all remaining rows.
                    if(sendezeitColIndex > -1)
                         dt = DateTime.Parse(row.GetValueFromType(ColumnType.Sendezeit));
                    else
                        dt = DateTime.Parse(this.txtSendDate.Text + " " + this.txtSendTime.Text);
                        
                    // smsMsg and smsSender are reassigned per row when the column exists; without
                    // it, every row reuses the dialog's values.
                    if(smsTextColIndex > -1)
                        smsMsg = row.GetValueFromType(ColumnType.SMSText);

                    if(absenderColIndex > -1)
                        smsSender = row.GetValueFromType(ColumnType.Absender);

                    if (smsType == SmsCSoap.SmsTextTyp.PSTNFixedLine)
                    {
                        SmsCSoap.SOAPResponseOfCreateJobInfo[] rst = SendObj.SendMobileOrFixlineSMS(Singleton<SMSCAccount>.UniqueInstance.Serial
                                                                     , Singleton<SMSCAccount>.UniqueInstance.Password
                                                                     , "ExcelToSMSCreator"
                                                                     , smsSender
                                                                     , string.Join("\n", recipienList.ToArray())
                                                                     , smsMsg
                                                                     ,dt.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));


                        // Each entry prepends its own result, so a row with accepted entries 11
                        // and 12 logs "OK,12;OK,11;<recipient>".
                        string jobIds = "";
                        if (rst != null && rst.Length > 0 && rst[0].StatusCode == SmsCSoap.LoginStatus.Ok)
                        {
                            foreach (SmsCSoap.SOAPResponseOfCreateJobInfo rstE in rst)
                            { 
                                if (rstE.Value.Status == SmsCSoap.CreateSMSStatus.Ok)
                                {
                                    jobIds += rstE.Value.JobId.ToString() + " ";
                                    fileLine = "OK," + rstE.Value.JobId +";" + fileLine;
                                }
                                else
                                {
                                    isError = true;
                                    fileLine = "Fehler," + rstE.Value.Status.ToString() + ";" + fileLine;
                                    SetInfo("Es ist ein Fehler aufgetretten!\r\n" + rstE.Value.Status.ToString(), Color.Red);
                                    if(this.OnSendError != null)
                                        this.OnSendError(this, this.dataTable,  row, rstE.Value.Status.ToString());
                                }
                            }
                        }
                        else
                        {
                            // On a failed login or empty response, the row is logged as Fehler
                            // with the first status code, or with Unbekannt when nothing came
                            // back. OnSendError then gets that code or "Fehler".
                            isError = true;
                            if (rst != null && rst.Length > 0)
                            {
                                fileLine = "Fehler," + rst[0].StatusCode.ToString() + ";" + fileLine;
                                SetInfo("Es ist ein Fehler aufgetretten!\r\n" + rst[0].StatusCode.ToString(), Color.Red);
                                if (this.OnSendError != null)
                                    this.OnSendError(this, this.dataTable, row, rst[0].StatusCode.ToString());
                            }
                            else
                            {
                                fileLine = "Fehler,Unbekannt;" + fileLine;
                                SetInfo("Es ist ein Fehler aufgetretten!", Color.Red);

                                if (this.OnSendError != null)
                                    this.OnSendError(this, this.dataTable, row, "Fehler");
                            }
                        }
                    }
                    else
                    {
                        SmsCSoap.SOAPResponseOfCreateJobInfo rst = SendObj.SendSMS(Singleton<SMSCAccount>.UniqueInstance.Serial
                                                                     , Singleton<SMSCAccount>.UniqueInstance.Password
                                                                     , "ExcelToSMSCreator"
                                                                     , smsSender
                                                                     , recipienList.ToArray()
                                                                     , smsMsg
                                                                     , smsType
                                                                     , dt);

                        // Success logs "OK,<JobId>;<recipient>". A rejected job logs its status,
                        // updates the label and raises OnSendError for the row.
                        if (rst != null && rst.StatusCode == SmsCSoap.LoginStatus.Ok)
                        {
                            if (rst.Value.Status == SmsCSoap.CreateSMSStatus.Ok)
                            {
                                fileLine = "OK," + rst.Value.JobId + ";" + fileLine;
                            }
                            else
                            {
                                isError = true;
                                fileLine = "Fehler," + rst.Value.Status.ToString() + ";" + fileLine;
                                SetInfo("Es ist ein Fehler aufgetretten!\r\n" + rst.Value.Status.ToString(), Color.Red);
                                if (this.OnSendError != null)
                                    this.OnSendError(this, this.dataTable, row, rst.Value.Status.ToString());
                            }
                        }
                        else
                        {
                            isError = true;
                            // A null response is logged and reported to OnSendError as Unbekannt.
                            string status = rst != null ? rst.StatusCode.ToString() : "Unbekannt";
                            fileLine = "Fehler," + status + ";" + fileLine;
                            if (this.OnSendError != null)
                                this.OnSendError(this, this.dataTable, row, status);
                            SetInfo("Es ist ein Fehler aufgetretten!\r\n" + status, Color.Red);
                        }
                    }
                    // Writes exactly one line per processed row before moving on, so results from
                    // earlier rows are kept when a later row throws; the Close in finally flushes
                    // them.
                    tw.WriteLine(fileLine);
                }

                // Reached only after every row was processed, whether or not some failed. The
                // protocol link then points at the log file through its Tag.
                this.butSend.Enabled = false;
                this.butCancel.Text = "Schliessen";

                this.linkProtokoll.Text = "Protokolldatei";
                this.linkProtokoll.Tag = file;
                this.linkProtokoll.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Es ist ein Fehler aufgetretten!\r\n" + ex.ToString());
            }
            finally
            {
                tw.Close();
            }
        }

        /// <summary>
        /// Shows a status text in labInfo; callers pass red for errors and green for accepted jobs.
        /// Each call overwrites the previous text, so after SendManyJob only the last error stays
        /// visible.
        /// </summary>
        private void SetInfo(string msg, Color col)
        {
            this.labInfo.Text = msg;
            this.labInfo.ForeColor = col;
        }

        /// <summary>
        /// Adjusts the inputs to the chosen type. HighQuality, HighQualityLong and PSTNFixedLine
        /// show the sender field. Long types allow 5000 characters and all others 160; MaxLength
        /// limits typing only and does not cut text already present. PSTNFixedLine also clears the
        /// sender and shows the digits-only hint that txtSender_KeyPress enforces.
        /// </summary>
        private void cbSMSType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SmsTypeEntry type = this.cbSMSType.SelectedItem as SmsTypeEntry;
            if (type != null)
            {
                switch (type.SoapSmsType)
                {
                    case SmsCSoap.SmsTextTyp.HighQuality:
                    case SmsCSoap.SmsTextTyp.HighQualityLong:
                    case SmsCSoap.SmsTextTyp.PSTNFixedLine:
                        this.labSender.Visible = true;
                        this.txtSender.Visible = true;
                        break;
                    default:
                        this.labSender.Visible = false;
                        this.txtSender.Visible = false;
                        break;
                }

                if (type.SoapSmsType == SmsCSoap.SmsTextTyp.HighQualityLong || type.SoapSmsType == SmsCSoap.SmsTextTyp.StandardLong)
                {
                    this.txtMsg.MaxLength = 5000;
                }
                else
                {
                    this.txtMsg.MaxLength = 160;
                }

                //hinweis anzeigen
                if (type.SoapSmsType == SmsCSoap.SmsTextTyp.PSTNFixedLine)
                {
                    this.txtSender.Text = string.Empty;
                    this.labInfoAbsender.Visible = true;
                }
                else
                {
                    this.labInfoAbsender.Visible = false;
                }
            }
        }

        /// <summary>
        /// The button text shows whether a send succeeded: after a successful send it reads
        /// Schliessen and the dialog returns OK, otherwise it returns Cancel.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e)
        {
            if (this.butCancel.Text == "Schliessen")
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            this.Close();
        } 

        private void txtMsg_TextChanged(object sender, EventArgs e)
        {
            // The counter shows the length of the text after conversion to GSM 7-bit bytes, not
            // Text.Length.
            byte[] msgByte = GsmChar.ConvertISO88591StringToGSM7Byte(this.txtMsg.Text);
            this.lbZeichenAnzahl.Text = msgByte.Length + " Zeichen";
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the address returned by the SOAP helper through the shell.
            Process.Start(Singleton<SoapHelper>.UniqueInstance.GetBuyLink());
        }

        private void llabHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help address from the SOAP helper through the shell.
            Process.Start(Singleton<SoapHelper>.UniqueInstance.GetHelpLink());
        }

        private void txtSender_KeyPress(object sender, KeyPressEventArgs e)
        {
            // While PSTNFixedLine is selected, only digit key presses reach the sender box; other
            // types accept any input.
            SmsTypeEntry type = this.cbSMSType.SelectedItem as SmsTypeEntry;
            SmsCSoap.SmsTextTyp smsType = type.SoapSmsType;
            if (smsType == SmsCSoap.SmsTextTyp.PSTNFixedLine)
            {
                e.Handled = !Char.IsDigit(e.KeyChar);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if(this.OnSendError != null)
                this.OnSendError(this, this.dataTable, this.dataTable.Rows[1], "Fehler");
        }

        private void linkProtokoll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Tag holds the log path set at the end of SendManyJob; the shell opens the file with
            // its associated program.
            if (this.linkProtokoll.Tag != null && !string.IsNullOrEmpty(this.linkProtokoll.Tag.ToString()))
                Process.Start(this.linkProtokoll.Tag.ToString());
        }

        #endregion
    }
}
