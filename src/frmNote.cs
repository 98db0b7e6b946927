/*
 * A sticky-note window that holds the note body in a rich text box. A quick-access header carries
 * the title, the on-top toggle, save, delete, email and help. A mini toolbar over the text sets
 * priority, font styles, alignment, colours and opacity. The edit handlers mark the note dirty
 * through NoteChanged, and SaveNote writes an XML settings file and an RTF body under one base
 * name in the notes directory, only while that flag is set. LoadNote reads the same pair back and
 * must run before the form loads. NoteCreated and NoteDeleted tell the owner when a note's files
 * appear, change or go away.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GeekNotes
{
	public class frmNote : Syncfusion.Windows.Forms.Tools.RibbonForm
	{
		//User Defined Handlers
		internal event NoteCreatedHandler NoteCreated;
		internal event NoteDeletedHandler NoteDeleted;
		//Members
		private bool _bLoadFromFile = false;
		/// <summary>
		/// Base name without extension, shared by the .xml and .rtf files; null until LoadNote
		/// succeeds or SaveNote generates one on the first save.
		/// </summary>
		private string _tNoteFileName;
		/// <summary>
		/// Dirty flag: SaveNote writes files only while it is true and clears it after both files
		/// are written.
		/// </summary>
		private bool _bHasChanged = false;
		/// <summary>
		/// Priority captured at the end of frmNote_Load; SaveNote compares it with the combo text
		/// to decide whether to raise NoteCreated for an existing note.
		/// </summary>
		private string _tPriority = String.Empty;
		/// <summary>
		/// Construction time unless LoadNote finds a non-empty CreatedOn element; it is stored as
		/// an OLE Automation date number.
		/// </summary>
		private System.DateTime _dtCreatedOn = DateTime.Now;
		/// <summary>
		/// Set only by a successful LoadNote; Delete_Click uses it to decide whether to ask before
		/// closing.
		/// </summary>
		private bool _bNoteLoadedFromFile = false;
		/// <summary>
		/// Set by DeleteNoteInfo so the SaveNote calls made while the form closes return at once
		/// and do not recreate the deleted files.
		/// </summary>
		private bool _bHasBeenDeleted = false;
		/// <summary>
		/// These four flags are a snapshot of the selection font, refreshed by
		/// noteDetailsRichEditBox_SelectionChanged and read by the style toggles and
		/// UpdateFontStyle.
		/// </summary>
		private bool _bTextIsBold = false;
		private bool _bTextIsItalic = false;
		private bool _bTextIsUnderlined = false;
		private bool _bStrikeout = false;
		/// <summary>
		/// Set by the title's TextChanged handler and not cleared by a save, so it keeps SaveNote
		/// raising NoteCreated for the title change.
		/// </summary>
		private bool _bTitleChanged = false;

		//P.Invoke
		[System.Runtime.InteropServices.DllImport("user32", EntryPoint="GetWindowLong", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		private static extern int GetWindowLong(IntPtr hWnd, int nIndex); 
		[System.Runtime.InteropServices.DllImport("user32", EntryPoint="SetWindowLong", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
		/// <summary>
		/// Index and bits of the extended window style that note_Activated edits on every
		/// activation.
		/// </summary>
		private const int GWL_EXSTYLE = -20;
		private const int WS_EX_TOOLWINDOW = 0x00000080;
		private const int WS_EX_APPWINDOW = 0x00040000;

		#region Constructors
		/// <summary>
		/// The update lock taken here is released by LockWindowUpdate(0) at the end of
		/// frmNote_Load, so the form must be loaded after construction. The note is placed 75%
		/// across and 25% down the space the form leaves free on the primary screen. For example, a
		/// 1920x1080 screen and a 300x160 form give x = 0.75*1620 = 1215 and y = 0.25*920 = 230.
		/// </summary>
		public frmNote()
		{
			InitializeComponent();

			// Reading Handle here forces the window handle to be created before the lock is taken.
			BaseLogic.LockWindowUpdate(this.Handle.ToInt64());
			_bHasChanged = false;

			//Position Note
			System.Drawing.Rectangle osScreenSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
			this.Location = new System.Drawing.Point((int)((.75)*(osScreenSize.Width-this.Width)),(int)((.25)*(osScreenSize.Height-this.Height)));
		}
		#endregion Constructors

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Dispose

		#region Windows Forms Designer
		internal System.Windows.Forms.RichTextBox TxtNoteDetail;
		private System.ComponentModel.IContainer components;
		private Syncfusion.Windows.Forms.Tools.MiniToolBar MiniToolFormat;
		private System.Windows.Forms.ImageList ImgListMain;
		private System.Windows.Forms.Panel panelMain;
		private Syncfusion.Windows.Forms.Tools.SuperAccelerator superAccelerator1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private Syncfusion.Windows.Forms.Tools.RibbonControlAdv RibbonMain;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripTextBox TxtNoteTitle;
		private System.Windows.Forms.ToolStripButton BtnDock;
		private System.Windows.Forms.ToolStripButton BtnBold;
		private System.Windows.Forms.ToolStripButton btnItalic;
		private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem StripFormat1;
		private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem StripFormatParent;
		private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem StripFormatChild4;
		private System.Windows.Forms.ToolStripButton BtnNoteDelete;
		private System.Windows.Forms.ToolStripButton BtnNoteSave;
		private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTip1;
		private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem StripFormatChild2;
		private System.Windows.Forms.ToolStripButton BtnFormatBold;
		private System.Windows.Forms.ToolStripButton BtnFormatItalic;
		private System.Windows.Forms.ToolStripButton BtnFormatUnderline;
		private System.Windows.Forms.ToolStripButton BtnFormatStrikeout;
		private System.Windows.Forms.ToolStripButton BtnFormatFontColor;
		private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem StripFormatChild3;
		private System.Windows.Forms.ToolStripButton BtnEmail;
		private System.Windows.Forms.ToolStripSeparator ToolSeperatorPlaceHolder;
		private System.Windows.Forms.ToolStripButton BtnHelp;
		private System.Windows.Forms.ToolStripButton BtnNoteBackColor;
		/// <summary>
		/// Not built by the designer: CreateTrackBar creates it during Load and AddHandlers places
		/// it in StripFormatChild4, so SetOpacity works only after the form has loaded.
		/// </summary>
		private Syncfusion.Windows.Forms.Tools.TrackBarItem _objTracker;
		private System.Windows.Forms.ToolStripButton BtnFontStyle;
		private System.Windows.Forms.ToolStripButton BtnLeftAlign;
		private System.Windows.Forms.ToolStripButton BtnCenterAlign;
		private System.Windows.Forms.ToolStripButton BtnRightAlign;
		private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem StripFormatChild0;
		private System.Windows.Forms.ToolStripLabel LblNoteCreated;
		private Syncfusion.Windows.Forms.Tools.ToolStripPanelItem StripFormatChild1;
		private System.Windows.Forms.ToolStripComboBox CmboPriority;
		private System.Windows.Forms.ToolStripButton btnBullet;

		/// <summary>
		/// Only the text box's selection and key handlers and the form-level events are wired here.
		/// The button Click handlers, the text-changed handlers and the opacity tracker are
		/// attached later by AddHandlers, so setting properties before Load does not trigger them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo17 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo18 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo19 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo20 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo21 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo22 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo23 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo24 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo25 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo26 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo27 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo28 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo29 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo30 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo31 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo32 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNote));
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo33 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo34 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			this.TxtNoteDetail = new System.Windows.Forms.RichTextBox();
			this.MiniToolFormat = new Syncfusion.Windows.Forms.Tools.MiniToolBar();
			this.StripFormatParent = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
			this.StripFormatChild1 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
			this.CmboPriority = new System.Windows.Forms.ToolStripComboBox();
			this.StripFormatChild2 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
			this.BtnFormatBold = new System.Windows.Forms.ToolStripButton();
			this.BtnFormatItalic = new System.Windows.Forms.ToolStripButton();
			this.BtnFormatUnderline = new System.Windows.Forms.ToolStripButton();
			this.BtnFormatStrikeout = new System.Windows.Forms.ToolStripButton();
			this.BtnFormatFontColor = new System.Windows.Forms.ToolStripButton();
			this.BtnFontStyle = new System.Windows.Forms.ToolStripButton();
			this.BtnLeftAlign = new System.Windows.Forms.ToolStripButton();
			this.BtnCenterAlign = new System.Windows.Forms.ToolStripButton();
			this.BtnRightAlign = new System.Windows.Forms.ToolStripButton();
			this.StripFormatChild3 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
			this.BtnNoteBackColor = new System.Windows.Forms.ToolStripButton();
			this.StripFormatChild4 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
			this.StripFormatChild0 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
			this.LblNoteCreated = new System.Windows.Forms.ToolStripLabel();
			this.ImgListMain = new System.Windows.Forms.ImageList(this.components);
			this.panelMain = new System.Windows.Forms.Panel();
			this.superAccelerator1 = new Syncfusion.Windows.Forms.Tools.SuperAccelerator(this);
			this.BtnDock = new System.Windows.Forms.ToolStripButton();
			this.TxtNoteTitle = new System.Windows.Forms.ToolStripTextBox();
			this.BtnNoteDelete = new System.Windows.Forms.ToolStripButton();
			this.BtnEmail = new System.Windows.Forms.ToolStripButton();
			this.BtnNoteSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.RibbonMain = new Syncfusion.Windows.Forms.Tools.RibbonControlAdv();
			this.ToolSeperatorPlaceHolder = new System.Windows.Forms.ToolStripSeparator();
			this.BtnHelp = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.BtnBold = new System.Windows.Forms.ToolStripButton();
			this.btnItalic = new System.Windows.Forms.ToolStripButton();
			this.StripFormat1 = new Syncfusion.Windows.Forms.Tools.ToolStripPanelItem();
			this.superToolTip1 = new Syncfusion.Windows.Forms.Tools.SuperToolTip(this);
			this.btnBullet = new System.Windows.Forms.ToolStripButton();
			this.MiniToolFormat.SuspendLayout();
			this.panelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RibbonMain)).BeginInit();
			this.SuspendLayout();
			// 
			// TxtNoteDetail
			// 
			this.TxtNoteDetail.AllowDrop = true;
			this.TxtNoteDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TxtNoteDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TxtNoteDetail.Location = new System.Drawing.Point(0, 0);
			this.TxtNoteDetail.Name = "TxtNoteDetail";
			this.TxtNoteDetail.Size = new System.Drawing.Size(256, 71);
			this.TxtNoteDetail.TabIndex = 3;
			this.TxtNoteDetail.Text = "";
			toolTipInfo1.Body.Hidden = true;
			toolTipInfo1.Footer.Hidden = true;
			toolTipInfo1.Header.Text = "Enter Note Text";
			toolTipInfo1.Separator = false;
			this.superToolTip1.SetToolTip(this.TxtNoteDetail, toolTipInfo1);
			this.TxtNoteDetail.SelectionChanged += new System.EventHandler(this.noteDetailsRichEditBox_SelectionChanged);
			this.TxtNoteDetail.KeyUp += new System.Windows.Forms.KeyEventHandler(this.noteDetailsRichEditBox_KeyUp);
			// 
			// MiniToolFormat
			// 
			this.MiniToolFormat.AssociatedControl = this.TxtNoteDetail;
			this.MiniToolFormat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                            this.StripFormatParent});
			this.MiniToolFormat.Name = "miniToolBar1";
			this.MiniToolFormat.Size = new System.Drawing.Size(248, 134);
			// 
			// StripFormatParent
			// 
			this.StripFormatParent.AutoToolTip = true;
			this.StripFormatParent.BorderStyle = Syncfusion.Windows.Forms.Tools.ToolStripBorderStyle.None;
			this.StripFormatParent.CausesValidation = false;
			this.StripFormatParent.ForeColor = System.Drawing.Color.MidnightBlue;
			this.StripFormatParent.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                               this.StripFormatChild1,
                                                                                               this.StripFormatChild2,
                                                                                               this.StripFormatChild3,
                                                                                               this.StripFormatChild4,
                                                                                               this.StripFormatChild0});
			this.StripFormatParent.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.StripFormatParent.Name = "StripFormatParent";
			this.StripFormatParent.Size = new System.Drawing.Size(244, 130);
			this.StripFormatParent.Transparent = true;
			this.StripFormatParent.UseStandardLayout = true;
			// 
			// StripFormatChild1
			// 
			this.StripFormatChild1.CausesValidation = false;
			this.StripFormatChild1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.StripFormatChild1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                               this.CmboPriority});
			this.StripFormatChild1.Name = "StripFormatChild1";
			this.StripFormatChild1.Size = new System.Drawing.Size(235, 25);
			this.StripFormatChild1.Text = "Set Note Priority";
			this.StripFormatChild1.Transparent = true;
			// 
			// CmboPriority
			// 
			this.CmboPriority.Items.AddRange(new object[] {
                                                              "Low",
                                                              "Med",
                                                              "High"});
			this.CmboPriority.Name = "CmboPriority";
			this.CmboPriority.Size = new System.Drawing.Size(121, 21);
			// 
			// StripFormatChild2
			// 
			this.StripFormatChild2.AutoToolTip = true;
			this.StripFormatChild2.CausesValidation = false;
			this.StripFormatChild2.ForeColor = System.Drawing.Color.MidnightBlue;
			this.StripFormatChild2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                               this.BtnFormatBold,
                                                                                               this.BtnFormatItalic,
                                                                                               this.BtnFormatUnderline,
                                                                                               this.BtnFormatStrikeout,
                                                                                               this.BtnFormatFontColor,
                                                                                               this.BtnFontStyle,
                                                                                               this.btnBullet,
                                                                                               this.BtnLeftAlign,
                                                                                               this.BtnCenterAlign,
                                                                                               this.BtnRightAlign});
			this.StripFormatChild2.Name = "StripFormatChild2";
			this.StripFormatChild2.Size = new System.Drawing.Size(235, 27);
			this.StripFormatChild2.Text = "Font Information";
			this.StripFormatChild2.Transparent = true;
			this.StripFormatChild2.UseStandardLayout = true;
			// 
			// BtnFormatBold
			// 
			this.BtnFormatBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnFormatBold.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.BtnFormatBold.Image = ((System.Drawing.Image)(resources.GetObject("BtnFormatBold.Image")));
			this.BtnFormatBold.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnFormatBold.Name = "BtnFormatBold";
			this.BtnFormatBold.Size = new System.Drawing.Size(23, 20);
			this.BtnFormatBold.Text = "B";
			toolTipInfo17.Body.Hidden = true;
			toolTipInfo17.Footer.Hidden = true;
			toolTipInfo17.Header.Text = "Bold";
			toolTipInfo17.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnFormatBold, toolTipInfo17);
			// 
			// BtnFormatItalic
			// 
			this.BtnFormatItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnFormatItalic.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
			this.BtnFormatItalic.Image = ((System.Drawing.Image)(resources.GetObject("BtnFormatItalic.Image")));
			this.BtnFormatItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnFormatItalic.Name = "BtnFormatItalic";
			this.BtnFormatItalic.Size = new System.Drawing.Size(23, 20);
			this.BtnFormatItalic.Text = "I";
			toolTipInfo18.Body.Hidden = true;
			toolTipInfo18.Footer.Hidden = true;
			toolTipInfo18.Header.Text = "Italic";
			toolTipInfo18.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnFormatItalic, toolTipInfo18);
			// 
			// BtnFormatUnderline
			// 
			this.BtnFormatUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnFormatUnderline.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.BtnFormatUnderline.Image = ((System.Drawing.Image)(resources.GetObject("BtnFormatUnderline.Image")));
			this.BtnFormatUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnFormatUnderline.Name = "BtnFormatUnderline";
			this.BtnFormatUnderline.Size = new System.Drawing.Size(23, 20);
			this.BtnFormatUnderline.Text = "U";
			toolTipInfo19.Body.Hidden = true;
			toolTipInfo19.Footer.Hidden = true;
			toolTipInfo19.Header.Text = "Underline";
			toolTipInfo19.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnFormatUnderline, toolTipInfo19);
			// 
			// BtnFormatStrikeout
			// 
			this.BtnFormatStrikeout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnFormatStrikeout.Image = ((System.Drawing.Image)(resources.GetObject("BtnFormatStrikeout.Image")));
			this.BtnFormatStrikeout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnFormatStrikeout.Name = "BtnFormatStrikeout";
			this.BtnFormatStrikeout.Size = new System.Drawing.Size(23, 20);
			this.BtnFormatStrikeout.Text = "Strikeout";
			toolTipInfo20.Body.Hidden = true;
			toolTipInfo20.Footer.Hidden = true;
			toolTipInfo20.Header.Text = "Strikeout";
			toolTipInfo20.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnFormatStrikeout, toolTipInfo20);
			// 
			// BtnFormatFontColor
			// 
			this.BtnFormatFontColor.AutoToolTip = false;
			this.BtnFormatFontColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnFormatFontColor.Image = ((System.Drawing.Image)(resources.GetObject("BtnFormatFontColor.Image")));
			this.BtnFormatFontColor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnFormatFontColor.Name = "BtnFormatFontColor";
			this.BtnFormatFontColor.Size = new System.Drawing.Size(23, 20);
			this.BtnFormatFontColor.Text = "Font Color";
			toolTipInfo21.Body.Hidden = true;
			toolTipInfo21.Footer.Hidden = true;
			toolTipInfo21.Header.Text = "Change Text Color";
			toolTipInfo21.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnFormatFontColor, toolTipInfo21);
			// 
			// BtnFontStyle
			// 
			this.BtnFontStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnFontStyle.Image = ((System.Drawing.Image)(resources.GetObject("BtnFontStyle.Image")));
			this.BtnFontStyle.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnFontStyle.Name = "BtnFontStyle";
			this.BtnFontStyle.Size = new System.Drawing.Size(23, 20);
			this.BtnFontStyle.Text = "Font Style";
			toolTipInfo22.Body.Hidden = true;
			toolTipInfo22.Footer.Hidden = true;
			toolTipInfo22.Header.Text = "Select Font Style";
			toolTipInfo22.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnFontStyle, toolTipInfo22);
			this.BtnFontStyle.ToolTipText = "Font Style";
			// 
			// BtnLeftAlign
			// 
			this.BtnLeftAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnLeftAlign.Image = ((System.Drawing.Image)(resources.GetObject("BtnLeftAlign.Image")));
			this.BtnLeftAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnLeftAlign.Name = "BtnLeftAlign";
			this.BtnLeftAlign.Size = new System.Drawing.Size(23, 20);
			this.BtnLeftAlign.Text = "Left Align";
			toolTipInfo23.Body.Hidden = true;
			toolTipInfo23.Footer.Hidden = true;
			toolTipInfo23.Header.Text = "Left Align";
			toolTipInfo23.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnLeftAlign, toolTipInfo23);
			// 
			// BtnCenterAlign
			// 
			this.BtnCenterAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnCenterAlign.Image = ((System.Drawing.Image)(resources.GetObject("BtnCenterAlign.Image")));
			this.BtnCenterAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnCenterAlign.Name = "BtnCenterAlign";
			this.BtnCenterAlign.Size = new System.Drawing.Size(23, 20);
			this.BtnCenterAlign.Text = "Center Align";
			toolTipInfo24.Body.Hidden = true;
			toolTipInfo24.Footer.Hidden = true;
			toolTipInfo24.Header.Text = "Center Align";
			toolTipInfo24.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnCenterAlign, toolTipInfo24);
			// 
			// BtnRightAlign
			// 
			this.BtnRightAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnRightAlign.Image = ((System.Drawing.Image)(resources.GetObject("BtnRightAlign.Image")));
			this.BtnRightAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnRightAlign.Name = "BtnRightAlign";
			this.BtnRightAlign.Size = new System.Drawing.Size(23, 20);
			this.BtnRightAlign.Text = "Right Align";
			toolTipInfo25.Body.Hidden = true;
			toolTipInfo25.Footer.Hidden = true;
			toolTipInfo25.Header.Text = "Right Align";
			toolTipInfo25.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnRightAlign, toolTipInfo25);
			this.BtnRightAlign.ToolTipText = "Right Align";
			// 
			// StripFormatChild3
			// 
			this.StripFormatChild3.CausesValidation = false;
			this.StripFormatChild3.ForeColor = System.Drawing.Color.MidnightBlue;
			this.StripFormatChild3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                               this.BtnNoteBackColor});
			this.StripFormatChild3.Name = "StripFormatChild3";
			this.StripFormatChild3.Size = new System.Drawing.Size(235, 27);
			this.StripFormatChild3.Text = "Background Color";
			this.StripFormatChild3.Transparent = true;
			this.StripFormatChild3.UseStandardLayout = true;
			// 
			// BtnNoteBackColor
			// 
			this.BtnNoteBackColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnNoteBackColor.Image = ((System.Drawing.Image)(resources.GetObject("BtnNoteBackColor.Image")));
			this.BtnNoteBackColor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnNoteBackColor.Name = "BtnNoteBackColor";
			this.BtnNoteBackColor.Size = new System.Drawing.Size(23, 20);
			this.BtnNoteBackColor.Text = "Background Color";
			toolTipInfo26.Body.Hidden = true;
			toolTipInfo26.Footer.Hidden = true;
			toolTipInfo26.Header.Text = "Change Backgroun Color";
			toolTipInfo26.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnNoteBackColor, toolTipInfo26);
			// 
			// StripFormatChild4
			// 
			this.StripFormatChild4.CausesValidation = false;
			this.StripFormatChild4.ForeColor = System.Drawing.Color.MidnightBlue;
			this.StripFormatChild4.Name = "StripFormatChild4";
			this.StripFormatChild4.Size = new System.Drawing.Size(235, 23);
			this.StripFormatChild4.Text = "Set Note Opacity";
			this.StripFormatChild4.Transparent = true;
			this.StripFormatChild4.UseStandardLayout = true;
			// 
			// StripFormatChild0
			// 
			this.StripFormatChild0.CausesValidation = false;
			this.StripFormatChild0.ForeColor = System.Drawing.Color.MidnightBlue;
			this.StripFormatChild0.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                               this.LblNoteCreated});
			this.StripFormatChild0.Name = "StripFormatChild0";
			this.StripFormatChild0.Size = new System.Drawing.Size(235, 20);
			this.StripFormatChild0.Text = "Last Updated At";
			this.StripFormatChild0.Transparent = true;
			// 
			// LblNoteCreated
			// 
			this.LblNoteCreated.Name = "LblNoteCreated";
			this.LblNoteCreated.Size = new System.Drawing.Size(71, 13);
			this.LblNoteCreated.Text = "Last Updated";
			// 
			// ImgListMain
			// 
			this.ImgListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgListMain.ImageStream")));
			this.ImgListMain.TransparentColor = System.Drawing.Color.Transparent;
			this.ImgListMain.Images.SetKeyName(0, "131.ico");
			this.ImgListMain.Images.SetKeyName(1, "check.ico");
			this.ImgListMain.Images.SetKeyName(2, "breakpoint3.ico");
			this.ImgListMain.Images.SetKeyName(3, "breakpoint7.ico");
			this.ImgListMain.Images.SetKeyName(4, "nottopmost16.ico");
			this.ImgListMain.Images.SetKeyName(5, "topmost16.ico");
			this.ImgListMain.Images.SetKeyName(6, "not_always_on_top_hover.png");
			this.ImgListMain.Images.SetKeyName(7, "always_on_top_hover.png");
			// 
			// panelMain
			// 
			this.panelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelMain.Controls.Add(this.TxtNoteDetail);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(6, 45);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(256, 71);
			this.panelMain.TabIndex = 18;
			// 
			// superAccelerator1
			// 
			this.superAccelerator1.SetAccelerator(this.BtnDock, "O");
			this.BtnDock.AutoToolTip = false;
			this.RibbonMain.SetDescription(this.BtnDock, "Place Note On Top");
			this.BtnDock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnDock.Image = global::GeekNotes.Properties.Resources.NoteNotOnTop;
			this.BtnDock.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnDock.Name = "BtnDock";
			this.BtnDock.Size = new System.Drawing.Size(117, 20);
			this.BtnDock.Text = "Place On Top";
			toolTipInfo27.Body.Hidden = true;
			toolTipInfo27.Footer.Hidden = true;
			toolTipInfo27.Header.Text = "Place Note On Top Of All Other Windows";
			toolTipInfo27.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnDock, toolTipInfo27);
			this.BtnDock.ToolTipText = "Place Note On Top Of All Other Windows";
			this.RibbonMain.SetUseInQuickAccessMenu(this.BtnDock, true);
			// 
			// TxtNoteTitle
			// 
			this.superAccelerator1.SetAccelerator(this.TxtNoteTitle, "T");
			this.TxtNoteTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.RibbonMain.SetDescription(this.TxtNoteTitle, "Note Title");
			this.TxtNoteTitle.Name = "TxtNoteTitle";
			this.TxtNoteTitle.Size = new System.Drawing.Size(115, 14);
			toolTipInfo28.Body.Hidden = true;
			toolTipInfo28.Footer.Hidden = true;
			toolTipInfo28.Header.Text = "Enter Note Title";
			toolTipInfo28.Separator = false;
			this.superToolTip1.SetToolTip(this.TxtNoteTitle, toolTipInfo28);
			this.RibbonMain.SetUseInQuickAccessMenu(this.TxtNoteTitle, true);
			// 
			// BtnNoteDelete
			// 
			this.superAccelerator1.SetAccelerator(this.BtnNoteDelete, "D");
			this.BtnNoteDelete.AutoToolTip = false;
			this.RibbonMain.SetDescription(this.BtnNoteDelete, "Delete Note");
			this.BtnNoteDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnNoteDelete.Image = ((System.Drawing.Image)(resources.GetObject("BtnNoteDelete.Image")));
			this.BtnNoteDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnNoteDelete.Name = "BtnNoteDelete";
			this.BtnNoteDelete.Size = new System.Drawing.Size(117, 20);
			this.BtnNoteDelete.Text = "Delete Note";
			toolTipInfo29.Body.Hidden = true;
			toolTipInfo29.Footer.Hidden = true;
			toolTipInfo29.Header.Text = "Delete Current Note";
			toolTipInfo29.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnNoteDelete, toolTipInfo29);
			// 
			// BtnEmail
			// 
			this.superAccelerator1.SetAccelerator(this.BtnEmail, "E");
			this.BtnEmail.AutoToolTip = false;
			this.RibbonMain.SetDescription(this.BtnEmail, "Email Note");
			this.BtnEmail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnEmail.Image = ((System.Drawing.Image)(resources.GetObject("BtnEmail.Image")));
			this.BtnEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnEmail.Name = "BtnEmail";
			this.BtnEmail.Size = new System.Drawing.Size(117, 20);
			this.BtnEmail.Text = "Email Note";
			toolTipInfo30.Body.Hidden = true;
			toolTipInfo30.Footer.Hidden = true;
			toolTipInfo30.Header.Text = "Email Note";
			toolTipInfo30.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnEmail, toolTipInfo30);
			this.BtnEmail.ToolTipText = "Email Note";
			this.RibbonMain.SetUseInQuickAccessMenu(this.BtnEmail, true);
			// 
			// BtnNoteSave
			// 
			this.BtnNoteSave.AutoToolTip = false;
			this.RibbonMain.SetDescription(this.BtnNoteSave, "Save Note");
			this.BtnNoteSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.BtnNoteSave.Image = ((System.Drawing.Image)(resources.GetObject("BtnNoteSave.Image")));
			this.BtnNoteSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.BtnNoteSave.Name = "BtnNoteSave";
			this.BtnNoteSave.Size = new System.Drawing.Size(117, 20);
			this.BtnNoteSave.Text = "Save Note";
			toolTipInfo31.Body.Hidden = true;
			toolTipInfo31.Footer.Hidden = true;
			toolTipInfo31.Header.Text = "Save Note";
			toolTipInfo31.Separator = false;
			this.superToolTip1.SetToolTip(this.BtnNoteSave, toolTipInfo31);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 23);
			this.toolStripButton1.Text = "toolStripButton1";
			// 
			// RibbonMain
			// 
			this.RibbonMain.LauncherStyle = Syncfusion.Windows.Forms.Tools.LauncherStyle.Office12;
			this.RibbonMain.Location = new System.Drawing.Point(1, 0);
			this.RibbonMain.MenuButtonVisible = false;
			this.RibbonMain.Name = "RibbonMain";
			this.RibbonMain.OfficeMenu.MainPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                                             this.ToolSeperatorPlaceHolder,
                                                                                                             this.TxtNoteTitle,
                                                                                                             this.BtnDock,
                                                                                                             this.BtnNoteSave,
                                                                                                             this.BtnNoteDelete,
                                                                                                             this.BtnEmail,
                                                                                                             this.BtnHelp});
            this.RibbonMain.OfficeMenu.Name = "OfficeMenu";
            this.RibbonMain.OfficeMenu.ShowItemToolTips = true;
            this.RibbonMain.OfficeMenu.Size = new System.Drawing.Size(129, 178);
            this.RibbonMain.Size = new System.Drawing.Size(266, 44);
            this.RibbonMain.TabIndex = 19;
            toolTipInfo32.Body.Hidden = true;
            toolTipInfo32.Footer.Hidden = true;
            toolTipInfo32.Header.Hidden = true;
            toolTipInfo32.Header.Text = "";
            toolTipInfo32.Separator = false;
            this.superToolTip1.SetToolTip(this.RibbonMain, toolTipInfo32);
            // 
            // ToolSeperatorPlaceHolder
            // 
            this.ToolSeperatorPlaceHolder.ForeColor = System.Drawing.SystemColors.Window;
            this.ToolSeperatorPlaceHolder.Name = "ToolSeperatorPlaceHolder";
            this.ToolSeperatorPlaceHolder.Size = new System.Drawing.Size(101, 2);
            // 
            // BtnHelp
            // 
            this.BtnHelp.AutoToolTip = false;
            this.RibbonMain.SetDescription(this.BtnHelp, "Help");
            this.BtnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BtnHelp.Image = ((System.Drawing.Image)(resources.GetObject("BtnHelp.Image")));
            this.BtnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.Size = new System.Drawing.Size(117, 20);
            this.BtnHelp.Text = "Help";
            toolTipInfo33.Body.Hidden = true;
            toolTipInfo33.Footer.Hidden = true;
            toolTipInfo33.Header.Text = "Click To View Help";
            toolTipInfo33.Separator = false;
            this.superToolTip1.SetToolTip(this.BtnHelp, toolTipInfo33);
            this.RibbonMain.SetUseInQuickAccessMenu(this.BtnHelp, true);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton2.Text = "toolStripButton2";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton3.Text = "toolStripButton3";
            // 
            // BtnBold
            // 
            this.BtnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnBold.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.BtnBold.Image = ((System.Drawing.Image)(resources.GetObject("BtnBold.Image")));
            this.BtnBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BtnBold.Name = "BtnBold";
            this.BtnBold.Size = new System.Drawing.Size(23, 17);
            this.BtnBold.Text = "B";
            this.BtnBold.ToolTipText = "Bold";
            // 
            // btnItalic
            // 
            this.btnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnItalic.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(23, 17);
            this.btnItalic.Text = "I";
            this.btnItalic.ToolTipText = "Italic";
            // 
            // StripFormat1
            // 
            this.StripFormat1.CausesValidation = false;
            this.StripFormat1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.StripFormat1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                          this.BtnBold,
                                                                                          this.btnItalic});
            this.StripFormat1.Name = "StripFormat1";
            this.StripFormat1.Size = new System.Drawing.Size(27, 67);
            this.StripFormat1.Text = "toolStripPanelItem1";
            this.StripFormat1.Transparent = true;
            // 
            // btnBullet
            // 
            this.btnBullet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBullet.Image = ((System.Drawing.Image)(resources.GetObject("btnBullet.Image")));
            this.btnBullet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBullet.Name = "btnBullet";
            this.btnBullet.Size = new System.Drawing.Size(23, 20);
            this.btnBullet.Text = "Bullet";
            toolTipInfo34.Body.Hidden = true;
            toolTipInfo34.Footer.Hidden = true;
            toolTipInfo34.Header.Text = "Bullet";
            toolTipInfo34.Separator = false;
            this.superToolTip1.SetToolTip(this.btnBullet, toolTipInfo34);
            this.btnBullet.ToolTipText = "Bullet";
            // 
            // frmNote
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(268, 122);
            this.Controls.Add(this.RibbonMain);
            this.Controls.Add(this.panelMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNote";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmNote_Load);
            this.Activated += new System.EventHandler(this.note_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Note_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNote_FormClosing);
            this.BackColorChanged += new System.EventHandler(this.Note_BackColorChanged);
            this.MiniToolFormat.ResumeLayout(false);
            this.MiniToolFormat.PerformLayout();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion Windows Forms Designer

		#region Event Handlers
		/// <summary>
		/// A range of 0 to 100 is read as a percentage of opacity by OpacityTracker_ValueChanged
		/// and SetOpacity. Load sets its value before AddHandlers subscribes ValueChanged, so that
		/// first assignment changes no opacity.
		/// </summary>
		private void CreateTrackBar()
		{
			_objTracker = new Syncfusion.Windows.Forms.Tools.TrackBarItem();
			_objTracker.ToolTipText = "Set Note Opacity";
			_objTracker.AutoToolTip = true;
			_objTracker.Maximum = 100;
			_objTracker.Minimum = 0;
		}

		/// <summary>
		/// Marks the note dirty only when it is not already dirty, so a save that happens later is
		/// what clears it.
		/// </summary>
		private void CmboPriority_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(!_bHasChanged)
				NoteChanged(true);
		}

		/// <summary>
		/// Alignment applies to the paragraphs in the selection; a failure is shown to the user,
		/// and the note is still marked dirty.
		/// </summary>
		private void RightAlign_Click(object sender, EventArgs e)
		{
			try
			{
				SetTextAlignment(HorizontalAlignment.Right);
			}
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show(excep.Message,System.Windows.Forms.Application.ProductName);
			}
			NoteChanged(true);
		}

		private void CenterAlign_Click(object sender, EventArgs e)
		{
			try
			{
				SetTextAlignment(HorizontalAlignment.Center);
			}
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show(excep.Message,System.Windows.Forms.Application.ProductName);
			}
			NoteChanged(true);
		}

		private void LeftAlign_Click(object sender, EventArgs e)
		{
			try
			{
				SetTextAlignment(HorizontalAlignment.Left);
			}
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show(excep.Message,System.Windows.Forms.Application.ProductName);
			}
			NoteChanged(true);
		}

		/// <summary>
		/// SelectionFont is null when the selection spans more than one font; the dialog then opens
		/// with its default font. The note is marked dirty even when the dialog is cancelled.
		/// </summary>
		private void FontStyle_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.FontDialog oFont = new System.Windows.Forms.FontDialog();
			try
			{
				if(TxtNoteDetail.SelectionFont != null)
				{
					oFont.Font = TxtNoteDetail.SelectionFont;
				}
				else
				{
					oFont.Font = null;
				}
				oFont.ShowApply = true;
				if(oFont.ShowDialog() == DialogResult.OK)
				{
					TxtNoteDetail.SelectionFont = oFont.Font;
				}	
			}
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show(excep.Message,System.Windows.Forms.Application.ProductName);
			}
			NoteChanged(true);
		}

		/// <summary>
		/// Cancelling returns before the note is marked dirty.
		/// </summary>
		private void FontColor_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.ColorDialog FontColor = new System.Windows.Forms.ColorDialog();

			if(FontColor.ShowDialog() != DialogResult.OK) return;

			TxtNoteDetail.SelectionColor =  FontColor.Color;
			NoteChanged(true);
		}


		/// <summary>
		/// Each time the mini toolbar opens, the captions of the four child panels are turned on
		/// again through a recursive walk of its items.
		/// </summary>
		private void MiniToolFormat_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			IteratePanelItems(MiniToolFormat.Items);
		}

		/// <summary>
		/// The flags are refreshed first so that the keyboard path sees the current selection. Bold
		/// is inverted and the other three styles are kept as read; for a bold italic selection,
		/// this passes Regular and Italic. The flags are read again afterwards, because
		/// UpdateFontStyle's per-character selects leave them describing the last character rather
		/// than the restored selection.
		/// </summary>
		private void Bold_Click(object sender, EventArgs e)
		{
			this.noteDetailsRichEditBox_SelectionChanged(null,null);
			FontStyle enumFSBold = (_bTextIsBold == true ? FontStyle.Regular : FontStyle.Bold);
			FontStyle enumFSUnderline = (_bTextIsUnderlined == true ? FontStyle.Underline : FontStyle.Regular);
			FontStyle enumFSItalic = (_bTextIsItalic == true ? FontStyle.Italic : FontStyle.Regular);
			FontStyle enumFSStrikeout = (_bStrikeout == true ? FontStyle.Strikeout : FontStyle.Regular);
			UpdateFontStyle(enumFSBold, enumFSItalic,enumFSUnderline,enumFSStrikeout);
			noteDetailsRichEditBox_SelectionChanged(null, null);
			if(!_bHasChanged)
				NoteChanged(true);
		}

		private void Italics_Click(object sender, EventArgs e)
		{
			this.noteDetailsRichEditBox_SelectionChanged(null,null);
			FontStyle enumFSBold = (_bTextIsBold == true ? FontStyle.Bold : FontStyle.Regular);
			FontStyle enumFSUnderline = (_bTextIsUnderlined == true ? FontStyle.Underline : FontStyle.Regular);
			FontStyle enumFSItalic = (_bTextIsItalic == true ? FontStyle.Regular : FontStyle.Italic);
			FontStyle enumFSStrikeout = (_bStrikeout == true ? FontStyle.Strikeout : FontStyle.Regular);
			UpdateFontStyle(enumFSBold, enumFSItalic,enumFSUnderline,enumFSStrikeout);
			noteDetailsRichEditBox_SelectionChanged(null, null);
			if(!_bHasChanged)
				NoteChanged(true);
		}

		private void Underline_Click(object sender, EventArgs e)
		{
			this.noteDetailsRichEditBox_SelectionChanged(null,null);
			FontStyle enumFSBold = (_bTextIsBold == true ? FontStyle.Bold : FontStyle.Regular);
			FontStyle enumFSUnderline = (_bTextIsUnderlined == true ? FontStyle.Regular : FontStyle.Underline);
			FontStyle enumFSItalic = (_bTextIsItalic == true ? FontStyle.Italic : FontStyle.Regular);
			FontStyle enumFSStrikeout = (_bStrikeout == true ? FontStyle.Strikeout : FontStyle.Regular);
			UpdateFontStyle(enumFSBold, enumFSItalic,enumFSUnderline,enumFSStrikeout);
			noteDetailsRichEditBox_SelectionChanged(null, null);
			if(!_bHasChanged)
				NoteChanged(true);
		}

		/// <summary>
		/// Toggles bullets for the selected paragraphs, setting a 10-pixel bullet indent before
		/// turning them on.
		/// </summary>
		private void Bullet_Click(object sender, EventArgs e)
		{
			if(TxtNoteDetail.SelectionBullet == true)
			{
				TxtNoteDetail.SelectionBullet = false;
			}
			else
			{
				TxtNoteDetail.BulletIndent = 10;
				TxtNoteDetail.SelectionBullet = true;
			}
		}

		private void Strikeout_Click(object sender, EventArgs e)
		{
			this.noteDetailsRichEditBox_SelectionChanged(null,null);
			FontStyle enumFSBold = (_bTextIsBold == true ? FontStyle.Bold : FontStyle.Regular);
			FontStyle enumFSUnderline = (_bTextIsUnderlined == true ? FontStyle.Underline : FontStyle.Regular);
			FontStyle enumFSItalic = (_bTextIsItalic == true ? FontStyle.Italic : FontStyle.Regular);
			FontStyle enumFSStrikeout = (_bStrikeout == true ? FontStyle.Regular : FontStyle.Strikeout);
			UpdateFontStyle(enumFSBold, enumFSItalic,enumFSUnderline,enumFSStrikeout);
			noteDetailsRichEditBox_SelectionChanged(null, null);
			if(!_bHasChanged)
				NoteChanged(true);
		}

		/// <summary>
		/// The four arguments hold the wanted style, and the current flags hold the style as read.
		/// Their XOR is the one style being toggled, so each character changes only that bit and
		/// keeps its other styles even in a mixed selection. For example, with the bold flag true
		/// and Regular passed for bold, the flipped value is Bold, and a Bold|Underline character
		/// becomes Underline. An empty selection runs no loop and changes nothing.
		/// </summary>
		private void UpdateFontStyle(FontStyle BoldStyle, FontStyle ItalicStyle, FontStyle UnderlineStyle, FontStyle StrikeoutStyle)
		{
			int iSelectStart = TxtNoteDetail.SelectionStart,
				iSelectLength = TxtNoteDetail.SelectionLength;
			// The end is exclusive: start 4 and length 3 visit positions 4, 5 and 6.
			int iSelectEnd = iSelectStart + iSelectLength;
			// The handler flips one style against the flags it read just before; only that style
			// changes, and each character keeps its own other styles.
			FontStyle enumFSFlipped = (BoldStyle | ItalicStyle | UnderlineStyle | StrikeoutStyle) ^
				((_bTextIsBold ? FontStyle.Bold : FontStyle.Regular) | (_bTextIsItalic ? FontStyle.Italic : FontStyle.Regular) |
				(_bTextIsUnderlined ? FontStyle.Underline : FontStyle.Regular) | (_bStrikeout ? FontStyle.Strikeout : FontStyle.Regular));

			try
			{
				// note: character positions start at 0, are zero-based
				for(int carpos=iSelectStart; carpos < iSelectEnd; carpos++)
				{
					// Each Select raises SelectionChanged and rewrites the style flags; the
					// flipped mask was computed before the loop, so it is not affected.
					TxtNoteDetail.Select(carpos, 1);

					// Clear the flipped style on the character
					TxtNoteDetail.SelectionFont = new Font(
						TxtNoteDetail.SelectionFont, TxtNoteDetail.SelectionFont.Style & ~enumFSFlipped);

					// Apply the flipped style as passed in
					TxtNoteDetail.SelectionFont = new Font(
						TxtNoteDetail.SelectionFont,
						TxtNoteDetail.SelectionFont.Style ^
							((BoldStyle | ItalicStyle | UnderlineStyle | StrikeoutStyle) & enumFSFlipped));
				}
				// Restores the user's selection after the per-character selects moved it.
				TxtNoteDetail.Select(iSelectStart, iSelectLength);
			}
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show("Failed Updating Font Style Due To: " + excep.Message,Application.ProductName,MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// A tracker value of 0 to 100 maps to an opacity of 0.0 to 1.0; for example, 75 gives 0.75
		/// and 0 gives a fully transparent note.
		/// </summary>
		private void OpacityTracker_ValueChanged(object sender, EventArgs e)
		{
			this.Opacity = ((double) (_objTracker.Value))/100;
		}

		private void NoteBackColor_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.ColorDialog NoteColor = new System.Windows.Forms.ColorDialog();

			if(NoteColor.ShowDialog() != DialogResult.OK) return;

			// Setting BackColor raises Note_BackColorChanged, which recolours the text area.
			this.BackColor =  NoteColor.Color;
			NoteChanged(true);
		}

		private void Note_BackColorChanged(object sender, EventArgs e)
		{
			// Each channel below 211 is lightened by 45, so the largest result is 210 + 45 = 255
			// and stays within a byte; channels of 211 or more are left as they are. For example,
			// (200, 220, 100) becomes (245, 220, 145). The three-argument FromArgb gives an opaque
			// colour.
			TxtNoteDetail.BackColor = Color.FromArgb((this.BackColor.R < 211 ? this.BackColor.R + 45: this.BackColor.R), 
													 (this.BackColor.G < 211 ? this.BackColor.G + 45: this.BackColor.G),
													 (this.BackColor.B < 211 ? this.BackColor.B + 45: this.BackColor.B));
			// LoadNote sets BackColor too, which is why it clears the dirty flag only after all
			// its property sets.
			NoteChanged(true);
		}

		private void LaunchWebsite_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("HTTP://www.notes-vendor.example");
		}

		/// <summary>
		/// Confirmation is asked only when the note was loaded, has been edited, or has a file
		/// name; otherwise the window just closes, and the closing saves find the flag clear and
		/// write nothing. The default button is No. After a confirmed delete, Close runs the
		/// closing handlers, and SaveNote returns at once because DeleteNoteInfo set
		/// _bHasBeenDeleted.
		/// </summary>
		private void Delete_Click(object sender, EventArgs e)
		{
			string lpTextOut = "Are You Sure You Want To Delete This Note?";
			if(_bNoteLoadedFromFile || _bHasChanged || _tNoteFileName != null)
			{
				System.Windows.Forms.DialogResult ueResult = System.Windows.Forms.MessageBox.Show(this,lpTextOut,Application.ProductName + " - Remove Note",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
				if(ueResult != DialogResult.Yes) return;

				DeleteNoteInfo();
				this.Close();
				NoteChanged(false);
			}
			else
			{
				this.Close();
			}
		}

		/// <summary>
		/// The closing handlers call SaveNote again, but the flag was just cleared, so that call
		/// only refreshes the saved-at label.
		/// </summary>
		private void Save_Click(object sender, EventArgs e)
		{
			SaveNote();
			this.Close();
		}

		private void Help_Click(object sender, System.EventArgs e)
		{
			try
			{
				BaseLogic.LaunchHelp(this,BaseLogic.HelpType.NoteFeatures);
			}
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show(excep.Message,Application.ProductName,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		private void Email_Click(object sender, System.EventArgs e)
		{
			// The placeholder title, compared after trimming, and an empty title are both replaced
			// by a "Note From:" timestamp. Only the plain text of the body is sent, without its
			// formatting.
			string lpTitle = (this.TxtNoteTitle.Text.Trim() == "Enter Title Here" ? "Note From: " + System.DateTime.Now.ToShortDateString() + " "
				+ System.DateTime.Now.ToLongTimeString() : this.TxtNoteTitle.Text);

			MAPI oMAPI;
			try
			{
				lpTitle = (lpTitle.Length == 0 ? "Note From: " + System.DateTime.Now.ToShortDateString() + " "
					+ System.DateTime.Now.ToLongTimeString() : lpTitle);
				oMAPI = new MAPI();
				oMAPI.Send(lpTitle, TxtNoteDetail.Text);
			}
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show("Failed Sending Email Due To: " + excep.Message,Application.ProductName,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// TopMost is read before it is flipped, so the button's image and text describe the state
		/// the next click will set.
		/// </summary>
		private void TopMost_Click(object sender, System.EventArgs e)
		{
			if(!this.TopMost)
			{
				this.BtnDock.Image = global::GeekNotes.Properties.Resources.NoteOnTop;
				this.BtnDock.ToolTipText = "Click To Remove Lock";
				this.BtnDock.Text = "Remove Lock";
				this.RibbonMain.Refresh();
			}
			else
			{
				this.BtnDock.Image = global::GeekNotes.Properties.Resources.NoteNotOnTop;
				this.BtnDock.ToolTipText = "Click To Lock On Top";
				this.BtnDock.Text = "Lock On Top";
				this.RibbonMain.Refresh();
			}
			this.TopMost = !this.TopMost;
			NoteChanged(true);
		}

		private void NoteTitleChanged_Changed(object sender, System.EventArgs e)
		{
			_bTitleChanged = true;
			if(!_bHasChanged)
				NoteChanged(true);
		}

		private void NoteTextChanged_Changed(object sender, System.EventArgs e)
		{
			if(!_bHasChanged)
				NoteChanged(true);
		}

		/// <summary>
		/// The only writer of _bHasChanged: true from the edits, and false after a save, a load or
		/// the end of frmNote_Load.
		/// </summary>
		private void NoteChanged(bool pbHasChanged)
		{
			_bHasChanged = pbHasChanged;
		}

		/// <summary>
		/// The sender and the event arguments are unused, so other methods call it with nulls to
		/// refresh the flags. When the selection mixes fonts, SelectionFont is null and the flags
		/// keep their earlier values.
		/// </summary>
		private void noteDetailsRichEditBox_SelectionChanged(object sender, System.EventArgs e)
		{
			int iStart = TxtNoteDetail.SelectionStart;
			int iLength = TxtNoteDetail.SelectionLength;
			System.Drawing.Font oFont = TxtNoteDetail.SelectionFont;
			if(oFont != null)
			{
				_bTextIsBold = oFont.Bold;
				_bTextIsItalic = oFont.Italic;
				_bTextIsUnderlined = oFont.Underline;
				_bStrikeout = oFont.Strikeout;
			}
		}

		/// <summary>
		/// Runs on key release. F1 opens help, and the shortcuts act only with Ctrl alone, without
		/// Alt or Shift. Ctrl+S forces the dirty flag so that SaveNote writes both files even
		/// without edits.
		/// </summary>
		private void noteDetailsRichEditBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.F1)
			{
				this.Help_Click(null,null);
			}
			if(e.Control == true && e.Alt == false && e.Shift == false)
			{
				if(e.KeyCode == System.Windows.Forms.Keys.B)
				{
					this.Bold_Click(null,null);
				}
				if(e.KeyCode == System.Windows.Forms.Keys.I)
				{
					this.Italics_Click(null,null);
				}
				if(e.KeyCode == System.Windows.Forms.Keys.U)
				{
					this.Underline_Click(null,null);
				}
				if(e.KeyCode == System.Windows.Forms.Keys.T)
				{
					this.TopMost_Click(null,null);
				}
				if(e.KeyCode == System.Windows.Forms.Keys.S)
				{
					NoteChanged(true);
					this.SaveNote();
				}
			}
		}
		#endregion Event Handlers	
			
		#region Virtual Method Overrriden
		/// <summary>
		/// Both Closing and FormClosing call SaveNote. After a successful first call the flag is
		/// clear, so the second call writes nothing and only updates the label.
		/// </summary>
		private void Note_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveNote();
		}
		#endregion Virtual Method Overrriden	

		#region Member Functions
		/// <summary>
		/// Does nothing after a delete. Files are written only when the note is dirty, but the
		/// saved-at label is refreshed on every call. The update lock taken here is always released
		/// in the finally block.
		/// </summary>
		internal void SaveNote()
		{
			// A timestamp title used in the file when the title box is blank after trimming.
			string lpTitle = "Note From: " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString();
			try
			{
				if(_bHasBeenDeleted == true) return;
				BaseLogic.LockWindowUpdate(this.Handle.ToInt64());

				if(_bHasChanged == true)
				{
					
					System.IO.DirectoryInfo odiRoot = BaseLogic.GetDirectory(BaseLogic.DirectoryType.Notes);
					bool bNewNote = false;

					if(_tNoteFileName == null || _tNoteFileName.Length == 0)
					{
						// The name is 14 digits of local time (yyyyMMddHHmmss), an underscore and
						// 32 hex digits of the GUID.
						System.DateTime dt = System.DateTime.Now;
						// The file name is the padded date and time and a new GUID, so notes saved
						// in the same second get names of their own.
						_tNoteFileName = dt.ToString("yyyyMMddHHmmss") + "_" + System.Guid.NewGuid().ToString("N");
						bNewNote = true;
					}

					// The XML is built by string concatenation. The numbers use the current
					// culture's ToString, and LoadNote parses them back with the same culture. The
					// colour is the signed ARGB integer, location and size are "x,y" pairs, the
					// dates are OLE Automation numbers, and a blank priority is stored as "Med".
					string lpBuffer = "<NoteInfo>\n";
						// The title sits inside CDATA so that characters like < and & survive. A "]]>"
						// in the title is split across two sections, so it does not end the first early.
						lpBuffer += "\t<Title><![CDATA[" + (this.TxtNoteTitle.Text.Trim().Length == 0 ? lpTitle : this.TxtNoteTitle.Text).Replace("]]>", "]]]]><![CDATA[>") +"]]></Title>\n";
						lpBuffer += "\t<Opacity>" + this.Opacity.ToString() + "</Opacity>\n";
						lpBuffer += "\t<BackColor>" + this.BackColor.ToArgb() + "</BackColor>\n";
						lpBuffer += "\t<Location>" + this.Location.X + "," + this.Location.Y + "</Location>\n";
						lpBuffer += "\t<Size>" + this.Size.Width + "," + this.Size.Height + "</Size>\n";
						lpBuffer += "\t<StayOnTop>" + this.TopMost.ToString() + "</StayOnTop>\n";
						lpBuffer += "\t<LastUpdated>" + System.DateTime.Now.ToOADate().ToString() + "</LastUpdated>\n";
						lpBuffer += "\t<CreatedOn>" + _dtCreatedOn.ToOADate().ToString() + "</CreatedOn>\n";
						lpBuffer += "\t<Priority>" + (this.CmboPriority.Text.Trim().Length == 0 ? "Med" : CmboPriority.Text) + "</Priority>\n";
						lpBuffer += "</NoteInfo>\n";

					System.IO.StreamWriter oSW = new System.IO.StreamWriter(odiRoot.FullName + System.IO.Path.DirectorySeparatorChar + this._tNoteFileName + ".xml");
					oSW.Write(lpBuffer);
					oSW.Flush();
					oSW.Close();
					this.TxtNoteDetail.SaveFile(odiRoot.FullName + System.IO.Path.DirectorySeparatorChar + this._tNoteFileName + ".rtf");

					// Raised for a first save, when the priority differs from the value captured
					// at load, or after the title has been edited.
					if(bNewNote == true && NoteCreated != null || (_tPriority != CmboPriority.Text || _bTitleChanged))
					{
						NoteCreated(this);
					}
				
					// Cleared only after both files are written; if a write throws, the flag stays
					// set and a later save tries again.
					NoteChanged(false);
				}
				SetDateInfo(string.Empty);
			}
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show("Saving Note Due To: " + excep.Message,Application.ProductName,System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			finally
			{
				BaseLogic.LockWindowUpdate(0);
			}
		}

		/// <summary>
		/// Missing files are skipped, so deleting a note that was never saved only raises
		/// NoteDeleted and sets the deleted flag. If a delete throws, the flag is not set, and a
		/// later SaveNote can still write the files.
		/// </summary>
		private void DeleteNoteInfo()
		{
			try
			{
				System.IO.DirectoryInfo odiRoot = BaseLogic.GetDirectory(BaseLogic.DirectoryType.Notes);
				string lpFilePath = odiRoot.FullName + System.IO.Path.DirectorySeparatorChar + _tNoteFileName;
				
				if(System.IO.File.Exists(lpFilePath + ".xml"))
				{
					System.IO.File.Delete(lpFilePath + ".xml");
				}
				if(System.IO.File.Exists(lpFilePath + ".rtf"))
				{
					System.IO.File.Delete(lpFilePath + ".rtf");
				}
				if(NoteDeleted != null)
				{
					NoteDeleted(this);
				}
				_bHasBeenDeleted = true;
			}
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show("Failed Deleting Note Due To: " + excep.Message,Application.ProductName,System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// The reader ignores any DTD and has no resolver, so no external resources are fetched.
		/// Every element is optional, and a missing element leaves the current value. The caller
		/// must also set LoadFromFile to true before the form loads, or frmNote_Load replaces the
		/// loaded size and priority with the defaults.
		/// </summary>
		public void LoadNote(string noteFileString)
		{
			try
			{
				System.IO.DirectoryInfo odiRoot = BaseLogic.GetDirectory(BaseLogic.DirectoryType.Notes);
				string lpFilePath = odiRoot.FullName + System.IO.Path.DirectorySeparatorChar + noteFileString + ".xml";
				if(!System.IO.File.Exists(lpFilePath))
				{
					System.Windows.Forms.MessageBox.Show("Error: Note file missing: " + lpFilePath);
					return;
				}
				System.Xml.XmlReaderSettings oSettings = new System.Xml.XmlReaderSettings();
				oSettings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
				oSettings.XmlResolver = null;
				System.Xml.XPath.XPathDocument oXPath;
				using(System.Xml.XmlReader oReader = System.Xml.XmlReader.Create(lpFilePath, oSettings))
				{
					oXPath = new System.Xml.XPath.XPathDocument(oReader);
				}
				System.Xml.XPath.XPathNavigator oXPN = oXPath.CreateNavigator();

				System.Xml.XPath.XPathNodeIterator oXPI = oXPN.Select("NoteInfo/Title");
				if(oXPI.MoveNext())
				{
					// Value joins the CDATA sections that SaveNote split: a stored
					// "a]]]]><![CDATA[>b" reads back as "a]]>b".
					this.TxtNoteTitle.Text = oXPI.Current.Value;
				}
				
				oXPI = oXPN.Select("NoteInfo/Opacity");
				if(oXPI.MoveNext())
				{
					// Opacity is set before Load creates the tracker; Load then copies this value
					// into the tracker.
					this.Opacity = double.Parse(oXPI.Current.Value);
				}

				oXPI = oXPN.Select("NoteInfo/BackColor");
				if(oXPI.MoveNext())
				{
					this.BackColor = Color.FromArgb(int.Parse(oXPI.Current.Value));
				}

				oXPI = oXPN.Select("NoteInfo/Location");
				if(oXPI.MoveNext())
				{
					string lpTemp = oXPI.Current.Value;
					// Expects "x,y" as written by SaveNote; a value without a comma makes index 1
					// throw, and the error message is then shown.
					string[] olpLocation = lpTemp.Split(new char[]{','});
					this.Location = new Point(int.Parse(olpLocation[0].Trim()),int.Parse(olpLocation[1].Trim()));
				}
				
				oXPI = oXPN.Select("NoteInfo/Size");
				if(oXPI.MoveNext())
				{
					string lpTemp = oXPI.Current.Value;
					string[] olpSize = lpTemp.Split(new char[]{','});
					this.Width = int.Parse(olpSize[0].Trim());
					this.Height = int.Parse(olpSize[1].Trim());
				}
				
				oXPI = oXPN.Select("NoteInfo/StayOnTop");
				if(oXPI.MoveNext())
				{
					this.TopMost = bool.Parse(oXPI.Current.Value);
				}

				oXPI = oXPN.Select("NoteInfo/LastUpdated");
				if(oXPI.MoveNext())
				{
					SetDateInfo(oXPI.Current.Value);
				}

				oXPI = oXPN.Select("NoteInfo/CreatedOn");
				if(oXPI.MoveNext() && oXPI.Current.Value.Length > 0)
				{
					_dtCreatedOn = DateTime.FromOADate(System.Convert.ToDouble(oXPI.Current.Value));
				}

				oXPI = oXPN.Select("NoteInfo/Priority");
				if(oXPI.MoveNext())
				{
					this.CmboPriority.Text = oXPI.Current.Value;
				}

				this.TxtNoteDetail.Clear();
				string lpRtfFile = odiRoot.FullName + System.IO.Path.DirectorySeparatorChar + noteFileString + ".rtf";
				if(System.IO.File.Exists(lpRtfFile))
				{
					// The body is loaded before AddHandlers attaches TextChanged, so loading does
					// not mark the note dirty.
					this.TxtNoteDetail.LoadFile(lpRtfFile);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Error: contents file missing: " + lpRtfFile);
				}

				// The file name is adopted even when the .rtf file is missing, so a later save
				// rewrites both files under the same name. After an exception it is not set, and a
				// save creates a new pair of files.
				_tNoteFileName = noteFileString;
				// Clears the dirty flag raised by setting BackColor above.
				NoteChanged(false);
				_bNoteLoadedFromFile = true;
			}
			catch(System.Exception excep)
			{
				System.Windows.Forms.MessageBox.Show("Failed Opening Note Due To: " + excep.Message,Application.ProductName,System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		#endregion Member Functions	

		#region Properties
		public bool HasChanged
		{
			get{ return _bHasChanged;}
		}

		public bool LoadFromFile
		{
			get{ return _bLoadFromFile;}
			set{ _bLoadFromFile = value;}
		}

		public string NoteFileName
		{
			get{ return _tNoteFileName;}
		}
		#endregion Properties
		
		#region Event Handlers
		/// <summary>
		/// On every activation this adds the tool-window style and removes the app-window style,
		/// which keeps the note out of the taskbar and the Alt+Tab list.
		/// </summary>
		private void note_Activated(object sender, EventArgs e)
		{
			SetWindowLong(this.Handle, GWL_EXSTYLE, (GetWindowLong(this.Handle, GWL_EXSTYLE) | WS_EX_TOOLWINDOW) & ~WS_EX_APPWINDOW);
		}
		#endregion Event Handlers

		#region Custom Methods
		private void SetQuickAccessButtons()
		{
			// Removes the items from the last to the first, so each RemoveAt index is still valid
			// after the earlier removals.
			for(int i = ((System.Collections.ICollection)this.RibbonMain.Header.QuickItems).Count-1;i >= 0;--i)
			{
				this.RibbonMain.Header.QuickItems.RemoveAt(i);
			}

			if(Settings.ShowNoteButtonAndText == true)
			{
				this.BtnNoteSave.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				this.BtnDock.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				this.BtnNoteDelete.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				this.BtnEmail.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				this.BtnHelp.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			}
			// The order of these calls sets the order of the items in the header; the separator
			// always comes first.
			this.RibbonMain.Header.AddQuickItem(this.ToolSeperatorPlaceHolder);
			this.RibbonMain.Header.AddQuickItem(this.TxtNoteTitle);
			this.RibbonMain.Header.AddQuickItem(this.BtnDock);
			this.RibbonMain.Header.AddQuickItem(this.BtnNoteSave);
			this.RibbonMain.Header.AddQuickItem(this.BtnNoteDelete);
			this.RibbonMain.Header.AddQuickItem(this.BtnEmail);
			this.RibbonMain.Header.AddQuickItem(this.BtnHelp);
		}

		/// <summary>
		/// Must run once, after CreateTrackBar, because it puts _objTracker into the opacity panel
		/// and subscribes its ValueChanged event. A second call would subscribe every handler
		/// twice.
		/// </summary>
		private void AddHandlers()
		{
			StripFormatChild4.Items.Add(_objTracker);
			this.TxtNoteDetail.TextChanged += new System.EventHandler(this.NoteTextChanged_Changed);
			this.BtnFontStyle.Click += new System.EventHandler(this.FontStyle_Click);
			this.BtnHelp.Click += new System.EventHandler(this.Help_Click);
			this.BtnEmail.Click += new System.EventHandler(this.Email_Click);
			this.BtnDock.Click += new System.EventHandler(this.TopMost_Click);
			this.BtnNoteSave.Click += new System.EventHandler(this.Save_Click);
			this.BtnNoteDelete.Click += new System.EventHandler(this.Delete_Click);
			this.BtnNoteBackColor.Click += new System.EventHandler(this.NoteBackColor_Click);
			this.BtnFormatBold.Click += new System.EventHandler(this.Bold_Click);
			this.BtnFormatItalic.Click += new System.EventHandler(this.Italics_Click);
			this.BtnFormatUnderline.Click += new System.EventHandler(this.Underline_Click);
			this.BtnFormatFontColor.Click += new System.EventHandler(this.FontColor_Click);
			this.MiniToolFormat.Opening += new System.ComponentModel.CancelEventHandler(this.MiniToolFormat_Opening);
			this._objTracker.ValueChanged += new System.EventHandler(this.OpacityTracker_ValueChanged);
			this.BtnFormatStrikeout.Click += new System.EventHandler(this.Strikeout_Click);
			this.TxtNoteTitle.TextChanged += new System.EventHandler(this.NoteTitleChanged_Changed);
			this.CmboPriority.SelectedIndexChanged += new System.EventHandler(this.CmboPriority_SelectedIndexChanged);
			this.BtnLeftAlign.Click += new System.EventHandler(this.LeftAlign_Click);
			this.BtnCenterAlign.Click += new System.EventHandler(this.CenterAlign_Click);
			this.BtnRightAlign.Click += new System.EventHandler(this.RightAlign_Click);
			this.btnBullet.Click += new System.EventHandler(this.Bullet_Click);
		}

		private void SetEscapeAndAcceptButtons()
		{
			System.Windows.Forms.Button oBtn = new Button();
			oBtn.Click += new System.EventHandler(this.Save_Click);
			// Pressing Escape is routed through this button to Save_Click.
			this.CancelButton = oBtn;
		}

		private void SetTextAlignment(System.Windows.Forms.HorizontalAlignment peAlignment)
		{
			TxtNoteDetail.SelectionAlignment = peAlignment;
		}

		/// <summary>
		/// An empty argument shows the current time. Otherwise the argument is parsed as an OLE
		/// Automation date; a parse failure falls to the catch, which shows the current time
		/// without the "Saved At:" prefix.
		/// </summary>
		private void SetDateInfo(string ptDateInfo)
		{
			string lpFormat = string.Empty;

			try
			{
				if(ptDateInfo.Length > 0)
				{
					DateTime osDate = DateTime.FromOADate(double.Parse(ptDateInfo));
					lpFormat = osDate.ToShortDateString() + " " + DateTime.FromOADate(double.Parse(ptDateInfo)).ToLongTimeString();
				}
				else
				{
					DateTime osDate = System.DateTime.Now;
					lpFormat = osDate.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString();
				}

				this.LblNoteCreated.Text = "Saved At:" + lpFormat;
			}
			catch
			{
				this.LblNoteCreated.Text = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString();
			}
		}
		#endregion Custom Methods

		/// <summary>
		/// Maps 0.0 to 1.0 onto the tracker's 0 to 100; for example, 0.5 gives 50. After Load, the
		/// tracker's ValueChanged handler then applies the opacity to the form.
		/// </summary>
		internal void SetOpacity(double Opacity)
		{
			_objTracker.Value = (int) (Opacity * 100);
		}

		/// <summary>
		/// The order matters: the defaults apply only to new notes, and the tracker is created and
		/// set before its handlers are attached. The dirty flag is cleared, the priority is
		/// captured for later comparison, and the constructor's window-update lock is released
		/// last.
		/// </summary>
		private void frmNote_Load(object sender, EventArgs e)
		{
			if(_bLoadFromFile == false)
			{
				this.CmboPriority.Text = "Med";
				this.SetDateInfo(string.Empty);
				this.Height = Settings.NoteHeight;
				this.Width = Settings.NoteWidth; 
			}

			CreateTrackBar();
			// A form opacity of 0.85, for example, puts the tracker at 85; this happens before its
			// handler exists, so nothing is re-applied.
			this._objTracker.Value = (int) (100 * this.Opacity);
			AddHandlers();
			SetEscapeAndAcceptButtons();

			this.BtnDock.Image = (base.TopMost ? global::GeekNotes.Properties.Resources.NoteOnTop : global::GeekNotes.Properties.Resources.NoteNotOnTop);
			this.NoteChanged(false);
			this.RibbonMain.MinimizePanel = true;
			// The baseline that SaveNote compares with the current priority when it decides
			// whether to raise NoteCreated.
			this._tPriority = this.CmboPriority.Text;
			this.SetQuickAccessButtons();
			BaseLogic.LockWindowUpdate(0);
		}

		private void IteratePanelItems(System.Windows.Forms.ToolStripItemCollection items)
		{
			foreach(System.Windows.Forms.ToolStripItem item in items)
			{
				if(item is Syncfusion.Windows.Forms.Tools.ToolStripPanelItem)
				{
					if(item.Name == "StripFormatChild1" || item.Name == "StripFormatChild2"
						|| item.Name == "StripFormatChild3" || item.Name == "StripFormatChild4")
					{
						((Syncfusion.Windows.Forms.Tools.ToolStripPanelItem)item).ToolStrip.ShowCaption = true;
					}
					// Recurses into every panel item, so nested panels at any depth are reached.
					IteratePanelItems(((Syncfusion.Windows.Forms.Tools.ToolStripPanelItem)item).Items);
				}
			}
		}

		/// <summary>
		/// The second closing hook; see Note_Closing for why two saves write the files at most
		/// once.
		/// </summary>
		private void frmNote_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			SaveNote();
		}
	}
}
