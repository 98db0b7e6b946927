/*
 * Drives single notes through the start form. Each test builds a frmMain, makes a note by invoking
 * its private New Note handler, and then works the note's controls, private fields and protected
 * key handler directly instead of through real input. A saved note is checked on disk as an .xml
 * and an .rtf file named by NoteFileName in the Notes folder, and reloading is checked by building
 * a second frmMain. Ui.Run gives each test a fresh folder, options and settings, and Ui.Answering
 * supplies the replies to any message box a click opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace GeekNotes.Tests
{
	/// <summary>
	/// A note's jobs, on notes made by the start's New Note.
	/// </summary>
	public class NoteTests
	{
		/// <summary>
		/// Returns the note that New Note just made by taking the last entry of the start form's
		/// private note list, so it relies on the handler appending the new note at the end.
		/// </summary>
		public static frmNote NewNote(frmMain pobjMain)
		{
			Ui.Call(pobjMain, "NewNote_Click", null, EventArgs.Empty);
			ArrayList objNotes = Ui.Field<ArrayList>(pobjMain, "_objNotes");
			return (frmNote)objNotes[objNotes.Count - 1];
		}

		/// <summary>
		/// Calls the detail box's protected OnKeyUp directly, so shortcut keys reach whatever
		/// handles KeyUp without a real key press; no KeyDown is raised.
		/// </summary>
		private static void KeyUp(frmNote pobjNote, Keys peKeys)
		{
			Ui.Call(pobjNote.TxtNoteDetail, "OnKeyUp", new KeyEventArgs(peKeys));
		}

		[Fact]
		public void NewNoteOpensWithItsTopBar()
		{
			Ui.Run(delegate
			{
				using(frmMain objMain = new frmMain())
				{
					frmNote objNote = NewNote(objMain);
					Assert.True(objNote.Visible);
					Assert.Equal("Med", Ui.Field<ToolStripComboBox>(objNote, "CmboPriority").Text);
					Assert.StartsWith("Saved At:", Ui.Field<ToolStripLabel>(objNote, "LblNoteCreated").Text);
					// Each name must be a key in the ribbon header's quick access items, which
					// ToolStripItemCollection matches against each item's Name.
					ToolStripItemCollection objQuickItems = Ui.Field<RibbonControlAdv>(objNote, "RibbonMain").Header.QuickItems;
					foreach(string tName in new[] { "TxtNoteTitle", "BtnDock", "BtnNoteSave", "BtnNoteDelete", "BtnEmail", "BtnHelp" })
					{
						Assert.True(objQuickItems.ContainsKey(tName), tName);
					}
				}
			});
		}

		[Fact]
		public void NoteSavesAndOpensAgainAtStart()
		{
			Ui.Run(delegate
			{
				string tName;
				using(frmMain objMain = new frmMain())
				{
					frmNote objNote = NewNote(objMain);
					Ui.Field<ToolStripTextBox>(objNote, "TxtNoteTitle").Text = "Groceries";
					objNote.TxtNoteDetail.Text = "milk and eggs";
					objNote.TxtNoteDetail.Select(0, 4);
					objNote.TxtNoteDetail.SelectionFont = new Font(objNote.TxtNoteDetail.Font, FontStyle.Bold);
					Ui.Field<ToolStripComboBox>(objNote, "CmboPriority").Text = "High";
					objNote.BackColor = Color.FromArgb(255, 120, 200, 255);
					// The tracker is a percentage, so 60 here is expected back as an Opacity of
					// 0.6 after reloading.
					Ui.Field<TrackBarItem>(objNote, "_objTracker").Value = 60;
					objNote.Location = new Point(40, 50);
					objNote.Size = new Size(300, 180);
					// Turns on Lock On Top, which is later expected back as TopMost on the
					// reloaded note.
					Ui.Click(objNote, "BtnDock");
					objNote.SaveNote();
					tName = objNote.NoteFileName;
					Assert.True(File.Exists(Path.Combine(Ui.NotesFolder, tName + ".xml")));
					Assert.True(File.Exists(Path.Combine(Ui.NotesFolder, tName + ".rtf")));
					objNote.Dispose();
				}
				// A second start form loads the saved files, and exactly one note must come back:
				// the one saved above.
				using(frmMain objMain = new frmMain())
				{
					frmNote objLoaded = (frmNote)Assert.Single(Ui.Field<ArrayList>(objMain, "_objNotes"));
					Assert.True(objLoaded.Visible);
					Assert.False(objLoaded.HasChanged);
					Assert.Equal(tName, objLoaded.NoteFileName);
					Assert.Equal("Groceries", Ui.Field<ToolStripTextBox>(objLoaded, "TxtNoteTitle").Text);
					// Mono's RichTextBox ends the loaded text with a new line.
					Assert.Equal("milk and eggs", objLoaded.TxtNoteDetail.Text.TrimEnd('\n'));
					objLoaded.TxtNoteDetail.Select(0, 4);
					Assert.True(objLoaded.TxtNoteDetail.SelectionFont.Bold);
					Assert.Equal("High", Ui.Field<ToolStripComboBox>(objLoaded, "CmboPriority").Text);
					Assert.Equal(Color.FromArgb(255, 120, 200, 255).ToArgb(), objLoaded.BackColor.ToArgb());
					Assert.Equal(0.6, objLoaded.Opacity, 2);
					Assert.Equal(60, Ui.Field<TrackBarItem>(objLoaded, "_objTracker").Value);
					Assert.Equal(new Point(40, 50), objLoaded.Location);
					Assert.Equal(new Size(300, 180), objLoaded.Size);
					Assert.True(objLoaded.TopMost);
					// Moving the caret or the selection edits nothing.
					Assert.False(objLoaded.HasChanged);
				}
			});
		}

		/// <summary>
		/// Builds the union of the font styles of each character in the range by selecting one
		/// character at a time, so a range reports Bold if any character in it is bold; a length of
		/// zero returns Regular.
		/// </summary>
		private static FontStyle StyleOf(frmNote pobjNote, int piStart, int piLength)
		{
			FontStyle eStyle = FontStyle.Regular;
			for(int i = piStart; i < piStart + piLength; i++)
			{
				pobjNote.TxtNoteDetail.Select(i, 1);
				eStyle |= pobjNote.TxtNoteDetail.SelectionFont.Style;
			}
			return eStyle;
		}

		[Fact]
		public void FormattingAppliesToTheSelection()
		{
			Ui.Run(delegate
			{
				using(frmMain objMain = new frmMain())
				{
					frmNote objNote = NewNote(objMain);
					// The words start at 0, 3, 6, 9 and 12 and are two characters each, so each
					// Select below covers exactly one word.
					objNote.TxtNoteDetail.Text = "aa bb cc dd ee";
					objNote.TxtNoteDetail.Select(0, 2);
					KeyUp(objNote, Keys.Control | Keys.B);
					objNote.TxtNoteDetail.Select(3, 2);
					KeyUp(objNote, Keys.Control | Keys.I);
					objNote.TxtNoteDetail.Select(6, 2);
					KeyUp(objNote, Keys.Control | Keys.U);
					objNote.TxtNoteDetail.Select(9, 2);
					Ui.Click(objNote, "BtnFormatStrikeout");
					// Alignment applies to the paragraph holding the selection, here the single
					// line, while the strikeout above applies only to "dd".
					Ui.Click(objNote, "BtnRightAlign");
					Assert.Equal(HorizontalAlignment.Right, objNote.TxtNoteDetail.SelectionAlignment);
					Assert.Equal(FontStyle.Bold, StyleOf(objNote, 0, 2));
					Assert.Equal(FontStyle.Italic, StyleOf(objNote, 3, 2));
					Assert.Equal(FontStyle.Underline, StyleOf(objNote, 6, 2));
					Assert.Equal(FontStyle.Strikeout, StyleOf(objNote, 9, 2));
					Assert.Equal(FontStyle.Regular, StyleOf(objNote, 12, 2));
					// Bold again on bold text takes it off.
					objNote.TxtNoteDetail.Select(0, 1);
					KeyUp(objNote, Keys.Control | Keys.B);
					Assert.Equal(FontStyle.Regular, StyleOf(objNote, 0, 1));
					// Bold over a mixed selection keeps each character's other styles.
					objNote.TxtNoteDetail.Select(0, 8);
					KeyUp(objNote, Keys.Control | Keys.B);
					Assert.Equal(FontStyle.Bold, StyleOf(objNote, 0, 2));
					Assert.Equal(FontStyle.Bold | FontStyle.Italic, StyleOf(objNote, 3, 2));
					Assert.Equal(FontStyle.Bold | FontStyle.Underline, StyleOf(objNote, 6, 2));
					// Formatting through keys and buttons marks the note as changed, unlike the
					// caret moves checked in the save test.
					Assert.True(objNote.HasChanged);
				}
			});
		}

		[Fact]
		public void BackColorOpacityAndStayOnTop()
		{
			Ui.Run(delegate
			{
				using(frmMain objMain = new frmMain())
				{
					frmNote objNote = NewNote(objMain);
					objNote.BackColor = Color.FromArgb(200, 100, 230);
					// The detail box's colour is expected to follow the note's back colour, with
					// red and green each raised by 45 (200 to 245, 100 to 145) while blue stays at
					// 230.
					Assert.Equal(Color.FromArgb(245, 145, 230).ToArgb(), objNote.TxtNoteDetail.BackColor.ToArgb());

					// 40 on the percentage tracker is expected as an Opacity of 0.4.
					Ui.Field<TrackBarItem>(objNote, "_objTracker").Value = 40;
					Assert.Equal(0.4, objNote.Opacity, 2);

					ToolStripButton objDock = Ui.Field<ToolStripButton>(objNote, "BtnDock");
					objDock.PerformClick();
					Assert.True(objNote.TopMost);
					Assert.Equal("Remove Lock", objDock.Text);
					// Ctrl+T on the detail box toggles the same lock as BtnDock, so TopMost and
					// the button's text both flip back.
					KeyUp(objNote, Keys.Control | Keys.T);
					Assert.False(objNote.TopMost);
					Assert.Equal("Lock On Top", objDock.Text);
				}
			});
		}

		[Fact]
		public void DeleteRemovesTheNoteAndAnEmptyNoteJustCloses()
		{
			Ui.Run(delegate
			{
				using(frmMain objMain = new frmMain())
				{
					frmNote objNote = NewNote(objMain);
					objNote.TxtNoteDetail.Text = "to go";
					objNote.SaveNote();
					string tFile = Path.Combine(Ui.NotesFolder, objNote.NoteFileName);
					// Yes answers the delete prompt; afterwards both files of the note, the form
					// and its place in the start form's list must all be gone.
					List<string> objMessages = Ui.Answering(Ui.Press("Yes"), delegate { Ui.Click(objNote, "BtnNoteDelete"); });
					Assert.Equal(new[] { "Are You Sure You Want To Delete This Note?" }, objMessages);
					Assert.False(File.Exists(tFile + ".xml") || File.Exists(tFile + ".rtf"));
					Assert.True(objNote.IsDisposed);
					Assert.Empty(Ui.Field<ArrayList>(objMain, "_objNotes"));

					frmNote objEmpty = NewNote(objMain);
					// A note with no text is expected to close without asking, so the No answer is
					// never used and no message is recorded.
					objMessages = Ui.Answering(Ui.Press("No"), delegate { Ui.Click(objEmpty, "BtnNoteDelete"); });
					Assert.Empty(objMessages);
					Assert.True(objEmpty.IsDisposed);
					// The Notes folder exists because the first note was saved into it; GetFiles
					// would throw on a missing folder.
					Assert.Empty(Directory.GetFiles(Ui.NotesFolder));
				}
			});
		}

		[Fact]
		public void HelpWithoutTheHelpFileSaysSo()
		{
			Ui.Run(delegate
			{
				using(frmMain objMain = new frmMain())
				{
					frmNote objNote = NewNote(objMain);
					// Ui.Run removes the Help folder beforehand, so the help button finds no help
					// and shows exactly one message.
					List<string> objMessages = Ui.Answering(Ui.Press("OK"), delegate { Ui.Click(objNote, "BtnHelp"); });
					Assert.Single(objMessages);
					Assert.StartsWith("Help Has Not Been Installed.", objMessages[0]);
				}
			});
		}

		[Fact]
		public void EmailHandsTheNoteToTheMailProgram()
		{
			Ui.Run(delegate
			{
				string tOutbox = Path.Combine(Path.GetTempPath(), "GeekNotesOutbox");
				// Clears any outbox left from an earlier run so that the count below sees only
				// this test's messages.
				if(Directory.Exists(tOutbox)) Directory.Delete(tOutbox, true);
				Directory.CreateDirectory(tOutbox);
				// The mail step is expected to write each message as one file into the folder
				// named by this variable.
				Environment.SetEnvironmentVariable("GEEKNOTES_OUTBOX", tOutbox);
				using(frmMain objMain = new frmMain())
				{
					frmNote objNote = NewNote(objMain);
					Ui.Field<ToolStripTextBox>(objNote, "TxtNoteTitle").Text = "Shopping";
					objNote.TxtNoteDetail.Text = "eggs";
					Ui.Click(objNote, "BtnEmail");
					// With the title emptied, the subject is expected to fall back to a text
					// beginning "Note From: ".
					Ui.Field<ToolStripTextBox>(objNote, "TxtNoteTitle").Text = "";
					Ui.Click(objNote, "BtnEmail");
					string[] aMessages = Directory.GetFiles(tOutbox);
					// Sorting by name is expected to put the two messages in the order they were
					// sent.
					Array.Sort(aMessages);
					Assert.Equal(2, aMessages.Length);
					Assert.Equal("Subject: Shopping\n\neggs\n", File.ReadAllText(aMessages[0]));
					Assert.StartsWith("Subject: Note From: ", File.ReadAllText(aMessages[1]));

					// A folder that can't be written to.
					Environment.SetEnvironmentVariable("GEEKNOTES_OUTBOX", Path.Combine(aMessages[0], "sub"));
					// The outbox now lies under a file, so no folder can be made there, and the
					// failure must come back as one message box.
					List<string> objErrors = Ui.Answering(Ui.Press("OK"), delegate { Ui.Click(objNote, "BtnEmail"); });
					Assert.Equal(new[] { "Failed Sending Email Due To: General MAPI Failure" }, objErrors);
				}
				Directory.Delete(tOutbox, true);
			});
		}
	}
}
