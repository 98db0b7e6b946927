/*
 * Main builds this form but never shows it; Application.Run has no main form, so the program lives
 * until Application.Exit. The constructor loads the options, shows the splash while saved notes
 * open, registers the hot keys, starts the save timer and shows the tray icon. _objNotes is the
 * shared list of open notes: it is filled through AddNote and each note's NoteCreated event, and
 * emptied by NoteDeleted and FormClosed. The timer and Exit loop over copies of it. Hot key
 * presses reach WndProc, which maps each id to an action in _aShortCutActions.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;

namespace GeekNotes
{
	/// <summary>
	/// The program's start: a window that is never shown, holding the notification area icon and
	/// its menu. It reads options.xml, opens the saved notes, keeps the list of open notes and saves
	/// them on a timer.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		//P.Invoke
		[System.Runtime.InteropServices.DllImport("user32")]
		private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);
		[System.Runtime.InteropServices.DllImport("user32")]
		private static extern bool UnregisterHotKey(IntPtr hWnd, int id);
		private const int WM_HOTKEY = 0x0312;
		private const int MOD_ALT = 0x0001;
		private const int MOD_CONTROL = 0x0002;
		private const int MOD_SHIFT = 0x0004;
		// Alt+Ctrl+Shift and these keys, as the Preferences' Shortcut Keys tab lists them; the hot
		// key id is the index plus one.
		private static readonly Keys[] _aShortCutKeys = { Keys.H, Keys.S, Keys.N, Keys.E };
		/// <summary>
		/// Parallel to _aShortCutKeys: the entry at index i runs for hot key id i + 1, so both
		/// arrays must keep the same order. It is filled in the constructor because its entries are
		/// instance methods.
		/// </summary>
		private readonly EventHandler[] _aShortCutActions;
		//Members
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NotifyIcon NotifyMain;
		private System.Windows.Forms.ContextMenuStrip MnuMain;
		private System.Windows.Forms.Timer TmrAutoSave;
		/// <summary>
		/// Holds each open note at most once; Note_Created checks before adding.
		/// </summary>
		private ArrayList _objNotes = new ArrayList();

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// The using disposes the hidden form, and so the tray icon and timer in its container,
			// once the message loop ends.
			using(frmMain objMain = new frmMain())
			{
				Application.Run();
			}
		}//eom

		public frmMain()
		{
			InitializeComponent();
			_aShortCutActions = new EventHandler[] { this.HideAll_Click, this.ShowAll_Click, this.NewNote_Click, this.Exit_Click };
			// Must run before OpenSavedNotes, since the notes folder comes from
			// Settings.NotesDirectory, which LoadOptions can change.
			LoadOptions();

			// The splash stays up while the notes load and is closed as soon as they are open.
			Form objSplash = (Settings.ShowSplashScreen ? ShowSplash() : null);
			OpenSavedNotes();
			if(objSplash != null)
			{
				objSplash.Close();
			}

			if(Settings.ShortCutKeysEnabled)
			{
				for(int i = 0; i < _aShortCutKeys.Length; i++)
				{
					// Reading this.Handle creates the window of the hidden form, so WM_HOTKEY
					// messages for these ids reach WndProc.
					RegisterHotKey(this.Handle, i + 1, MOD_ALT | MOD_CONTROL | MOD_SHIFT, (int)_aShortCutKeys[i]);
				}
			}
			// The setting is in seconds: a value of 30 gives an interval of 30000 ms.
			this.TmrAutoSave.Interval = Settings.NoteSaveTimerValue * 1000;
			this.TmrAutoSave.Start();
			this.NotifyMain.Visible = true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Forms Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.NotifyMain = new System.Windows.Forms.NotifyIcon(this.components);
			this.MnuMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.TmrAutoSave = new System.Windows.Forms.Timer(this.components);
			// 
			// MnuMain
			// 
			this.MnuMain.Items.Add("New Note", null, new System.EventHandler(this.NewNote_Click));
			this.MnuMain.Items.Add("Show All Notes", null, new System.EventHandler(this.ShowAll_Click));
			this.MnuMain.Items.Add("Hide All Notes", null, new System.EventHandler(this.HideAll_Click));
			this.MnuMain.Items.Add("Preferences", null, new System.EventHandler(this.Preferences_Click));
			this.MnuMain.Items.Add("Close " + Application.ProductName, null, new System.EventHandler(this.Exit_Click));
			this.MnuMain.Name = "MnuMain";
			// 
			// NotifyMain
			// 
			this.NotifyMain.ContextMenuStrip = this.MnuMain;
			this.NotifyMain.Icon = this.Icon;
			this.NotifyMain.Text = Application.ProductName;
			// 
			// TmrAutoSave
			// 
			this.TmrAutoSave.Tick += new System.EventHandler(this.AutoSave_Tick);
			// 
			// frmMain
			// 
			this.Name = "frmMain";
			this.ShowInTaskbar = false;
			this.Text = Application.ProductName;
		}
		#endregion Windows Forms Designer

		#region Options
		/// <summary>
		/// Reads options.xml, written by Preferences in the startup folder, into Settings. Without
		/// the file the defaults stay; a file that can't be read shows a message, and the defaults
		/// stay too, as every value is read before any is set.
		/// </summary>
		private void LoadOptions()
		{
			string tOptionsFile = BaseLogic.GetDirectory(BaseLogic.DirectoryType.Startup).FullName + Path.DirectorySeparatorChar + "options.xml";
			if(File.Exists(tOptionsFile) == false) return;
			try
			{
				XPathNavigator objNav = new XPathDocument(tOptionsFile).CreateNavigator();
				// The colour is kept as its ARGB integer, so the current value is written with
				// ToArgb for GetOption to fall back on.
				Color objBackColor = Color.FromArgb(int.Parse(GetOption(objNav, "DefaultBackgroundColor", Settings.NoteBackColor.ToArgb())));
				double dOpacity = double.Parse(GetOption(objNav, "DefaultOpacity", Settings.Opacity));
				int iSaveInterval = int.Parse(GetOption(objNav, "SaveInterval", Settings.NoteSaveTimerValue));
				bool bStayOnTop = bool.Parse(GetOption(objNav, "StayOnTop", Settings.AlwaysOnTop));
				bool bLaunchOnStartup = bool.Parse(GetOption(objNav, "LaunchOnStartup", Settings.RunOnWindowsStart));
				bool bShortCutKeys = bool.Parse(GetOption(objNav, "EnableShortCutKeys", Settings.ShortCutKeysEnabled));
				bool bSplashScreen = bool.Parse(GetOption(objNav, "ShowSplashScreen", Settings.ShowSplashScreen));
				bool bButtonAndText = bool.Parse(GetOption(objNav, "NoteDisplayButtonAndText", Settings.ShowNoteButtonAndText));
				float dFontSize = float.Parse(GetOption(objNav, "DefaultFontSize", Settings.DefaultFontSize));
				int iNoteWidth = int.Parse(GetOption(objNav, "DefaultNoteWidth", Settings.NoteWidth));
				int iNoteHeight = int.Parse(GetOption(objNav, "DefaultNoteHeight", Settings.NoteHeight));

				Settings.NoteBackColor = objBackColor;
				Settings.Opacity = dOpacity;
				Settings.NoteSaveTimerValue = iSaveInterval;
				Settings.AlwaysOnTop = bStayOnTop;
				Settings.RunOnWindowsStart = bLaunchOnStartup;
				Settings.ShortCutKeysEnabled = bShortCutKeys;
				Settings.ShowSplashScreen = bSplashScreen;
				Settings.NotesDirectory = GetOption(objNav, "NoteStorageDir", Settings.NotesDirectory);
				Settings.ShowNoteButtonAndText = bButtonAndText;
				Settings.DefaultFontName = GetOption(objNav, "DefaultFont", Settings.DefaultFontName);
				Settings.DefaultFontSize = dFontSize;
				Settings.NoteWidth = iNoteWidth;
				Settings.NoteHeight = iNoteHeight;
			}
			catch(Exception ex)
			{
				MessageBox.Show("Failed Loading Preferences Due To: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}//eom

		/// <summary>
		/// An element missing from the file keeps the current value.
		/// </summary>
		private static string GetOption(XPathNavigator pobjNav, string ptName, object pobjCurrent)
		{
			// Expects a root element Options with one child element per setting, named as in
			// ptName.
			XPathNavigator objNode = pobjNav.SelectSingleNode("Options/" + ptName);
			// The current value is turned into a string, so one Parse call handles both cases:
			// with StayOnTop missing and AlwaysOnTop true, "True" is returned and parsed back to
			// true.
			return (objNode == null ? Convert.ToString(pobjCurrent) : objNode.Value);
		}//eom
		#endregion Options

		#region Notes
		private Form ShowSplash()
		{
			Form objSplash = new Form();
			Label objLabel = new Label();
			objLabel.Dock = DockStyle.Fill;
			objLabel.TextAlign = ContentAlignment.MiddleCenter;
			objLabel.Text = Application.ProductName + "\nVersion: " + Application.ProductVersion;
			objSplash.Controls.Add(objLabel);
			objSplash.BackColor = Color.FromArgb(211, 228, 254);
			objSplash.FormBorderStyle = FormBorderStyle.None;
			objSplash.ShowInTaskbar = false;
			objSplash.Size = new Size(300, 100);
			objSplash.StartPosition = FormStartPosition.CenterScreen;
			objSplash.Show();
			// Lets the splash paint before OpenSavedNotes blocks the thread.
			Application.DoEvents();
			return objSplash;
		}//eom

		/// <summary>
		/// Opens each note saved in the notes folder that is not open already.
		/// </summary>
		private void OpenSavedNotes()
		{
			foreach(FileInfo objFile in BaseLogic.GetDirectory(BaseLogic.DirectoryType.Notes).GetFiles("*.xml"))
			{
				// The file name without ".xml" is the note's name, matched against NoteFileName
				// and passed to LoadNote.
				string tNoteFileName = Path.GetFileNameWithoutExtension(objFile.Name);
				bool bOpen = false;
				foreach(frmNote objOpenNote in _objNotes)
				{
					// ShowAll_Click calls this method again, so this check reopens only the notes
					// closed since, without opening a second copy of one already open.
					bOpen = bOpen || objOpenNote.NoteFileName == tNoteFileName;
				}
				if(bOpen == false)
				{
					frmNote objNote = new frmNote();
					objNote.LoadFromFile = true;
					// The text box's window is made first: Mono's RichTextBox drops the formatting
					// of a file loaded before it has one.
					IntPtr hTextBox = objNote.TxtNoteDetail.Handle;
					objNote.LoadNote(tNoteFileName);
					AddNote(objNote);
				}
			}
		}//eom

		private void AddNote(frmNote pobjNote)
		{
			// Note_Created is called directly below as well, so a note is in the list before it
			// first raises NoteCreated.
			pobjNote.NoteCreated += new NoteCreatedHandler(this.Note_Created);
			pobjNote.NoteDeleted += new NoteDeletedHandler(this.Note_Deleted);
			pobjNote.FormClosed += new FormClosedEventHandler(this.Note_Closed);
			Note_Created(pobjNote);
			pobjNote.Show();
		}//eom

		private void Note_Created(frmNote pobjNote)
		{
			// NoteCreated can be raised again by the same note when its title or priority changes,
			// so a note already in the list is not added twice.
			if(_objNotes.Contains(pobjNote) == false)
			{
				_objNotes.Add(pobjNote);
			}
		}//eom

		private void Note_Deleted(frmNote pobjNote)
		{
			_objNotes.Remove(pobjNote);
		}//eom

		private void Note_Closed(object sender, FormClosedEventArgs e)
		{
			// The sender is the note that closed. ArrayList.Remove does nothing when the note is
			// not in the list, for example after NoteDeleted has already removed it.
			_objNotes.Remove(sender);
		}//eom
		#endregion Notes

		#region Event Handlers
		private void NewNote_Click(object sender, EventArgs e)
		{
			frmNote objNote = new frmNote();
			// A new note takes the defaults from Settings; a saved note gets its own values
			// through LoadNote instead.
			objNote.BackColor = Settings.NoteBackColor;
			objNote.Opacity = Settings.Opacity;
			objNote.TopMost = Settings.AlwaysOnTop;
			objNote.TxtNoteDetail.Font = new Font(Settings.DefaultFontName, Settings.DefaultFontSize);
			AddNote(objNote);
		}//eom

		private void ShowAll_Click(object sender, EventArgs e)
		{
			foreach(frmNote objNote in _objNotes)
			{
				objNote.Show();
			}
			// After showing the open notes, it reopens from disk any saved note that was closed.
			OpenSavedNotes();
		}//eom

		private void HideAll_Click(object sender, EventArgs e)
		{
			foreach(frmNote objNote in _objNotes)
			{
				objNote.Hide();
			}
		}//eom

		private void Preferences_Click(object sender, EventArgs e)
		{
			using(frmSettings objSettings = new frmSettings())
			{
				if(objSettings.ShowDialog() == DialogResult.OK)
				{
					// The interval is the only value taken from the settings that this form holds,
					// so only it is reset after OK.
					this.TmrAutoSave.Interval = Settings.NoteSaveTimerValue * 1000;
				}
			}
		}//eom

		/// <summary>
		/// Closing a note saves it when it changed.
		/// </summary>
		private void Exit_Click(object sender, EventArgs e)
		{
			// Closing a note raises FormClosed, which removes it from _objNotes; looping over a
			// copy keeps the enumeration valid.
			foreach(frmNote objNote in _objNotes.ToArray())
			{
				objNote.Close();
			}
			this.TmrAutoSave.Stop();
			for(int i = 0; i < _aShortCutKeys.Length; i++)
			{
				// Every id is unregistered, whether or not the hot keys were registered at
				// startup.
				UnregisterHotKey(this.Handle, i + 1);
			}
			this.NotifyMain.Visible = false;
			Application.Exit();
		}//eom

		/// <summary>
		/// SaveNote writes only the notes that changed.
		/// </summary>
		private void AutoSave_Tick(object sender, EventArgs e)
		{
			// A copy, so the loop stays valid if a save raises an event that changes the list.
			foreach(frmNote objNote in _objNotes.ToArray())
			{
				objNote.SaveNote();
			}
		}//eom

		protected override void WndProc(ref Message m)
		{
			if(m.Msg == WM_HOTKEY)
			{
				// WParam carries the id given to RegisterHotKey: Alt+Ctrl+Shift+N is id 3, index
				// 2, which runs NewNote_Click.
				_aShortCutActions[m.WParam.ToInt32() - 1](this, EventArgs.Empty);
			}
			base.WndProc(ref m);
		}//eom
		#endregion Event Handlers
	}//eoc
}//eon
