/*
 * Lets the user pick the default width and height of a new note, each held between a fixed minimum
 * and the size of the primary screen's working area. Load shows the current Settings values within
 * these bounds; OK writes both back and closes with DialogResult.OK, and Cancel closes without
 * touching Settings.
 */
using System;
using System.Windows.Forms;

namespace GeekNotes
{
	/// <summary>
	/// Default note size dialog, opened by Preferences' "Set Default Size". OK stores the width and
	/// height in Settings; Preferences' Save then writes them to options.xml.
	/// </summary>
	public class frmPrefSizing : Syncfusion.Windows.Forms.Office2007Form
	{
		// A note is never smaller than its top bar and a few lines of text.
		private const int MIN_NOTE_WIDTH = 150;
		private const int MIN_NOTE_HEIGHT = 100;
		private System.Windows.Forms.Label LblWidth;
		private System.Windows.Forms.Label LblHeight;
		private Syncfusion.Windows.Forms.Tools.NumericUpDownExt TxtNoteWidth;
		private Syncfusion.Windows.Forms.Tools.NumericUpDownExt TxtNoteHeight;
		private Syncfusion.Windows.Forms.ButtonAdv BtnOK;
		private Syncfusion.Windows.Forms.ButtonAdv BtnCancel;

		public frmPrefSizing()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.LblWidth = new System.Windows.Forms.Label();
			this.LblHeight = new System.Windows.Forms.Label();
			this.TxtNoteWidth = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
			this.TxtNoteHeight = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
			this.BtnOK = new Syncfusion.Windows.Forms.ButtonAdv();
			this.BtnCancel = new Syncfusion.Windows.Forms.ButtonAdv();
			((System.ComponentModel.ISupportInitialize)(this.TxtNoteWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TxtNoteHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// LblWidth
			// 
			this.LblWidth.Location = new System.Drawing.Point(20, 20);
			this.LblWidth.Name = "LblWidth";
			this.LblWidth.Size = new System.Drawing.Size(80, 16);
			this.LblWidth.Text = "Note Width:";
			// 
			// LblHeight
			// 
			this.LblHeight.Location = new System.Drawing.Point(20, 50);
			this.LblHeight.Name = "LblHeight";
			this.LblHeight.Size = new System.Drawing.Size(80, 16);
			this.LblHeight.Text = "Note Height:";
			// 
			// TxtNoteWidth
			// 
			this.TxtNoteWidth.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(242)), ((System.Byte)(251)));
			this.TxtNoteWidth.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(197)), ((System.Byte)(218)));
			this.TxtNoteWidth.Location = new System.Drawing.Point(110, 18);
			this.TxtNoteWidth.Minimum = MIN_NOTE_WIDTH;
			this.TxtNoteWidth.Maximum = Screen.PrimaryScreen.WorkingArea.Width;
			this.TxtNoteWidth.Name = "TxtNoteWidth";
			this.TxtNoteWidth.Size = new System.Drawing.Size(64, 20);
			this.TxtNoteWidth.TabIndex = 0;
			this.TxtNoteWidth.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Office2003;
			// 
			// TxtNoteHeight
			// 
			this.TxtNoteHeight.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(242)), ((System.Byte)(251)));
			this.TxtNoteHeight.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(197)), ((System.Byte)(218)));
			this.TxtNoteHeight.Location = new System.Drawing.Point(110, 48);
			this.TxtNoteHeight.Minimum = MIN_NOTE_HEIGHT;
			this.TxtNoteHeight.Maximum = Screen.PrimaryScreen.WorkingArea.Height;
			this.TxtNoteHeight.Name = "TxtNoteHeight";
			this.TxtNoteHeight.Size = new System.Drawing.Size(64, 20);
			this.TxtNoteHeight.TabIndex = 1;
			this.TxtNoteHeight.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Office2003;
			// 
			// BtnOK
			// 
			this.BtnOK.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.BtnOK.Location = new System.Drawing.Point(62, 84);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(54, 24);
			this.BtnOK.TabIndex = 2;
			this.BtnOK.Text = "&OK";
			this.BtnOK.UseVisualStyle = true;
			this.BtnOK.Click += new System.EventHandler(this.OK_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.Location = new System.Drawing.Point(122, 84);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(54, 24);
			this.BtnCancel.TabIndex = 3;
			this.BtnCancel.Text = "&Cancel";
			this.BtnCancel.UseVisualStyle = true;
			// 
			// frmPrefSizing
			// 
			this.AcceptButton = this.BtnOK;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(211)), ((System.Byte)(228)), ((System.Byte)(254)));
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(196, 120);
			this.Controls.Add(this.LblWidth);
			this.Controls.Add(this.TxtNoteWidth);
			this.Controls.Add(this.LblHeight);
			this.Controls.Add(this.TxtNoteHeight);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.BtnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPrefSizing";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Default Note Size";
			this.Load += new System.EventHandler(this.frmPrefSizing_Load);
			((System.ComponentModel.ISupportInitialize)(this.TxtNoteWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TxtNoteHeight)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void frmPrefSizing_Load(object sender, System.EventArgs e)
		{
			// A size saved outside the bounds is shown at the nearest bound.
			TxtNoteWidth.Value = Math.Max(TxtNoteWidth.Minimum, Math.Min(TxtNoteWidth.Maximum, Settings.NoteWidth));
			// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum and Maximum,
			// hence the clamp: a saved width of 90 is shown as 150.
			TxtNoteHeight.Value = Math.Max(TxtNoteHeight.Minimum, Math.Min(TxtNoteHeight.Maximum, Settings.NoteHeight));
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			// Value is a decimal, so it is cast back to the int that Settings holds.
			Settings.NoteWidth = (int)TxtNoteWidth.Value;
			Settings.NoteHeight = (int)TxtNoteHeight.Value;
			// BtnOK has no DialogResult of its own, so OK is set here; this is what Preferences'
			// ShowDialog returns.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
