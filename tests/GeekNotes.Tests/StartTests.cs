/*
 * Tests frmMain, the start form behind the tray icon. It covers loading options.xml at
 * construction, reloading saved notes, and the tray actions, auto-save timer and hot keys that act
 * on the form's private list of open notes. The tray handlers and WndProc are invoked by
 * reflection, and a second frmMain stands in for the next start of the program.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GeekNotes.Tests
{
	/// <summary>
	/// The start: options, saved notes, the tray menu's actions, auto-save and shortcut keys.
	/// </summary>
	public class StartTests
	{
		private static ArrayList Notes(frmMain pobjMain)
		{
			return Ui.Field<ArrayList>(pobjMain, "_objNotes");
		}

		/// <summary>
		/// Runs a private tray menu handler by name, with a null sender and empty event data.
		/// </summary>
		private static void Menu(frmMain pobjMain, string ptAction)
		{
			Ui.Call(pobjMain, ptAction, null, EventArgs.Empty);
		}

		[Fact]
		public void OptionsReachSettingsAndNewNotes()
		{
			Ui.Run(delegate
			{
				// The opacity text does not parse, so loading reports one failure, and the colour
				// given before it is not kept: the default Yellow stays.
				File.WriteAllText(Ui.OptionsFile, "<Options><DefaultBackgroundColor>-16776961</DefaultBackgroundColor><DefaultOpacity>abc</DefaultOpacity></Options>");
				List<string> objMessages = Ui.Answering(Ui.Press("OK"), delegate { new frmMain().Dispose(); });
				Assert.Single(objMessages);
				Assert.StartsWith("Failed Loading Preferences Due To: ", objMessages[0]);
				Assert.Equal(Color.Yellow.ToArgb(), Settings.NoteBackColor.ToArgb());

				string tStore = Path.Combine(Path.GetTempPath(), "GeekNotesStore");
				// 0.5 and 12.5f are joined into the file in the current culture's format, matching
				// how the program is expected to parse them.
				File.WriteAllText(Ui.OptionsFile, "<Options>\n<DefaultBackgroundColor>" + Color.LightGreen.ToArgb() + "</DefaultBackgroundColor>\n"
					+ "<DefaultOpacity>" + 0.5 + "</DefaultOpacity>\n<SaveInterval>90</SaveInterval>\n<StayOnTop>True</StayOnTop>\n"
					+ "<LaunchOnStartup>False</LaunchOnStartup>\n<EnableShortCutKeys>True</EnableShortCutKeys>\n<ShowSplashScreen>True</ShowSplashScreen>\n"
					+ "<NoteStorageDir>" + tStore + "</NoteStorageDir>\n<NoteDisplayButtonAndText>True</NoteDisplayButtonAndText>\n"
					+ "<DefaultFont>DejaVu Serif</DefaultFont>\n<DefaultFontSize>" + 12.5f + "</DefaultFontSize>\n"
					+ "<DefaultNoteWidth>320</DefaultNoteWidth>\n<DefaultNoteHeight>210</DefaultNoteHeight>\n</Options>\n");
				using(frmMain objMain = new frmMain())
				{
					Assert.Equal(new object[] { 90, false, true, true, tStore, true, "DejaVu Serif" },
						new object[] { Settings.NoteSaveTimerValue, Settings.RunOnWindowsStart, Settings.ShortCutKeysEnabled, Settings.ShowSplashScreen,
							Settings.NotesDirectory, Settings.ShowNoteButtonAndText, Settings.DefaultFontName });
					// ShowSplashScreen is True here, yet no borderless form may remain open once
					// construction finishes.
					Assert.DoesNotContain(Ui.OpenForms(), pobjForm => pobjForm.FormBorderStyle == FormBorderStyle.None);
					frmNote objNote = NoteTests.NewNote(objMain);
					Assert.Equal(Color.LightGreen.ToArgb(), objNote.BackColor.ToArgb());
					Assert.Equal(0.5, objNote.Opacity, 2);
					Assert.True(objNote.TopMost);
					Assert.Equal(12.5f, objNote.TxtNoteDetail.Font.Size);
					Assert.Equal(new Size(320, 210), objNote.Size);
					// A SaveInterval of 90 seconds gives a 90000 ms timer.
					Assert.Equal(90000, Ui.Field<Timer>(objMain, "TmrAutoSave").Interval);
					Menu(objMain, "Exit_Click");
				}
				Directory.Delete(tStore, true);
			});
		}

		[Fact]
		public void ShowAllAndHideAll()
		{
			Ui.Run(delegate
			{
				using(frmMain objMain = new frmMain())
				{
					frmNote objOpen = NoteTests.NewNote(objMain);
					frmNote objClosed = NoteTests.NewNote(objMain);
					objClosed.TxtNoteDetail.Text = "saved and closed";
					// Saving through the button closes the note and takes it out of the open list.
					Ui.Click(objClosed, "BtnNoteSave");
					Assert.Same(objOpen, Assert.Single(Notes(objMain)));

					Menu(objMain, "HideAll_Click");
					Assert.False(objOpen.Visible);
					// Show All shows the hidden note and also reopens the closed one from its
					// saved files, appending it to the list.
					Menu(objMain, "ShowAll_Click");
					Assert.True(objOpen.Visible);
					Assert.Equal(2, Notes(objMain).Count);
					frmNote objReopened = (frmNote)Notes(objMain)[1];
					Assert.True(objReopened.Visible);
					Assert.Equal(objClosed.NoteFileName, objReopened.NoteFileName);
					Assert.Equal("saved and closed", objReopened.TxtNoteDetail.Text.TrimEnd('\n'));
				}
			});
		}

		[Fact]
		public void CloseSavesChangedNotesAndRemovesTheIcon()
		{
			Ui.Run(delegate
			{
				using(frmMain objMain = new frmMain())
				{
					frmNote objNote = NoteTests.NewNote(objMain);
					objNote.TxtNoteDetail.Text = "closing time";
					// Exit saves the unsaved note, disposes it, empties the list and hides the
					// tray icon.
					Menu(objMain, "Exit_Click");
					Assert.True(objNote.IsDisposed);
					Assert.Empty(Notes(objMain));
					Assert.False(Ui.Field<NotifyIcon>(objMain, "NotifyMain").Visible);
					Assert.Single(Directory.GetFiles(Ui.NotesFolder, "*.xml"));
				}
			});
		}

		[Fact]
		public void AutoSaveTickWritesChangedNotes()
		{
			Ui.Run(delegate
			{
				using(frmMain objMain = new frmMain())
				{
					frmNote objNote = NoteTests.NewNote(objMain);
					objNote.TxtNoteDetail.Text = "saved by the timer";
					Timer objTimer = Ui.Field<Timer>(objMain, "TmrAutoSave");
					Assert.True(objTimer.Enabled);
					// 60000 ms, 60 seconds, is the interval left by Ui.Run's reset of the
					// settings.
					Assert.Equal(60000, objTimer.Interval);
					// Raises the timer's protected OnTick directly rather than waiting for it.
					Ui.Call(objTimer, "OnTick", EventArgs.Empty);
					Assert.True(File.Exists(Path.Combine(Ui.NotesFolder, objNote.NoteFileName + ".rtf")));
					Assert.False(objNote.HasChanged);
				}
			});
		}

		[Fact]
		public void HotKeyMessageRunsItsAction()
		{
			Ui.Run(delegate
			{
				Settings.ShortCutKeysEnabled = true;
				using(frmMain objMain = new frmMain())
				{
					// 0x0312 is WM_HOTKEY; hot key id 3 is expected to make a new note, and id 1
					// to hide the notes.
					Ui.Call(objMain, "WndProc", Message.Create(objMain.Handle, 0x0312, (IntPtr)3, IntPtr.Zero));
					frmNote objNote = (frmNote)Assert.Single(Notes(objMain));
					Ui.Call(objMain, "WndProc", Message.Create(objMain.Handle, 0x0312, (IntPtr)1, IntPtr.Zero));
					Assert.False(objNote.Visible);
					Menu(objMain, "Exit_Click");
				}
			});
		}

		[Fact]
		public void TwoNewNotesClosedTogetherBothOpenAgain()
		{
			Ui.Run(delegate
			{
				using(frmMain objMain = new frmMain())
				{
					// Two unsaved new notes are saved on exit and must both load on the next
					// start. The texts are sorted because the load order is not checked.
					NoteTests.NewNote(objMain).TxtNoteDetail.Text = "first";
					NoteTests.NewNote(objMain).TxtNoteDetail.Text = "second";
					Menu(objMain, "Exit_Click");
				}
				using(frmMain objMain = new frmMain())
				{
					List<string> objTexts = new List<string>();
					foreach(frmNote objNote in Notes(objMain)) objTexts.Add(objNote.TxtNoteDetail.Text.TrimEnd('\n'));
					objTexts.Sort();
					Assert.Equal(new[] { "first", "second" }, objTexts);
				}
			});
		}
	}
}
