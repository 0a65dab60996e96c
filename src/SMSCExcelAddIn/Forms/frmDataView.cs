/*
 * Shows the recipient table in a list view and lets the user assign a ColumnType to each column.
 * ShowData stores the table, fills the type box with every ColumnType value, and draws the table.
 * Each click on Zuordnen sets one column's type and redraws. Clicking a list header selects that
 * column in the column box. Weiter closes with OK only when exactly one column is typed
 * Handynummer.
 */
using System;
using System.Windows.Forms;
using SMSCExcelAddIn.BusinessLogic;
using SMSCExcelAddIn.BusinessLogic.Helper;
using Dalmemex.Libraries.ObjTools;

namespace SMSCExcelAddIn.Forms
{
    /// <summary>
    /// Shows a selection of several columns and lets the user tell which column holds what,
    /// before the SMS dialog opens.
    /// </summary>
    public class frmDataView : frmTemplateForm
    {
        #region private Properties
        /// <summary>
        /// Set by ShowData; ShowTable and the button handlers read it, so they must not run before
        /// ShowData.
        /// </summary>
        private RecipientsDataTable dataTable { get; set; }
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labColumn;
        private System.Windows.Forms.ComboBox cbColumn;
        private System.Windows.Forms.Label labColumnType;
        private System.Windows.Forms.ComboBox cbColumnType;
        private System.Windows.Forms.Button butSetType;
        private System.Windows.Forms.ListView lvData;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button butNext;
        private System.Windows.Forms.Button butCancel;
        #endregion

        #region Constructor
        public frmDataView() : base()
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.labColumn = new System.Windows.Forms.Label();
            this.cbColumn = new System.Windows.Forms.ComboBox();
            this.labColumnType = new System.Windows.Forms.Label();
            this.cbColumnType = new System.Windows.Forms.ComboBox();
            this.butSetType = new System.Windows.Forms.Button();
            this.lvData = new System.Windows.Forms.ListView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.butNext = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labColumn);
            this.panel1.Controls.Add(this.cbColumn);
            this.panel1.Controls.Add(this.labColumnType);
            this.panel1.Controls.Add(this.cbColumnType);
            this.panel1.Controls.Add(this.butSetType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 77);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(831, 45);
            this.panel1.TabIndex = 1;
            // 
            // labColumn
            // 
            this.labColumn.AutoSize = true;
            this.labColumn.Location = new System.Drawing.Point(12, 14);
            this.labColumn.Name = "labColumn";
            this.labColumn.Size = new System.Drawing.Size(50, 16);
            this.labColumn.TabIndex = 0;
            this.labColumn.Text = "Spalte:";
            // 
            // cbColumn
            // 
            this.cbColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumn.Location = new System.Drawing.Point(70, 10);
            this.cbColumn.Name = "cbColumn";
            this.cbColumn.Size = new System.Drawing.Size(250, 24);
            this.cbColumn.TabIndex = 1;
            // 
            // labColumnType
            // 
            this.labColumnType.AutoSize = true;
            this.labColumnType.Location = new System.Drawing.Point(340, 14);
            this.labColumnType.Name = "labColumnType";
            this.labColumnType.Size = new System.Drawing.Size(66, 16);
            this.labColumnType.TabIndex = 2;
            this.labColumnType.Text = "Spaltentyp:";
            // 
            // cbColumnType
            // 
            this.cbColumnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumnType.Location = new System.Drawing.Point(420, 10);
            this.cbColumnType.Name = "cbColumnType";
            this.cbColumnType.Size = new System.Drawing.Size(180, 24);
            this.cbColumnType.TabIndex = 3;
            // 
            // butSetType
            // 
            this.butSetType.Location = new System.Drawing.Point(616, 7);
            this.butSetType.Name = "butSetType";
            this.butSetType.Size = new System.Drawing.Size(145, 30);
            this.butSetType.TabIndex = 4;
            this.butSetType.Text = "Zuordnen";
            this.butSetType.UseVisualStyleBackColor = true;
            this.butSetType.Click += new System.EventHandler(this.butSetType_Click);
            // 
            // lvData
            // 
            this.lvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvData.FullRowSelect = true;
            this.lvData.Location = new System.Drawing.Point(10, 122);
            this.lvData.Name = "lvData";
            this.lvData.Size = new System.Drawing.Size(831, 345);
            this.lvData.TabIndex = 2;
            this.lvData.UseCompatibleStateImageBehavior = false;
            this.lvData.View = System.Windows.Forms.View.Details;
            this.lvData.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvData_ColumnClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.butNext);
            this.panel2.Controls.Add(this.butCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(10, 467);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(831, 58);
            this.panel2.TabIndex = 3;
            // 
            // butNext
            // 
            this.butNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butNext.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butNext.Location = new System.Drawing.Point(616, 10);
            this.butNext.Name = "butNext";
            this.butNext.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.butNext.Size = new System.Drawing.Size(145, 35);
            this.butNext.TabIndex = 0;
            this.butNext.Text = "Weiter";
            this.butNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butNext.UseVisualStyleBackColor = true;
            this.butNext.Click += new System.EventHandler(this.butNext_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butCancel.Location = new System.Drawing.Point(463, 10);
            this.butCancel.Name = "butCancel";
            this.butCancel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.butCancel.Size = new System.Drawing.Size(145, 35);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Abbrechen";
            this.butCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // frmDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(841, 525);
            this.Controls.Add(this.lvData);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmDataView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Daten";
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lvData, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// zeigt die Daten an, damit die Spalten zugeordnet werden
        /// </summary>
        /// <param name="table"></param>
        /// <returns>OK on "Weiter", Cancel on "Abbrechen"</returns>
        public DialogResult ShowData(RecipientsDataTable table)
        {
            this.formHeader1.Text = "Spalten zuordnen";
            this.formHeader1.SetButtonStyle(butCancel, Resource.Exit);
            this.formHeader1.SetButtonStyle(butNext, Resource.Add);
            this.dataTable = table;
            // Called before ShowTable, so the first drawing shows any column types this call sets.
            table.CheckFirstRowForKeyWors();
            this.cbColumnType.DataSource = Enum.GetValues(typeof(ColumnType));
            ShowTable();
            // Blocks until DialogResult is set by a button, then returns that value.
            this.ShowDialog();
            return DialogResult;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// zeigt die Tabelle mit den Spaltentypen an
        /// </summary>
        private void ShowTable()
        {
            // FillListView rebuilds the list, so the index is kept to stay on the same column
            // after a type change. Math.Max turns the -1 of the empty box on the first call into
            // 0.
            int selected = this.cbColumn.SelectedIndex;
            Singleton<ListViewHelper>.UniqueInstance.FillListView(this.lvData, this.dataTable);
            this.cbColumn.Items.Clear();
            foreach (ColumnHeader header in this.lvData.Columns)
            {
                // Box entries follow list-view column order, so the box index equals the table
                // column index; the header text is the column's type, e.g. "Spalte 2: Vorname".
                this.cbColumn.Items.Add("Spalte " + (header.Index + 1) + ": " + header.Text);
            }
            this.cbColumn.SelectedIndex = Math.Max(selected, 0);
        }

        private void lvData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            this.cbColumn.SelectedIndex = e.Column;
        }

        private void butSetType_Click(object sender, EventArgs e)
        {
            // SelectedItem comes from the ColumnType array bound in ShowData, so the cast holds.
            this.dataTable.SetColumnType(this.cbColumn.SelectedIndex, (ColumnType)this.cbColumnType.SelectedItem);
            ShowTable();
        }

        private void butNext_Click(object sender, EventArgs e)
        {
            // The SMS dialog needs exactly one column of mobile numbers.
            if (this.dataTable.GetTypeCount(ColumnType.Handynummer) != 1)
            {
                MessageBox.Show("Bitte ordnen Sie genau einer Spalte den Typ Handynummer zu!", "Achtung!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
