/*
 * Settings dialog for the gateway account (serial, password, country code) and the proxy.
 * ShowOption copies the current values from the SMSCAccount and ProxyConfig instances, reached
 * through Singleton, into the text boxes and shows the form modally. Saving checks that both
 * numbers parse, writes the proxy settings, has SoapHelper check serial and password, and writes
 * the account only if that check succeeds. The support button opens a separate form, and the link
 * opens the address SoapHelper returns.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Dalmemex.Libraries.ObjTools;
using SMSCExcelAddIn.BusinessLogic.Config;
using SMSCExcelAddIn.BusinessLogic.Helper;

namespace SMSCExcelAddIn.Forms
{
    /// <summary>
    /// Settings: the gateway account, the country code of the numbers, and the proxy.
    /// </summary>
    public class frmOption : frmTemplateForm
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labSerial;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label labPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label labCountryCode;
        private System.Windows.Forms.TextBox txtCountryCode;
        private System.Windows.Forms.Label labProxyHost;
        private System.Windows.Forms.TextBox txtProxyHost;
        private System.Windows.Forms.Label labProxyPort;
        private System.Windows.Forms.TextBox txtProxyPort;
        private System.Windows.Forms.Label labProxyUser;
        private System.Windows.Forms.TextBox txtProxyUser;
        private System.Windows.Forms.Label labProxyPassword;
        private System.Windows.Forms.TextBox txtProxyPassword;
        private System.Windows.Forms.Label labProxyDomain;
        private System.Windows.Forms.TextBox txtProxyDomain;
        private System.Windows.Forms.LinkLabel llabCreateAccount;
        /// <summary>
        /// Maps to ProxyConfig.OwnProxyHostIsSet, stored as 1 when checked and 0 otherwise.
        /// </summary>
        private System.Windows.Forms.CheckBox chkOwnProxy;
        private System.Windows.Forms.Button butSupport;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butSave;
        #endregion

        #region Constructor
        public frmOption() : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labSerial = new System.Windows.Forms.Label();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.labPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.labCountryCode = new System.Windows.Forms.Label();
            this.txtCountryCode = new System.Windows.Forms.TextBox();
            this.labProxyHost = new System.Windows.Forms.Label();
            this.txtProxyHost = new System.Windows.Forms.TextBox();
            this.labProxyPort = new System.Windows.Forms.Label();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.labProxyUser = new System.Windows.Forms.Label();
            this.txtProxyUser = new System.Windows.Forms.TextBox();
            this.labProxyPassword = new System.Windows.Forms.Label();
            this.txtProxyPassword = new System.Windows.Forms.TextBox();
            this.labProxyDomain = new System.Windows.Forms.Label();
            this.txtProxyDomain = new System.Windows.Forms.TextBox();
            this.llabCreateAccount = new System.Windows.Forms.LinkLabel();
            this.chkOwnProxy = new System.Windows.Forms.CheckBox();
            this.butSupport = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.butSave = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labSerial);
            this.groupBox1.Controls.Add(this.txtSerial);
            this.groupBox1.Controls.Add(this.labPassword);
            this.groupBox1.Controls.Add(this.txtPassword);
            this.groupBox1.Controls.Add(this.labCountryCode);
            this.groupBox1.Controls.Add(this.txtCountryCode);
            this.groupBox1.Controls.Add(this.llabCreateAccount);
            this.groupBox1.Location = new System.Drawing.Point(31, 94);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(531, 150);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Zugangsdaten";
            // 
            // labSerial
            // 
            this.labSerial.AutoSize = true;
            this.labSerial.Location = new System.Drawing.Point(20, 33);
            this.labSerial.Name = "labSerial";
            this.labSerial.Size = new System.Drawing.Size(100, 16);
            this.labSerial.TabIndex = 0;
            this.labSerial.Text = "Seriennummer:";
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(150, 30);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(250, 22);
            this.txtSerial.TabIndex = 1;
            // 
            // labPassword
            // 
            this.labPassword.AutoSize = true;
            this.labPassword.Location = new System.Drawing.Point(20, 63);
            this.labPassword.Name = "labPassword";
            this.labPassword.Size = new System.Drawing.Size(100, 16);
            this.labPassword.TabIndex = 2;
            this.labPassword.Text = "Passwort:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(150, 60);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(250, 22);
            this.txtPassword.TabIndex = 3;
            // 
            // labCountryCode
            // 
            this.labCountryCode.AutoSize = true;
            this.labCountryCode.Location = new System.Drawing.Point(20, 93);
            this.labCountryCode.Name = "labCountryCode";
            this.labCountryCode.Size = new System.Drawing.Size(100, 16);
            this.labCountryCode.TabIndex = 4;
            this.labCountryCode.Text = "Ländervorwahl:";
            // 
            // txtCountryCode
            // 
            this.txtCountryCode.Location = new System.Drawing.Point(150, 90);
            this.txtCountryCode.Name = "txtCountryCode";
            this.txtCountryCode.Size = new System.Drawing.Size(250, 22);
            this.txtCountryCode.TabIndex = 5;
            // 
            // llabCreateAccount
            // 
            this.llabCreateAccount.AutoSize = true;
            this.llabCreateAccount.Location = new System.Drawing.Point(150, 122);
            this.llabCreateAccount.Name = "llabCreateAccount";
            this.llabCreateAccount.Size = new System.Drawing.Size(140, 16);
            this.llabCreateAccount.TabIndex = 6;
            this.llabCreateAccount.TabStop = true;
            this.llabCreateAccount.Text = "Neues Konto anlegen";
            this.llabCreateAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llabCreateAccount_LinkClicked);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkOwnProxy);
            this.groupBox2.Controls.Add(this.labProxyHost);
            this.groupBox2.Controls.Add(this.txtProxyHost);
            this.groupBox2.Controls.Add(this.labProxyPort);
            this.groupBox2.Controls.Add(this.txtProxyPort);
            this.groupBox2.Controls.Add(this.labProxyUser);
            this.groupBox2.Controls.Add(this.txtProxyUser);
            this.groupBox2.Controls.Add(this.labProxyPassword);
            this.groupBox2.Controls.Add(this.txtProxyPassword);
            this.groupBox2.Controls.Add(this.labProxyDomain);
            this.groupBox2.Controls.Add(this.txtProxyDomain);
            this.groupBox2.Location = new System.Drawing.Point(31, 254);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(531, 210);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Proxy";
            // 
            // chkOwnProxy
            // 
            this.chkOwnProxy.AutoSize = true;
            this.chkOwnProxy.Location = new System.Drawing.Point(20, 27);
            this.chkOwnProxy.Name = "chkOwnProxy";
            this.chkOwnProxy.Size = new System.Drawing.Size(200, 20);
            this.chkOwnProxy.TabIndex = 0;
            this.chkOwnProxy.Text = "Eigenen Proxy verwenden";
            this.chkOwnProxy.UseVisualStyleBackColor = true;
            // 
            // labProxyHost
            // 
            this.labProxyHost.AutoSize = true;
            this.labProxyHost.Location = new System.Drawing.Point(20, 58);
            this.labProxyHost.Name = "labProxyHost";
            this.labProxyHost.Size = new System.Drawing.Size(100, 16);
            this.labProxyHost.TabIndex = 0;
            this.labProxyHost.Text = "Host:";
            // 
            // txtProxyHost
            // 
            this.txtProxyHost.Location = new System.Drawing.Point(150, 55);
            this.txtProxyHost.Name = "txtProxyHost";
            this.txtProxyHost.Size = new System.Drawing.Size(250, 22);
            this.txtProxyHost.TabIndex = 1;
            // 
            // labProxyPort
            // 
            this.labProxyPort.AutoSize = true;
            this.labProxyPort.Location = new System.Drawing.Point(20, 88);
            this.labProxyPort.Name = "labProxyPort";
            this.labProxyPort.Size = new System.Drawing.Size(100, 16);
            this.labProxyPort.TabIndex = 2;
            this.labProxyPort.Text = "Port:";
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Location = new System.Drawing.Point(150, 85);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(250, 22);
            this.txtProxyPort.TabIndex = 3;
            // 
            // labProxyUser
            // 
            this.labProxyUser.AutoSize = true;
            this.labProxyUser.Location = new System.Drawing.Point(20, 118);
            this.labProxyUser.Name = "labProxyUser";
            this.labProxyUser.Size = new System.Drawing.Size(100, 16);
            this.labProxyUser.TabIndex = 4;
            this.labProxyUser.Text = "Benutzer:";
            // 
            // txtProxyUser
            // 
            this.txtProxyUser.Location = new System.Drawing.Point(150, 115);
            this.txtProxyUser.Name = "txtProxyUser";
            this.txtProxyUser.Size = new System.Drawing.Size(250, 22);
            this.txtProxyUser.TabIndex = 5;
            // 
            // labProxyPassword
            // 
            this.labProxyPassword.AutoSize = true;
            this.labProxyPassword.Location = new System.Drawing.Point(20, 148);
            this.labProxyPassword.Name = "labProxyPassword";
            this.labProxyPassword.Size = new System.Drawing.Size(100, 16);
            this.labProxyPassword.TabIndex = 6;
            this.labProxyPassword.Text = "Passwort:";
            // 
            // txtProxyPassword
            // 
            this.txtProxyPassword.Location = new System.Drawing.Point(150, 145);
            this.txtProxyPassword.Name = "txtProxyPassword";
            this.txtProxyPassword.PasswordChar = '*';
            this.txtProxyPassword.Size = new System.Drawing.Size(250, 22);
            this.txtProxyPassword.TabIndex = 7;
            // 
            // labProxyDomain
            // 
            this.labProxyDomain.AutoSize = true;
            this.labProxyDomain.Location = new System.Drawing.Point(20, 178);
            this.labProxyDomain.Name = "labProxyDomain";
            this.labProxyDomain.Size = new System.Drawing.Size(100, 16);
            this.labProxyDomain.TabIndex = 8;
            this.labProxyDomain.Text = "Domäne:";
            // 
            // txtProxyDomain
            // 
            this.txtProxyDomain.Location = new System.Drawing.Point(150, 175);
            this.txtProxyDomain.Name = "txtProxyDomain";
            this.txtProxyDomain.Size = new System.Drawing.Size(250, 22);
            this.txtProxyDomain.TabIndex = 9;
            // 
            // butSupport
            // 
            this.butSupport.Location = new System.Drawing.Point(31, 475);
            this.butSupport.Name = "butSupport";
            this.butSupport.Size = new System.Drawing.Size(120, 35);
            this.butSupport.TabIndex = 3;
            this.butSupport.Text = "Support";
            this.butSupport.UseVisualStyleBackColor = true;
            this.butSupport.Click += new System.EventHandler(this.butSupport_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butCancel.Location = new System.Drawing.Point(264, 475);
            this.butCancel.Name = "butCancel";
            this.butCancel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.butCancel.Size = new System.Drawing.Size(145, 35);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Abbrechen";
            this.butCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butSave
            // 
            this.butSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butSave.Location = new System.Drawing.Point(417, 475);
            this.butSave.Name = "butSave";
            this.butSave.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.butSave.Size = new System.Drawing.Size(145, 35);
            this.butSave.TabIndex = 5;
            this.butSave.Text = "Speichern";
            this.butSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butSave.UseVisualStyleBackColor = true;
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // frmOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 520);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butSupport);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Einstellungen";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// zeigt die Einstellungen an
        /// </summary>
        /// <returns>OK once the account was checked and stored</returns>
        public DialogResult ShowOption()
        {
            this.formHeader1.Text = "Einstellungen";
            this.formHeader1.SetButtonStyle(butCancel, Resource.Exit);
            this.formHeader1.SetButtonStyle(butSave, Resource.Config);

            SMSCAccount account = Singleton<SMSCAccount>.UniqueInstance;
            this.txtSerial.Text = account.Serial;
            this.txtPassword.Text = account.Password;
            this.txtCountryCode.Text = account.CountryCode.ToString();

            ProxyConfig proxy = Singleton<ProxyConfig>.UniqueInstance;
            // OwnProxyHostIsSet is an int flag; only the value 1 ticks the box, and any other
            // value leaves it clear.
            this.chkOwnProxy.Checked = proxy.OwnProxyHostIsSet == 1;
            this.txtProxyHost.Text = proxy.ProxyHost;
            // Port and country code are numbers; they are shown as text and parsed back in
            // butSave_Click.
            this.txtProxyPort.Text = proxy.ProxyPort.ToString();
            this.txtProxyUser.Text = proxy.ProxyUser;
            this.txtProxyPassword.Text = proxy.ProxyPassword;
            this.txtProxyDomain.Text = proxy.ProxyDomain;

            // Returns Cancel from Abbrechen, or OK once butSave_Click has set it.
            this.ShowDialog();
            return DialogResult;
        }
        #endregion

        #region Button-Click-Events
        /// <summary>
        /// speichert den Proxy, prüft das Konto über ihn und speichert es nur, wenn es angenommen wurde
        /// </summary>
        private void butSave_Click(object sender, EventArgs e)
        {
            int countryCode;
            int proxyPort;
            // Both values are parsed before anything is written, so a bad number leaves proxy and
            // account unchanged. For example, "49" parses, but an empty port box fails and nothing
            // is stored.
            if (!int.TryParse(this.txtCountryCode.Text, out countryCode) || !int.TryParse(this.txtProxyPort.Text, out proxyPort))
            {
                MessageBox.Show("Die Ländervorwahl und der Proxy-Port müssen Zahlen sein!", "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The proxy is stored first, because the account check goes through it.
            ProxyConfig proxy = Singleton<ProxyConfig>.UniqueInstance;
            // These proxy values stay written even when the account check below fails.
            proxy.OwnProxyHostIsSet = this.chkOwnProxy.Checked ? 1 : 0;
            proxy.ProxyHost = this.txtProxyHost.Text;
            proxy.ProxyPort = proxyPort;
            proxy.ProxyUser = this.txtProxyUser.Text;
            proxy.ProxyPassword = this.txtProxyPassword.Text;
            proxy.ProxyDomain = this.txtProxyDomain.Text;

            // Checks the typed serial and password, not the stored ones, because the account is
            // only updated after this returns true.
            if (!Singleton<SoapHelper>.UniqueInstance.CheckAccount(this.txtSerial.Text, this.txtPassword.Text))
            {
                MessageBox.Show("Die Zugangsdaten wurden nicht angenommen!\r\nBitte prüfen Sie Seriennummer und Passwort.", "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // On failure the form stays open and the old account values remain, so the user can
            // correct the input and save again.
            SMSCAccount account = Singleton<SMSCAccount>.UniqueInstance;
            account.Serial = this.txtSerial.Text;
            account.Password = this.txtPassword.Text;
            account.CountryCode = countryCode;
            // Setting DialogResult closes the modal form and makes ShowOption return OK.
            DialogResult = DialogResult.OK;
        }

        private void butSupport_Click(object sender, EventArgs e)
        {
            frmSupport frm = new frmSupport();
            frm.ShowSupport();
            // The support form is disposed as soon as ShowSupport returns.
            frm.Dispose();
        }

        private void llabCreateAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start opens the returned address with the system's default handler.
            Process.Start(Singleton<SoapHelper>.UniqueInstance.GetCreateAccountLink());
        }
        #endregion
    }
}
