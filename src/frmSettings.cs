/*
 * Runs the preferences dialog. On load it fills its controls from the static Settings values, and
 * the user edits the note color, font, opacity, auto-save interval, notes folder and startup
 * flags. Save checks the folder and adds or removes the startup entry through BaseLogic.
 * SaveOptions then writes every value to options.xml in the startup directory, and only after that
 * copies the values back into Settings. Reset restores the Settings defaults, reloads the controls
 * from them and saves at once. Note width and height are written as Settings holds them, because
 * no control on this form edits them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using GeekNotes;

namespace GeekNotes
{
	/// <summary>
	/// Edits in the controls stay local to the form until SaveOptions copies them into Settings, so
	/// Cancel discards them.
	/// </summary>
	public class frmSettings : Syncfusion.Windows.Forms.Office2007Form
	{
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Its BackColor is the chosen note color itself. SaveOptions reads it from here, not from
		/// Settings.
		/// </summary>
		private System.Windows.Forms.Label LbldefaultBackColorLabel;
		private System.Windows.Forms.Label label2;
		private Syncfusion.Windows.Forms.ButtonAdv BtnCancel;
		private Syncfusion.Windows.Forms.ButtonAdv BtnSave;
		/// <summary>
		/// Holds opacity in percent, from 20 to 100. Settings stores the same value as a fraction.
		/// </summary>
		private Syncfusion.Windows.Forms.Tools.TrackBarEx TrackerBarOpacity;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Limited to 30 to 300 in steps of 10. SaveOptions casts the decimal value to int for
		/// Settings.
		/// </summary>
		private Syncfusion.Windows.Forms.Tools.NumericUpDownExt TxtAutoSaveAmount;
		private Syncfusion.Windows.Forms.Tools.CheckBoxAdv ChkstayOnTop;
		private Syncfusion.Windows.Forms.Tools.CheckBoxAdv ChkWindowsStart;
		private Syncfusion.Windows.Forms.Tools.CheckBoxAdv ChkEnableWindowsShortcutKeys;
		/// <summary>
		/// Its Enabled state follows the shortcut checkbox through
		/// ChkEnableWindowsShortcutKeys_CheckStateChanged.
		/// </summary>
		private System.Windows.Forms.GroupBox GrpShortCutKeys;
		private Syncfusion.Windows.Forms.Tools.TextBoxExt TxtNotesDirectory;
		private System.Windows.Forms.Label label4;
		private Syncfusion.Windows.Forms.ButtonAdv btnNotesStorageDir;
		private Syncfusion.Windows.Forms.Tools.CheckBoxAdv ChkShowSplashScreen;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label9;
		private Syncfusion.Windows.Forms.Tools.TabControlAdv TabSettings;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv TbpAppSettings;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv TbpGeneralNotes;
		private System.Windows.Forms.Label label10;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv TbpShortcutKeys;
		private Syncfusion.Windows.Forms.Tools.CheckBoxAdv ChkNoteButtonAndText;
		private Syncfusion.Windows.Forms.ButtonAdv btnHelp;
		private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTip1;
		private Syncfusion.Windows.Forms.ButtonAdv BtnResetPref;
		/// <summary>
		/// The label's Font is the chosen default font. Name and size are read back from it when
		/// saving.
		/// </summary>
		private System.Windows.Forms.Label LblDefaultFont;
		private System.Windows.Forms.Label label11;
		private Syncfusion.Windows.Forms.ButtonAdv BtnDefaultSize;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv TbpAppInfo;
		private System.Windows.Forms.Label LblInstallDirectory;
		private System.Windows.Forms.Label lblVersion;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls. Values from Settings are filled in later by frmSettings_Load.
		/// </summary>
		public frmSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose call, not from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo2 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo3 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo4 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo5 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo6 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo7 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo8 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo9 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo10 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo11 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo12 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo13 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo14 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo15 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo16 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
			this.label1 = new System.Windows.Forms.Label();
			this.LbldefaultBackColorLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.TrackerBarOpacity = new Syncfusion.Windows.Forms.Tools.TrackBarEx();
			this.BtnCancel = new Syncfusion.Windows.Forms.ButtonAdv();
			this.BtnSave = new Syncfusion.Windows.Forms.ButtonAdv();
			this.label3 = new System.Windows.Forms.Label();
			this.TxtAutoSaveAmount = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt();
			this.ChkstayOnTop = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
			this.ChkWindowsStart = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
			this.ChkEnableWindowsShortcutKeys = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
			this.GrpShortCutKeys = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.TxtNotesDirectory = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
			this.label4 = new System.Windows.Forms.Label();
			this.btnNotesStorageDir = new Syncfusion.Windows.Forms.ButtonAdv();
			this.ChkShowSplashScreen = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
			this.TabSettings = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
			this.TbpAppSettings = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
			this.TbpGeneralNotes = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
			this.label11 = new System.Windows.Forms.Label();
			this.BtnDefaultSize = new Syncfusion.Windows.Forms.ButtonAdv();
			this.LblDefaultFont = new System.Windows.Forms.Label();
			this.ChkNoteButtonAndText = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
			this.label10 = new System.Windows.Forms.Label();
			this.TbpShortcutKeys = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
			this.btnHelp = new Syncfusion.Windows.Forms.ButtonAdv();
			this.superToolTip1 = new Syncfusion.Windows.Forms.Tools.SuperToolTip(this);
			this.BtnResetPref = new Syncfusion.Windows.Forms.ButtonAdv();
			this.TbpAppInfo = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
			this.LblInstallDirectory = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.TxtAutoSaveAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkstayOnTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkWindowsStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkEnableWindowsShortcutKeys)).BeginInit();
			this.GrpShortCutKeys.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ChkShowSplashScreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TabSettings)).BeginInit();
			this.TabSettings.SuspendLayout();
			this.TbpAppSettings.SuspendLayout();
			this.TbpGeneralNotes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ChkNoteButtonAndText)).BeginInit();
			this.TbpShortcutKeys.SuspendLayout();
			this.TbpAppInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(21, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Default Background Color:";
			// 
			// LbldefaultBackColorLabel
			// 
			this.LbldefaultBackColorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LbldefaultBackColorLabel.Location = new System.Drawing.Point(182, 13);
			this.LbldefaultBackColorLabel.Name = "LbldefaultBackColorLabel";
			this.LbldefaultBackColorLabel.Size = new System.Drawing.Size(40, 16);
			this.LbldefaultBackColorLabel.TabIndex = 1;
			toolTipInfo1.Body.Hidden = true;
			toolTipInfo1.Footer.Hidden = true;
			toolTipInfo1.Header.Text = "Selecte Default Note Color To Be Used For All New Notes";
			toolTipInfo1.Separator = false;
			this.superToolTip1.SetToolTip(this.LbldefaultBackColorLabel, toolTipInfo1);
			this.LbldefaultBackColorLabel.Click += new System.EventHandler(this.defaultBackColorLabel_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(22, 131);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(130, 28);
			this.label2.TabIndex = 2;
			this.label2.Text = "Default Note Opacity ";
			// 
			// TrackerBarOpacity
			// 
			this.TrackerBarOpacity.Location = new System.Drawing.Point(182, 131);
			this.TrackerBarOpacity.Maximum = 100;
			this.TrackerBarOpacity.Minimum = 20;
			this.TrackerBarOpacity.Name = "TrackerBarOpacity";
			this.TrackerBarOpacity.Size = new System.Drawing.Size(179, 20);
			this.TrackerBarOpacity.TabIndex = 3;
			this.TrackerBarOpacity.TimerInterval = 100;
			toolTipInfo2.Body.Hidden = true;
			toolTipInfo2.Footer.Hidden = true;
			toolTipInfo2.Header.Text = "Set The Default Transparency Used On All New Notes";
			toolTipInfo2.Separator = false;
			this.superToolTip1.SetToolTip(this.TrackerBarOpacity, toolTipInfo2);
			this.TrackerBarOpacity.Value = 70;
			// 
			// BtnCancel
			// 
			this.BtnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.BtnCancel.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.Location = new System.Drawing.Point(350, 212);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(54, 24);
			this.BtnCancel.TabIndex = 5;
			this.BtnCancel.Text = "&Cancel";
			toolTipInfo3.Body.Hidden = true;
			toolTipInfo3.Footer.Hidden = true;
			toolTipInfo3.Header.Text = "Close The Screen Without Saving";
			toolTipInfo3.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnCancel, toolTipInfo3);
			this.BtnCancel.UseVisualStyle = true;
			this.BtnCancel.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// BtnSave
			// 
			this.BtnSave.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.BtnSave.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.BtnSave.Location = new System.Drawing.Point(294, 212);
			this.BtnSave.Name = "BtnSave";
			this.BtnSave.Size = new System.Drawing.Size(48, 24);
			this.BtnSave.TabIndex = 4;
			this.BtnSave.Text = "&Save";
			toolTipInfo4.Body.Hidden = true;
			toolTipInfo4.Footer.Hidden = true;
			toolTipInfo4.Header.Text = "Save Your Preferences";
			toolTipInfo4.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnSave, toolTipInfo4);
			this.BtnSave.UseVisualStyle = true;
			this.BtnSave.Click += new System.EventHandler(this.Save_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(33, 81);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(204, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Auto Save Notes ( Amount In Seconds )";
			// 
			// TxtAutoSaveAmount
			// 
			this.TxtAutoSaveAmount.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(242)), ((System.Byte)(251)));
			this.TxtAutoSaveAmount.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(197)), ((System.Byte)(218)));
			this.TxtAutoSaveAmount.Increment = new decimal(new int[] {
																																 10,
																																 0,
																																 0,
																																 0});
			this.TxtAutoSaveAmount.Location = new System.Drawing.Point(243, 81);
			this.TxtAutoSaveAmount.Maximum = new decimal(new int[] {
																															300,
																															0,
																															0,
																															0});
			this.TxtAutoSaveAmount.Minimum = new decimal(new int[] {
																															 30,
																															 0,
																															 0,
																															 0});
			this.TxtAutoSaveAmount.Name = "TxtAutoSaveAmount";
			this.TxtAutoSaveAmount.Size = new System.Drawing.Size(64, 20);
			this.TxtAutoSaveAmount.TabIndex = 7;
			toolTipInfo5.Body.Hidden = true;
			toolTipInfo5.Footer.Hidden = true;
			toolTipInfo5.Header.Text = "Set The Number Of Minutes In Which Geek Notes Should Wait Before Auto Saving Your" +
				" Notes";
			toolTipInfo5.Separator = false;
			this.superToolTip1.SetToolTip(this.TxtAutoSaveAmount, toolTipInfo5);
			this.TxtAutoSaveAmount.Value = new decimal(new int[] {
																															 60,
																															 0,
																															 0,
																															 0});
			this.TxtAutoSaveAmount.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Office2003;
			// 
			// ChkstayOnTop
			// 
			this.ChkstayOnTop.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.ChkstayOnTop.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ChkstayOnTop.GradientEnd = System.Drawing.SystemColors.ControlDark;
			this.ChkstayOnTop.GradientStart = System.Drawing.SystemColors.Control;
			this.ChkstayOnTop.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.ChkstayOnTop.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
			this.ChkstayOnTop.Location = new System.Drawing.Point(20, 32);
			this.ChkstayOnTop.Name = "ChkstayOnTop";
			this.ChkstayOnTop.ShadowColor = System.Drawing.Color.Black;
			this.ChkstayOnTop.ShadowOffset = new System.Drawing.Point(2, 2);
			this.ChkstayOnTop.Size = new System.Drawing.Size(209, 21);
			this.ChkstayOnTop.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
			this.ChkstayOnTop.TabIndex = 8;
			this.ChkstayOnTop.Text = "Locked On Top Of All Other Menus:";
			this.ChkstayOnTop.ThemesEnabled = false;
			toolTipInfo6.Body.Hidden = true;
			toolTipInfo6.Footer.Hidden = true;
			toolTipInfo6.Header.Text = "Set If All New Notes Should Appear On Top For All Other Windows";
			toolTipInfo6.Separator = false;
			this.superToolTip1.SetToolTip(this.ChkstayOnTop, toolTipInfo6);
			// 
			// ChkWindowsStart
			// 
			this.ChkWindowsStart.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.ChkWindowsStart.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ChkWindowsStart.Checked = true;
			this.ChkWindowsStart.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkWindowsStart.GradientEnd = System.Drawing.SystemColors.ControlDark;
			this.ChkWindowsStart.GradientStart = System.Drawing.SystemColors.Control;
			this.ChkWindowsStart.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.ChkWindowsStart.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
			this.ChkWindowsStart.Location = new System.Drawing.Point(32, 57);
			this.ChkWindowsStart.Name = "ChkWindowsStart";
			this.ChkWindowsStart.ShadowColor = System.Drawing.Color.Black;
			this.ChkWindowsStart.ShadowOffset = new System.Drawing.Point(2, 2);
			this.ChkWindowsStart.Size = new System.Drawing.Size(275, 18);
			this.ChkWindowsStart.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
			this.ChkWindowsStart.TabIndex = 9;
			this.ChkWindowsStart.Text = "Launch On Windows Startup";
			this.ChkWindowsStart.ThemesEnabled = false;
			toolTipInfo7.Body.Hidden = true;
			toolTipInfo7.Footer.Hidden = true;
			toolTipInfo7.Header.Text = "Launch Geek Notes When on Windows Startup";
			toolTipInfo7.Separator = false;
			this.superToolTip1.SetToolTip(this.ChkWindowsStart, toolTipInfo7);
			// 
			// ChkEnableWindowsShortcutKeys
			// 
			this.ChkEnableWindowsShortcutKeys.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.ChkEnableWindowsShortcutKeys.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ChkEnableWindowsShortcutKeys.Checked = true;
			this.ChkEnableWindowsShortcutKeys.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkEnableWindowsShortcutKeys.GradientEnd = System.Drawing.SystemColors.ControlDark;
			this.ChkEnableWindowsShortcutKeys.GradientStart = System.Drawing.SystemColors.Control;
			this.ChkEnableWindowsShortcutKeys.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.ChkEnableWindowsShortcutKeys.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
			this.ChkEnableWindowsShortcutKeys.Location = new System.Drawing.Point(18, 20);
			this.ChkEnableWindowsShortcutKeys.Name = "ChkEnableWindowsShortcutKeys";
			this.ChkEnableWindowsShortcutKeys.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ChkEnableWindowsShortcutKeys.ShadowColor = System.Drawing.Color.Black;
			this.ChkEnableWindowsShortcutKeys.ShadowOffset = new System.Drawing.Point(2, 2);
			this.ChkEnableWindowsShortcutKeys.Size = new System.Drawing.Size(184, 17);
			this.ChkEnableWindowsShortcutKeys.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
			this.ChkEnableWindowsShortcutKeys.TabIndex = 10;
			this.ChkEnableWindowsShortcutKeys.Text = "Enable Windows Shortcut Keys";
			this.ChkEnableWindowsShortcutKeys.ThemesEnabled = false;
			toolTipInfo8.Body.Hidden = true;
			toolTipInfo8.Footer.Hidden = true;
			toolTipInfo8.Header.Text = "Enable Geek Notes Windows Shortcut Keys.  This Allows You To Type The Below Keys " +
				"Anywere To Create Notes";
			toolTipInfo8.Separator = false;
			this.superToolTip1.SetToolTip(this.ChkEnableWindowsShortcutKeys, toolTipInfo8);
			this.ChkEnableWindowsShortcutKeys.CheckStateChanged += new System.EventHandler(this.ChkEnableWindowsShortcutKeys_CheckStateChanged);
			// 
			// GrpShortCutKeys
			// 
			this.GrpShortCutKeys.Controls.Add(this.label9);
			this.GrpShortCutKeys.Controls.Add(this.label8);
			this.GrpShortCutKeys.Controls.Add(this.label7);
			this.GrpShortCutKeys.Controls.Add(this.label6);
			this.GrpShortCutKeys.Controls.Add(this.label5);
			this.GrpShortCutKeys.Location = new System.Drawing.Point(18, 36);
			this.GrpShortCutKeys.Name = "GrpShortCutKeys";
			this.GrpShortCutKeys.Size = new System.Drawing.Size(367, 111);
			this.GrpShortCutKeys.TabIndex = 11;
			this.GrpShortCutKeys.TabStop = false;
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", ((System.Single)(8.25F)), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(6, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(252, 16);
			this.label9.TabIndex = 16;
			this.label9.Text = "Available Shortcut Keys:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(23, 81);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(252, 16);
			this.label8.TabIndex = 4;
			this.label8.Text = "Close Geek Notes            Alt+Ctrl+Shift+E";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(23, 65);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(252, 16);
			this.label7.TabIndex = 3;
			this.label7.Text = "Create A New Note          Alt+Ctrl+Shift+N";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(23, 49);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(252, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "Show All Saved Notes     Alt+Ctrl+Shift+S";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(23, 33);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(252, 16);
			this.label5.TabIndex = 1;
			this.label5.Text = "Hide All Saved Notes       Alt+Ctrl+Shift+H";
			// 
			// TxtNotesDirectory
			// 
			this.TxtNotesDirectory.Border3DStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
			this.TxtNotesDirectory.Location = new System.Drawing.Point(35, 121);
			this.TxtNotesDirectory.Name = "TxtNotesDirectory";
			this.TxtNotesDirectory.OverflowIndicatorToolTipText = null;
			this.TxtNotesDirectory.Size = new System.Drawing.Size(318, 20);
			this.TxtNotesDirectory.TabIndex = 12;
			this.TxtNotesDirectory.ThemesEnabled = false;
			toolTipInfo9.Body.Hidden = true;
			toolTipInfo9.Footer.Hidden = true;
			toolTipInfo9.Header.Text = "Enter A Directory To Store Your Notes";
			toolTipInfo9.Separator = false;
			this.superToolTip1.SetToolTip(this.TxtNotesDirectory, toolTipInfo9);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(34, 102);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(252, 16);
			this.label4.TabIndex = 13;
			this.label4.Text = "Notes Storage Directory";
			// 
			// btnNotesStorageDir
			// 
			this.btnNotesStorageDir.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.btnNotesStorageDir.Location = new System.Drawing.Point(359, 118);
			this.btnNotesStorageDir.Name = "btnNotesStorageDir";
			this.btnNotesStorageDir.Size = new System.Drawing.Size(21, 23);
			this.btnNotesStorageDir.TabIndex = 14;
			this.btnNotesStorageDir.Text = "...";
			toolTipInfo10.Body.Hidden = true;
			toolTipInfo10.Footer.Hidden = true;
			toolTipInfo10.Header.Text = "Click To Select A Directory To Store Your Notes In";
			toolTipInfo10.Separator = false;
			this.superToolTip1.SetToolTip(this.btnNotesStorageDir, toolTipInfo10);
			this.btnNotesStorageDir.UseVisualStyle = true;
			this.btnNotesStorageDir.Click += new System.EventHandler(this.btnNotesStorageDir_Click);
			// 
			// ChkShowSplashScreen
			// 
			this.ChkShowSplashScreen.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.ChkShowSplashScreen.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ChkShowSplashScreen.Checked = true;
			this.ChkShowSplashScreen.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkShowSplashScreen.GradientEnd = System.Drawing.SystemColors.ControlDark;
			this.ChkShowSplashScreen.GradientStart = System.Drawing.SystemColors.Control;
			this.ChkShowSplashScreen.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.ChkShowSplashScreen.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
			this.ChkShowSplashScreen.Location = new System.Drawing.Point(32, 32);
			this.ChkShowSplashScreen.Name = "ChkShowSplashScreen";
			this.ChkShowSplashScreen.ShadowColor = System.Drawing.Color.Black;
			this.ChkShowSplashScreen.ShadowOffset = new System.Drawing.Point(2, 2);
			this.ChkShowSplashScreen.Size = new System.Drawing.Size(275, 25);
			this.ChkShowSplashScreen.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
			this.ChkShowSplashScreen.TabIndex = 15;
			this.ChkShowSplashScreen.Text = "Show Splash Screen On Startup";
			this.ChkShowSplashScreen.ThemesEnabled = false;
			toolTipInfo11.Body.Hidden = true;
			toolTipInfo11.Footer.Hidden = true;
			toolTipInfo11.Header.Text = "Show Geek Notes Screen On Startup";
			toolTipInfo11.Separator = false;
			this.superToolTip1.SetToolTip(this.ChkShowSplashScreen, toolTipInfo11);
			// 
			// TabSettings
			// 
			this.TabSettings.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", ((System.Single)(8.25F)));
			this.TabSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TabSettings.Controls.Add(this.TbpAppSettings);
			this.TabSettings.Controls.Add(this.TbpGeneralNotes);
			this.TabSettings.Controls.Add(this.TbpShortcutKeys);
			this.TabSettings.Controls.Add(this.TbpAppInfo);
			this.TabSettings.Location = new System.Drawing.Point(6, 2);
			this.TabSettings.Name = "TabSettings";
			this.TabSettings.Size = new System.Drawing.Size(396, 199);
			this.TabSettings.TabIndex = 16;
			this.TabSettings.TabPanelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(211)), ((System.Byte)(228)), ((System.Byte)(254)));
			this.TabSettings.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererIE7);
			// 
			// TbpAppSettings
			// 
			this.TbpAppSettings.Controls.Add(this.ChkShowSplashScreen);
			this.TbpAppSettings.Controls.Add(this.ChkWindowsStart);
			this.TbpAppSettings.Controls.Add(this.btnNotesStorageDir);
			this.TbpAppSettings.Controls.Add(this.TxtAutoSaveAmount);
			this.TbpAppSettings.Controls.Add(this.label4);
			this.TbpAppSettings.Controls.Add(this.TxtNotesDirectory);
			this.TbpAppSettings.Controls.Add(this.label3);
			this.TbpAppSettings.Location = new System.Drawing.Point(0, 32);
			this.TbpAppSettings.Name = "TbpAppSettings";
			this.TbpAppSettings.Size = new System.Drawing.Size(396, 167);
			this.TbpAppSettings.TabIndex = 1;
			this.TbpAppSettings.Text = "General";
			this.TbpAppSettings.ThemesEnabled = false;
			// 
			// TbpGeneralNotes
			// 
			this.TbpGeneralNotes.Controls.Add(this.label11);
			this.TbpGeneralNotes.Controls.Add(this.BtnDefaultSize);
			this.TbpGeneralNotes.Controls.Add(this.LblDefaultFont);
			this.TbpGeneralNotes.Controls.Add(this.ChkNoteButtonAndText);
			this.TbpGeneralNotes.Controls.Add(this.label10);
			this.TbpGeneralNotes.Controls.Add(this.label1);
			this.TbpGeneralNotes.Controls.Add(this.LbldefaultBackColorLabel);
			this.TbpGeneralNotes.Controls.Add(this.label2);
			this.TbpGeneralNotes.Controls.Add(this.TrackerBarOpacity);
			this.TbpGeneralNotes.Controls.Add(this.ChkstayOnTop);
			this.TbpGeneralNotes.Location = new System.Drawing.Point(0, 32);
			this.TbpGeneralNotes.Name = "TbpGeneralNotes";
			this.TbpGeneralNotes.Size = new System.Drawing.Size(396, 167);
			this.TbpGeneralNotes.TabIndex = 2;
			this.TbpGeneralNotes.Text = "Note Settings";
			this.TbpGeneralNotes.ThemesEnabled = false;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(22, 105);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(143, 16);
			this.label11.TabIndex = 19;
			this.label11.Text = "Default Note Size:";
			// 
			// BtnDefaultSize
			// 
			this.BtnDefaultSize.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.BtnDefaultSize.Location = new System.Drawing.Point(182, 100);
			this.BtnDefaultSize.Name = "BtnDefaultSize";
			this.BtnDefaultSize.Size = new System.Drawing.Size(158, 23);
			this.BtnDefaultSize.TabIndex = 18;
			this.BtnDefaultSize.Text = "Set Default Size";
			toolTipInfo12.Body.Hidden = true;
			toolTipInfo12.Footer.Hidden = true;
			toolTipInfo12.Header.Text = "Click To See Default Size For New Notes";
			toolTipInfo12.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnDefaultSize, toolTipInfo12);
			this.BtnDefaultSize.UseVisualStyle = true;
			this.BtnDefaultSize.Click += new System.EventHandler(this.DefaultSize_Click);
			// 
			// LblDefaultFont
			// 
			this.LblDefaultFont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LblDefaultFont.Location = new System.Drawing.Point(182, 77);
			this.LblDefaultFont.Name = "LblDefaultFont";
			this.LblDefaultFont.Size = new System.Drawing.Size(198, 20);
			this.LblDefaultFont.TabIndex = 17;
			this.LblDefaultFont.Text = "Click To Set Default Font";
			toolTipInfo13.Body.Hidden = true;
			toolTipInfo13.Footer.Hidden = true;
			toolTipInfo13.Header.Text = "Selecte Default Note Color To Be Used For All New Notes";
			toolTipInfo13.Separator = false;
			this.superToolTip1.SetToolTip(this.LblDefaultFont, toolTipInfo13);
			this.LblDefaultFont.Click += new System.EventHandler(this.LblDefaultFont_Click);
			// 
			// ChkNoteButtonAndText
			// 
			this.ChkNoteButtonAndText.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.ChkNoteButtonAndText.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ChkNoteButtonAndText.GradientEnd = System.Drawing.SystemColors.ControlDark;
			this.ChkNoteButtonAndText.GradientStart = System.Drawing.SystemColors.Control;
			this.ChkNoteButtonAndText.HotBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.ChkNoteButtonAndText.ImageCheckBoxSize = new System.Drawing.Size(13, 13);
			this.ChkNoteButtonAndText.Location = new System.Drawing.Point(20, 55);
			this.ChkNoteButtonAndText.Name = "ChkNoteButtonAndText";
			this.ChkNoteButtonAndText.ShadowColor = System.Drawing.Color.Black;
			this.ChkNoteButtonAndText.ShadowOffset = new System.Drawing.Point(2, 2);
			this.ChkNoteButtonAndText.Size = new System.Drawing.Size(209, 18);
			this.ChkNoteButtonAndText.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
			this.ChkNoteButtonAndText.TabIndex = 16;
			this.ChkNoteButtonAndText.Text = "Show Option Button && Text";
			this.ChkNoteButtonAndText.ThemesEnabled = false;
			toolTipInfo14.Body.Hidden = true;
			toolTipInfo14.Footer.Hidden = true;
			toolTipInfo14.Header.Text = "Show Both The Notes Icons && Text";
			toolTipInfo14.Separator = false;
			this.superToolTip1.SetToolTip(this.ChkNoteButtonAndText, toolTipInfo14);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(22, 79);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(143, 16);
			this.label10.TabIndex = 9;
			this.label10.Text = "Default Font:";
			// 
			// TbpShortcutKeys
			// 
			this.TbpShortcutKeys.Controls.Add(this.ChkEnableWindowsShortcutKeys);
			this.TbpShortcutKeys.Controls.Add(this.GrpShortCutKeys);
			this.TbpShortcutKeys.Location = new System.Drawing.Point(0, 32);
			this.TbpShortcutKeys.Name = "TbpShortcutKeys";
			this.TbpShortcutKeys.Size = new System.Drawing.Size(396, 167);
			this.TbpShortcutKeys.TabIndex = 2;
			this.TbpShortcutKeys.Text = "Shortcut Keys";
			this.TbpShortcutKeys.ThemesEnabled = false;
			// 
			// btnHelp
			// 
			this.btnHelp.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.btnHelp.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.None;
			this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
			this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnHelp.Location = new System.Drawing.Point(377, 2);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(25, 29);
			this.btnHelp.TabIndex = 17;
			toolTipInfo15.Body.Hidden = true;
			toolTipInfo15.Footer.Hidden = true;
			toolTipInfo15.Header.Text = "Click For Help With This Screen";
			toolTipInfo15.Separator = false;
			this.superToolTip1.SetToolTip(this.btnHelp, toolTipInfo15);
			this.btnHelp.UseVisualStyle = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// BtnResetPref
			// 
			this.BtnResetPref.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.BtnResetPref.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.BtnResetPref.Location = new System.Drawing.Point(10, 212);
			this.BtnResetPref.Name = "BtnResetPref";
			this.BtnResetPref.Size = new System.Drawing.Size(112, 24);
			this.BtnResetPref.TabIndex = 18;
			this.BtnResetPref.Text = "&Reset Preferences";
			toolTipInfo16.Body.Hidden = true;
			toolTipInfo16.Footer.Hidden = true;
			toolTipInfo16.Header.Text = "Reset Your Preferences";
			toolTipInfo16.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnResetPref, toolTipInfo16);
			this.BtnResetPref.UseVisualStyle = true;
			this.BtnResetPref.Click += new System.EventHandler(this.Reset_Click);
			// 
			// TbpAppInfo
			// 
			this.TbpAppInfo.Controls.Add(this.lblVersion);
			this.TbpAppInfo.Controls.Add(this.LblInstallDirectory);
			this.TbpAppInfo.Location = new System.Drawing.Point(0, 32);
			this.TbpAppInfo.Name = "TbpAppInfo";
			this.TbpAppInfo.Size = new System.Drawing.Size(396, 167);
			this.TbpAppInfo.TabFont = new System.Drawing.Font("Microsoft Sans Serif", ((System.Single)(8.25F)));
			this.TbpAppInfo.TabIndex = 3;
			this.TbpAppInfo.Text = "Application Info";
			this.TbpAppInfo.ThemesEnabled = false;
			// 
			// LblInstallDirectory
			// 
			this.LblInstallDirectory.AutoSize = true;
			this.LblInstallDirectory.Location = new System.Drawing.Point(19, 54);
			this.LblInstallDirectory.Name = "LblInstallDirectory";
			this.LblInstallDirectory.Size = new System.Drawing.Size(102, 13);
			this.LblInstallDirectory.TabIndex = 19;
			this.LblInstallDirectory.Text = "Installation Directory";
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new System.Drawing.Point(19, 21);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(45, 13);
			this.lblVersion.TabIndex = 20;
			this.lblVersion.Text = "Version:";
			// 
			// frmSettings
			// 
			this.AcceptButton = this.BtnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(211)), ((System.Byte)(228)), ((System.Byte)(254)));
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(408, 244);
			this.Controls.Add(this.BtnResetPref);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.TabSettings);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Preferences";
			this.Load += new System.EventHandler(this.frmSettings_Load);
			((System.ComponentModel.ISupportInitialize)(this.TxtAutoSaveAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkstayOnTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkWindowsStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChkEnableWindowsShortcutKeys)).EndInit();
			this.GrpShortCutKeys.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ChkShowSplashScreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TabSettings)).EndInit();
			this.TabSettings.ResumeLayout(false);
			this.TbpAppSettings.ResumeLayout(false);
			this.TbpAppSettings.PerformLayout();
			this.TbpGeneralNotes.ResumeLayout(false);
			this.TbpGeneralNotes.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ChkNoteButtonAndText)).EndInit();
			this.TbpShortcutKeys.ResumeLayout(false);
			this.TbpAppInfo.ResumeLayout(false);
			this.TbpAppInfo.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Any exception stops the remaining assignments. Controls later in the sequence keep their
		/// designer defaults, and one message box reports the error.
		/// </summary>
		private void LoadOptions()
		{
			try
			{
				
				LbldefaultBackColorLabel.BackColor = Settings.NoteBackColor;
				// Settings holds opacity as a fraction and the track bar uses percent (20 to 100).
				// For example, 0.7 becomes 70, and 0.29 is rounded to 29.
				TrackerBarOpacity.Value = (int)Math.Round(Settings.Opacity * 100);
				ChkstayOnTop.Checked = Settings.AlwaysOnTop;
				// Setting Checked here fires CheckStateChanged, which also enables or disables the
				// shortcut key group to match.
				ChkEnableWindowsShortcutKeys.Checked = Settings.ShortCutKeysEnabled;
				ChkWindowsStart.Checked = Settings.RunOnWindowsStart;
				TxtAutoSaveAmount.Value = Settings.NoteSaveTimerValue;
				TxtNotesDirectory.Text = Settings.NotesDirectory;
				ChkNoteButtonAndText.Checked = Settings.ShowNoteButtonAndText;
				ChkShowSplashScreen.Checked = Settings.ShowSplashScreen;
				// Builds a new Font from the stored name and size. SaveOptions later reads the
				// font back from this label.
				LblDefaultFont.Font = new System.Drawing.Font(Settings.DefaultFontName,Settings.DefaultFontSize);

			}
			catch (Exception ex)
			{
				MessageBox.Show("Failed Loading Preferences Due To: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Builds the XML by string concatenation from the current control values. Only the
		/// directory path and font name pass through SecurityElement.Escape, since the other values
		/// are numbers or booleans.
		/// </summary>
		private void SaveOptions()
		{
			
			try
			{
				
				// Gives the path of options.xml directly under the directory BaseLogic reports as
				// Startup.
				string optionsfile = BaseLogic.GetDirectory(BaseLogic.DirectoryType.Startup).FullName + Path.DirectorySeparatorChar + "options.xml";
				string _XMLStr = "<Options>\n";
				// The color is stored as a single ARGB integer, so an opaque color comes out
				// negative. For example, opaque white is -1.
				_XMLStr += "<DefaultBackgroundColor>" + LbldefaultBackColorLabel.BackColor.ToArgb() + "</DefaultBackgroundColor>\n";
				// Turns the track bar percent back into a fraction. For example, 70 is written as
				// 0.7.
				_XMLStr += "<DefaultOpacity>" + Convert.ToDouble(TrackerBarOpacity.Value)/100 + "</DefaultOpacity>\n";
				_XMLStr += "<SaveInterval>" + TxtAutoSaveAmount.Value + "</SaveInterval>\n";
				_XMLStr += "<StayOnTop>" + ChkstayOnTop.Checked.ToString() + "</StayOnTop>\n";
				_XMLStr += "<LaunchOnStartup>" + ChkWindowsStart.Checked.ToString() + "</LaunchOnStartup>\n";
				_XMLStr += "<EnableShortCutKeys>" + ChkEnableWindowsShortcutKeys.Checked.ToString() + "</EnableShortCutKeys>\n";
				_XMLStr += "<ShowSplashScreen>" + ChkShowSplashScreen.Checked.ToString() + "</ShowSplashScreen>\n";
				_XMLStr += "<NoteStorageDir>" + System.Security.SecurityElement.Escape(TxtNotesDirectory.Text) + "</NoteStorageDir>\n";
				_XMLStr += "<NoteDisplayButtonAndText>" + ChkNoteButtonAndText.Checked.ToString() + "</NoteDisplayButtonAndText>\n";
				_XMLStr += "<DefaultFont>" + System.Security.SecurityElement.Escape(LblDefaultFont.Font.Name) + "</DefaultFont>\n";
				_XMLStr += "<DefaultFontSize>" + LblDefaultFont.Font.Size.ToString() + "</DefaultFontSize>\n";
				_XMLStr += "<DefaultNoteWidth>" + Settings.NoteWidth.ToString() + "</DefaultNoteWidth>\n";
				_XMLStr += "<DefaultNoteHeight>" + Settings.NoteHeight.ToString() + "</DefaultNoteHeight>\n";
				_XMLStr += "</Options>";
				// The StreamWriter replaces any existing options.xml rather than appending to it.
				StreamWriter sw=new StreamWriter(optionsfile);
				sw.WriteLine(_XMLStr);
				sw.Flush();

				sw.Close();

				// Settings is updated only after the file is written. If building or writing the
				// file throws, Settings keeps its old values.
				Settings.AlwaysOnTop = ChkstayOnTop.Checked;
				Settings.NoteBackColor = LbldefaultBackColorLabel.BackColor;
				Settings.ShortCutKeysEnabled = ChkEnableWindowsShortcutKeys.Checked;
				Settings.NoteSaveTimerValue = (int)TxtAutoSaveAmount.Value;
				Settings.Opacity = Convert.ToDouble(TrackerBarOpacity.Value)/100;
				Settings.RunOnWindowsStart = ChkWindowsStart.Checked;
				Settings.ShowSplashScreen = ChkShowSplashScreen.Checked;
				Settings.NotesDirectory = TxtNotesDirectory.Text;
				Settings.ShowNoteButtonAndText = ChkNoteButtonAndText.Checked;
				Settings.DefaultFontName = LblDefaultFont.Font.Name;
				Settings.DefaultFontSize = LblDefaultFont.Font.Size;
				
				
			}
			catch (Exception ex)
			{
				// Passes the failure on to the caller. Save_Click and Reset_Click each report it
				// in a message box.
				throw ex;
			}
		}

		
		/// <summary>
		/// The order matters. Settings is reset first, LoadOptions copies the defaults into the
		/// controls, and SaveOptions then reads those controls, so the file ends up holding the
		/// defaults.
		/// </summary>
		private void Reset_Click(object sender, System.EventArgs e)
		{
			Settings.ResetProperties();
			
			LoadOptions();
			this.Refresh();

			try
			{
				SaveOptions();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Failed Saving Preferences To Disk.  Your Selected Options Will Not Be Available.  Error Detail: " + ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// An empty or missing notes directory ends in the outer catch. The dialog then stays open
		/// with a message and nothing is saved.
		/// </summary>
		private void Save_Click(object sender, System.EventArgs e)
		{
			try
			{
				//Check Notes Directory
				if (TxtNotesDirectory.Text.Length == 0) TxtNotesDirectory.Text = Settings.NotesDirectory;
				if (!Directory.Exists(TxtNotesDirectory.Text)) throw new Exception("Please Enter A Valid Notes Storage Directory.");
			
				//Manage Running On Startup
				try
				{
					// Removing and adding the startup entry sit in separate try blocks. A failure
					// in either shows two messages but does not stop the save.
					if (ChkWindowsStart.Checked == false && BaseLogic.CurrentKeyValuExists(Application.ProductName))
					{
						BaseLogic.ManageCurrentUserStartup(false);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("Failed Removing Startup Registry Entry Due To: " + ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
					MessageBox.Show("Due To Rights Issues You Might Not Be Able To Use This Feature.  Please Check With Your System Administrator Or Contact Support.",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				
				try
				{
					if (ChkWindowsStart.Checked == true && BaseLogic.CurrentKeyValuExists(Application.ProductName) == false)
					{
						BaseLogic.ManageCurrentUserStartup(true);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show("Failed Adding Startup Registry Entry Due To: " + ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
					MessageBox.Show("Due To Rights Issues You Might Not Be Able To Use This Feature.  Please Check With Your System Administrator Or Contact Support.",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Information);
				}

				try
				{
					// This comparison must run before SaveOptions, because SaveOptions overwrites
					// Settings.ShortCutKeysEnabled with the checkbox value.
					if (Settings.ShortCutKeysEnabled != ChkEnableWindowsShortcutKeys.Checked)
						MessageBox.Show("Your Shortcut Key Change Will Be Applied Next Time You Open Geek Notes.",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Information);

					SaveOptions();
				}
				catch (Exception ex)
				{
					
					MessageBox.Show("Failed Saving Preferences To Disk.  Your Selected Options Will Not Be Available.  Error Detail: " + ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
				}

				// Reached even when SaveOptions failed, since that failure is caught above. The
				// dialog then closes with OK.
				DialogResult = DialogResult.OK;

				Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Failed Saving Preferences Due To: " + ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Closes without touching Settings or options.xml.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// The color dialog opens on the current color. Cancelling leaves the label, and therefore
		/// the saved color, unchanged.
		/// </summary>
		private void defaultBackColorLabel_Click(object sender, System.EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog();
			colorDialog.Color = LbldefaultBackColorLabel.BackColor;
			
			if (colorDialog.ShowDialog() != DialogResult.OK)
				return;

			LbldefaultBackColorLabel.BackColor = colorDialog.Color;
		}

		private void SetToolTips()
		{
			ToolTip ToolMain = new ToolTip();
			
			ToolMain.SetToolTip(btnNotesStorageDir,"Select A New Notes Storage Directory");
			ToolMain.SetToolTip(BtnCancel,"Close Menu Without Saving");
			ToolMain.SetToolTip(BtnSave,"Save Updated Preference Information");
			ToolMain.SetToolTip(this.TrackerBarOpacity,"Set Default Opacity For All New Notes");
			ToolMain.SetToolTip(this.ChkWindowsStart,"Start Geek Notes Automatically Everytime I Start Windows");
			ToolMain.SetToolTip(this.ChkstayOnTop,"Place Notes On Top Of All Other Windows By Default");
			ToolMain.SetToolTip(this.ChkEnableWindowsShortcutKeys,"Enable Windows Shortcut Keys, Allowing You To Press The Below Key Combinations To Manage Your Notes");
			ToolMain.SetToolTip(this.LbldefaultBackColorLabel,"Select A New Color To Default For All New Notes");
			ToolMain.SetToolTip(this.TxtAutoSaveAmount,"Select Auto Save Frequency");
			ToolMain.SetToolTip(this.TxtNotesDirectory,"Enter A New Directory To Save Note Information");
			ToolMain.SetToolTip(this.ChkNoteButtonAndText,"Display Option Button Text And Image");
		}

		/// <summary>
		/// Loads the options first and then fills the two info labels. Those labels show runtime
		/// facts and are never saved.
		/// </summary>
		private void frmSettings_Load(object sender, System.EventArgs e)
		{
			LoadOptions();
			this.LblInstallDirectory.Text = "Installation Directory:" + Application.StartupPath;
			this.lblVersion.Text = "Version: " + Application.ProductVersion;
		}

		/// <summary>
		/// Keeps the shortcut key list greyed out while shortcuts are disabled.
		/// </summary>
		private void ChkEnableWindowsShortcutKeys_CheckStateChanged(object sender, System.EventArgs e)
		{
			GrpShortCutKeys.Enabled = ChkEnableWindowsShortcutKeys.Checked;
		}

		
		/// <summary>
		/// The chosen path goes into the text box only on OK. Save_Click checks later that it
		/// exists.
		/// </summary>
		private void btnNotesStorageDir_Click(object sender, System.EventArgs e)
		{
			FolderBrowser dlgFolderBrowserDlg = new FolderBrowser();
			dlgFolderBrowserDlg.Description = "Select Folder To Store Geek Notes Information";

			if (dlgFolderBrowserDlg.ShowDialog() == DialogResult.OK)
				TxtNotesDirectory.Text = dlgFolderBrowserDlg.DirectoryPath;
		}

		
		/// <summary>
		/// Opens the sizing dialog modally and disposes it afterwards. Nothing is read back from it
		/// here, because SaveOptions takes width and height from Settings.
		/// </summary>
		private void DefaultSize_Click(object sender, System.EventArgs e)
		{
			frmPrefSizing SizingMenu = new frmPrefSizing();
			SizingMenu.ShowDialog();
			SizingMenu.Dispose();
		
		}

		/// <summary>
		/// The font dialog starts with the label's current font and hides effects. Only OK replaces
		/// the label font that SaveOptions will store.
		/// </summary>
		private void LblDefaultFont_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.FontDialog fd = new System.Windows.Forms.FontDialog();
			try
			{
				fd.Font = LblDefaultFont.Font;
				fd.ShowEffects = false;
				fd.ShowApply = true;
				if (fd.ShowDialog()== DialogResult.OK)
					LblDefaultFont.Font = fd.Font;
				
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName);
			}
		}

		/// <summary>
		/// Passes this form to BaseLogic.LaunchHelp together with the Preferences help topic.
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			BaseLogic.LaunchHelp(this,BaseLogic.HelpType.Preferences);
		}

		
	}
}
