/*
 * Header strip for the add-in's forms: a large caption label, a hidden help picture, and a left
 * and a bottom bar recoloured to the blue from DefaultColor. It also styles buttons in that colour
 * and scales their icons to about 25 pixels high.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SMSCExcelAddIn.Forms
{
	[ComVisible(false), ClassInterface(ClassInterfaceType.None)]
	public class FormHeader : UserControl
	{
		private Label labCaption;

		private PictureBox picHelp;

		private Panel pnlRightBar;

		private Panel pnlLeftBar;

		private List<Button> blist;

		private IContainer components = null;

		/// <summary>
		/// Text reads and writes the caption label, so setting the control's Text changes the
		/// heading shown.
		/// </summary>
		public override string Text
		{
			get
			{
				return this.labCaption.Text;
			}
			set
			{
				this.labCaption.Text = value;
			}
		}

		public FormHeader()
		{
			this.blist = new List<Button>();
			this.InitializeComponent();
			this.pnlLeftBar.BackColor = this.DefaultColor();
			this.pnlRightBar.BackColor = this.DefaultColor();
			if (!base.DesignMode)
			{
				this.SetupData();
			}
		}

		private void SetupData()
		{
		}

		public Image SizeButtonIcon(Image imgFullSize)
		{
			// Scale percentage aiming at about 25 pixels of height: an icon 48 high gives
			// round(52.08) = 52 and ends up 24 pixels high after truncation.
			int percent = (int)Math.Round(2500 / (double)imgFullSize.Height);
			Bitmap bitmap = new Bitmap((int)(imgFullSize.Width * 0.01f * percent), (int)(imgFullSize.Height * 0.01f * percent));
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.DrawImage(imgFullSize, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, imgFullSize.Width, imgFullSize.Height, GraphicsUnit.Pixel);
			graphics.Dispose();
			return bitmap;
		}

		public Color DefaultColor()
		{
			return Color.FromArgb(21, 84, 132);
		}

		public void SetButtonStyle(Button btn, Image img)
		{
			// Every styled button gets the same fixed size, bold white text on the header blue,
			// and, if an image is given, an icon shrunk by SizeButtonIcon.
			btn.Size = new Size(150, 45);
			btn.UseMnemonic = true;
			btn.Font = new Font(this.Font.Name, 10f, FontStyle.Bold);
			btn.ForeColor = Color.White;
			btn.BackColor = this.DefaultColor();
			if (img != null)
			{
				btn.Image = this.SizeButtonIcon(img);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labCaption = new Label();
			this.picHelp = new PictureBox();
			this.pnlRightBar = new Panel();
			this.pnlLeftBar = new Panel();
			((ISupportInitialize)this.picHelp).BeginInit();
			base.SuspendLayout();
			this.labCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labCaption.BackColor = Color.Transparent;
			this.labCaption.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.labCaption.ForeColor = Color.DarkBlue;
			this.labCaption.Location = new Point(21, 17);
			this.labCaption.Margin = new Padding(4, 0, 4, 0);
			this.labCaption.Name = "labCaption";
			this.labCaption.Size = new Size(546, 37);
			this.labCaption.TabIndex = 0;
			this.labCaption.Text = "label1";
			this.picHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.picHelp.Location = new Point(678, 4);
			this.picHelp.Margin = new Padding(4);
			this.picHelp.Name = "picHelp";
			this.picHelp.Size = new Size(54, 51);
			this.picHelp.TabIndex = 1;
			this.picHelp.TabStop = false;
			this.picHelp.Visible = false;
			this.pnlRightBar.BackColor = Color.DarkBlue;
			this.pnlRightBar.Dock = DockStyle.Bottom;
			this.pnlRightBar.Location = new Point(0, 130);
			this.pnlRightBar.Name = "pnlRightBar";
			this.pnlRightBar.Size = new Size(736, 10);
			this.pnlRightBar.TabIndex = 2;
			this.pnlLeftBar.BackColor = Color.DarkBlue;
			this.pnlLeftBar.Dock = DockStyle.Left;
			this.pnlLeftBar.Location = new Point(0, 0);
			this.pnlLeftBar.Name = "pnlLeftBar";
			this.pnlLeftBar.Size = new Size(10, 130);
			this.pnlLeftBar.TabIndex = 3;
			base.AutoScaleDimensions = new SizeF(8f, 16f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.DimGray;
			base.Controls.Add(this.pnlLeftBar);
			base.Controls.Add(this.pnlRightBar);
			base.Controls.Add(this.picHelp);
			base.Controls.Add(this.labCaption);
			this.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Margin = new Padding(4);
			base.Name = "FormHeader";
			base.Size = new Size(736, 140);
			((ISupportInitialize)this.picHelp).EndInit();
			base.ResumeLayout(false);
		}
	}
}
