/*
 * Tests the Preferences dialog, frmSettings, mostly shown non-modally so its private controls can
 * be set and its buttons clicked, and once opened modally from the tray menu. After saving, the
 * tests read the written options.xml one element at a time through XPath and compare the static
 * Settings. They also check the user's Run registry key for the startup value. The default size
 * dialog is answered through Ui.Answering, and a new note confirms that the saved size reaches
 * later notes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;
using Microsoft.Win32;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace GeekNotes.Tests
{
	/// <summary>
	/// The Preferences dialog and its default size dialog.
	/// </summary>
	public class PreferencesTests
	{
		/// <summary>
		/// Show rather than ShowDialog keeps the test in control on its own thread; Ui.Run disposes
		/// the form afterwards.
		/// </summary>
		private static frmSettings Open()
		{
			frmSettings objSettings = new frmSettings();
			objSettings.Show();
			return objSettings;
		}

		/// <summary>
		/// Returns the text of one child of the Options root; a missing element makes
		/// SelectSingleNode return null, so the test fails with an exception rather than a wrong
		/// value.
		/// </summary>
		private static string Option(string ptName)
		{
			return new XPathDocument(Ui.OptionsFile).CreateNavigator().SelectSingleNode("Options/" + ptName).Value;
		}

		/// <summary>
		/// The startup value is named after Application.ProductName, and the key itself exists
		/// because Ui.Run creates it before each test.
		/// </summary>
		private static bool RunValueExists()
		{
			using(RegistryKey objKey = Registry.CurrentUser.OpenSubKey(Ui.RunKey))
			{
				return objKey.GetValue(Application.ProductName) != null;
			}
		}

		[Fact]
		public void TrayPreferencesShowTheSettingsAndOkSetsTheAutoSaveInterval()
		{
			Ui.Run(delegate
			{
				Settings.NoteBackColor = Color.Pink;
				Settings.Opacity = 0.5;
				Settings.NoteSaveTimerValue = 120;
				Settings.RunOnWindowsStart = false;
				Settings.ShowNoteButtonAndText = true;
				Settings.DefaultFontSize = 12;
				using(frmMain objMain = new frmMain())
				{
					List<object> objSeen = new List<object>();
					// The answer reads every control as the modal dialog shows it, then changes
					// the interval and saves, which closes the dialog and lets Preferences_Click
					// return.
					Ui.Answering(delegate(Form pobjForm)
					{
						objSeen.Add(Ui.Field<Label>(pobjForm, "LbldefaultBackColorLabel").BackColor.ToArgb());
						objSeen.Add(Ui.Field<TrackBarEx>(pobjForm, "TrackerBarOpacity").Value);
						objSeen.Add(Ui.Field<NumericUpDownExt>(pobjForm, "TxtAutoSaveAmount").Value);
						objSeen.Add(Ui.Field<CheckBoxAdv>(pobjForm, "ChkWindowsStart").Checked);
						objSeen.Add(Ui.Field<CheckBoxAdv>(pobjForm, "ChkEnableWindowsShortcutKeys").Checked);
						objSeen.Add(Ui.Field<CheckBoxAdv>(pobjForm, "ChkNoteButtonAndText").Checked);
						objSeen.Add(Ui.Field<CheckBoxAdv>(pobjForm, "ChkShowSplashScreen").Checked);
						objSeen.Add(Ui.Field<TextBoxExt>(pobjForm, "TxtNotesDirectory").Text);
						objSeen.Add(Ui.Field<Label>(pobjForm, "LblDefaultFont").Font.Size);
						objSeen.Add(Ui.Field<TabControlAdv>(pobjForm, "TabSettings").TabCount);
						Ui.Field<NumericUpDownExt>(pobjForm, "TxtAutoSaveAmount").Value = 90;
						Ui.Click(pobjForm, "BtnSave");
					}, delegate { Ui.Call(objMain, "Preferences_Click", null, EventArgs.Empty); });
					// Opacity 0.5 shows as 50 on the trackbar and the interval as the decimal 120.
					// Shortcut keys and the splash show as false because Ui.Run turns them off.
					// The notes folder shows the startup folder by default, and the dialog has
					// four tabs.
					Assert.Equal(new object[] { Color.Pink.ToArgb(), 50, 120m, false, false, true, false, Ui.Folder, 12f, 4 }, objSeen);
					Assert.Equal(90, Settings.NoteSaveTimerValue);
					// The interval is kept in seconds and the timer in milliseconds, so 90 becomes
					// 90000.
					Assert.Equal(90000, Ui.Field<Timer>(objMain, "TmrAutoSave").Interval);
				}
			});
		}

		[Fact]
		public void SaveWritesEveryOptionAndUpdatesSettings()
		{
			Ui.Run(delegate
			{
				frmSettings objSettings = Open();
				Ui.Field<Label>(objSettings, "LbldefaultBackColorLabel").BackColor = Color.LightGreen;
				Ui.Field<TrackBarEx>(objSettings, "TrackerBarOpacity").Value = 45;
				Ui.Field<NumericUpDownExt>(objSettings, "TxtAutoSaveAmount").Value = 150;
				Ui.Field<CheckBoxAdv>(objSettings, "ChkstayOnTop").Checked = true;
				Ui.Field<CheckBoxAdv>(objSettings, "ChkWindowsStart").Checked = false;
				Ui.Field<CheckBoxAdv>(objSettings, "ChkShowSplashScreen").Checked = true;
				Ui.Field<CheckBoxAdv>(objSettings, "ChkNoteButtonAndText").Checked = true;
				Label objFont = Ui.Field<Label>(objSettings, "LblDefaultFont");
				objFont.Font = new Font(objFont.Font.FontFamily, 11);
				// The ampersand and angle brackets must be escaped in the XML and come back intact
				// through XPath.
				string tNotes = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Notes & <Tasks>")).FullName;
				Ui.Field<TextBoxExt>(objSettings, "TxtNotesDirectory").Text = tNotes;
				Ui.Click(objSettings, "BtnSave");

				Assert.Equal(DialogResult.OK, objSettings.DialogResult);
				// Numbers are formatted with the current culture, as the program is expected to
				// write them. EnableShortCutKeys is False because Ui.Run cleared it, and width and
				// height are Ui.Run's 250 and 120.
				string[] aExpected = { Color.LightGreen.ToArgb().ToString(), 0.45.ToString(), "150", "True", "False", "False", "True",
					tNotes, "True", objFont.Font.Name, 11f.ToString(), "250", "120" };
				string[] aNames = { "DefaultBackgroundColor", "DefaultOpacity", "SaveInterval", "StayOnTop", "LaunchOnStartup", "EnableShortCutKeys",
					"ShowSplashScreen", "NoteStorageDir", "NoteDisplayButtonAndText", "DefaultFont", "DefaultFontSize", "DefaultNoteWidth", "DefaultNoteHeight" };
				Assert.Equal(aExpected, Array.ConvertAll(aNames, Option));
				Assert.Equal(Color.LightGreen.ToArgb(), Settings.NoteBackColor.ToArgb());
				Assert.Equal(0.45, Settings.Opacity);
				Assert.Equal(150, Settings.NoteSaveTimerValue);
				Assert.True(Settings.AlwaysOnTop && Settings.ShowSplashScreen);
				Assert.True(Settings.ShowNoteButtonAndText);
				Assert.False(Settings.RunOnWindowsStart);
				Assert.Equal(tNotes, Settings.NotesDirectory);
				Assert.Equal(11f, Settings.DefaultFontSize);
				Directory.Delete(tNotes);
			});
		}

		[Fact]
		public void SaveChecksTheNotesFolder()
		{
			Ui.Run(delegate
			{
				frmSettings objSettings = Open();
				Ui.Field<TextBoxExt>(objSettings, "TxtNotesDirectory").Text = "/no/such/folder";
				List<string> objMessages = Ui.Answering(Ui.Press("OK"), delegate { Ui.Click(objSettings, "BtnSave"); });
				// A folder that does not exist is refused with a message, the dialog stays open
				// and no options file is written.
				Assert.Equal(new[] { "Failed Saving Preferences Due To: Please Enter A Valid Notes Storage Directory." }, objMessages);
				Assert.True(objSettings.Visible);
				Assert.False(File.Exists(Ui.OptionsFile));

				// An empty folder box is accepted and saved as the default, the startup folder.
				Ui.Field<TextBoxExt>(objSettings, "TxtNotesDirectory").Text = "";
				Ui.Click(objSettings, "BtnSave");
				Assert.Equal(DialogResult.OK, objSettings.DialogResult);
				Assert.Equal(Ui.Folder, Option("NoteStorageDir"));
			});
		}

		[Fact]
		public void ResetRestoresAndWritesTheDefaults()
		{
			Ui.Run(delegate
			{
				Settings.Opacity = 0.5;
				Settings.NoteBackColor = Color.Blue;
				Settings.NotesDirectory = Path.GetTempPath();
				frmSettings objSettings = Open();
				// Reset puts the defaults back into Settings and onto the dialog's controls, and
				// writes them to options.xml at once.
				Ui.Click(objSettings, "BtnResetPref");
				Assert.Equal(0.85, Settings.Opacity);
				Assert.Equal(Color.Yellow.ToArgb(), Settings.NoteBackColor.ToArgb());
				Assert.Equal(Ui.Folder, Settings.NotesDirectory);
				Assert.Equal(85, Ui.Field<TrackBarEx>(objSettings, "TrackerBarOpacity").Value);
				Assert.Equal(Color.Yellow.ToArgb().ToString(), Option("DefaultBackgroundColor"));
				Assert.Equal(0.85.ToString(), Option("DefaultOpacity"));
				Assert.Equal(Ui.Folder, Option("NoteStorageDir"));

				// An options file that can't be written.
				File.Delete(Ui.OptionsFile);
				// A folder with the options file's name makes the write fail, which the second
				// reset must report in one message.
				Directory.CreateDirectory(Ui.OptionsFile);
				// The finally removes that folder even when an assertion fails, so later tests can
				// write options.xml again.
				try
				{
					List<string> objMessages = Ui.Answering(Ui.Press("OK"), delegate { Ui.Click(objSettings, "BtnResetPref"); });
					Assert.Single(objMessages);
					Assert.StartsWith("Failed Saving Preferences To Disk.", objMessages[0]);
				}
				finally { Directory.Delete(Ui.OptionsFile); }
			});
		}

		[Fact]
		public void LaunchOnStartupAddsAndRemovesTheRunValue()
		{
			Ui.Run(delegate
			{
				frmSettings objSettings = Open();
				// Saving with the box checked adds the Run value; saving again from a fresh dialog
				// with it unchecked deletes it.
				Ui.Field<CheckBoxAdv>(objSettings, "ChkWindowsStart").Checked = true;
				Ui.Click(objSettings, "BtnSave");
				Assert.True(RunValueExists());
				objSettings = Open();
				Ui.Field<CheckBoxAdv>(objSettings, "ChkWindowsStart").Checked = false;
				Ui.Click(objSettings, "BtnSave");
				Assert.False(RunValueExists());
			});
		}

		[Fact]
		public void LaunchOnStartupAddsItsValueBesideOtherPrograms()
		{
			Ui.Run(delegate
			{
				using(RegistryKey objKey = Registry.CurrentUser.OpenSubKey(Ui.RunKey, true))
				{
					// Another program's value already in the key must not stop the program's own
					// value from being added.
					objKey.SetValue("Other Program", "/usr/bin/other");
				}
				frmSettings objSettings = Open();
				Ui.Field<CheckBoxAdv>(objSettings, "ChkWindowsStart").Checked = true;
				Ui.Click(objSettings, "BtnSave");
				Assert.True(RunValueExists());
			});
		}

		[Fact]
		public void ShortcutKeyListGreysOutWithItsCheckBox()
		{
			Ui.Run(delegate
			{
				frmSettings objSettings = Open();
				GroupBox objKeys = Ui.Field<GroupBox>(objSettings, "GrpShortCutKeys");
				// The group starts disabled because Ui.Run turns shortcut keys off.
				Assert.False(objKeys.Enabled);
				Ui.Field<CheckBoxAdv>(objSettings, "ChkEnableWindowsShortcutKeys").Checked = true;
				Assert.True(objKeys.Enabled);
			});
		}

		[Fact]
		public void StayOnTopLoadsAsSaved()
		{
			Ui.Run(delegate
			{
				Settings.AlwaysOnTop = true;
				frmSettings objSettings = Open();
				Assert.True(Ui.Field<CheckBoxAdv>(objSettings, "ChkstayOnTop").Checked);
				Ui.Click(objSettings, "BtnSave");
				Assert.True(Settings.AlwaysOnTop);
				Assert.Equal("True", Option("StayOnTop"));
			});
		}

		[Fact]
		public void OpacityLoadsAsSaved()
		{
			Ui.Run(delegate
			{
				// Converting to a trackbar percent must round, not truncate. In doubles 0.29 * 100
				// is 28.999999999999996, 0.57 * 100 is 56.99999999999999 and 0.58 * 100 is
				// 57.99999999999999, so truncating would give 28, 56 and 57.
				foreach(int iPercent in new[] { 29, 57, 58 })
				{
					Settings.Opacity = iPercent / 100.0;
					frmSettings objSettings = Open();
					Assert.Equal(iPercent, Ui.Field<TrackBarEx>(objSettings, "TrackerBarOpacity").Value);
					objSettings.Dispose();
				}
			});
		}

		/// <summary>
		/// Makes an answer for the default size dialog that types a width and a height and then
		/// clicks the named button.
		/// </summary>
		private static Action<Form> SizeAnswer(int piWidth, int piHeight, string ptButton)
		{
			return delegate(Form pobjForm)
			{
				Ui.Field<NumericUpDownExt>(pobjForm, "TxtNoteWidth").Value = piWidth;
				Ui.Field<NumericUpDownExt>(pobjForm, "TxtNoteHeight").Value = piHeight;
				Ui.Click(pobjForm, ptButton);
			};
		}

		[Fact]
		public void DefaultSizeReachesSettingsOptionsAndNewNotes()
		{
			Ui.Run(delegate
			{
				frmSettings objSettings = Open();
				Ui.Field<TabControlAdv>(objSettings, "TabSettings").SelectedIndex = 1;
				// OK stores the size in Settings at once, before the preferences themselves are
				// saved.
				Ui.Answering(SizeAnswer(300, 200, "BtnOK"), delegate { Ui.Click(objSettings, "BtnDefaultSize"); });
				Assert.Equal(new Size(300, 200), new Size(Settings.NoteWidth, Settings.NoteHeight));
				// Cancel discards 400 by 300 and leaves the earlier 300 by 200.
				Ui.Answering(SizeAnswer(400, 300, "BtnCancel"), delegate { Ui.Click(objSettings, "BtnDefaultSize"); });
				Assert.Equal(new Size(300, 200), new Size(Settings.NoteWidth, Settings.NoteHeight));
				Ui.Click(objSettings, "BtnSave");
				Assert.Equal("300", Option("DefaultNoteWidth"));
				Assert.Equal("200", Option("DefaultNoteHeight"));
				using(frmMain objMain = new frmMain())
				{
					// A note made after saving takes the new default size.
					Assert.Equal(new Size(300, 200), NoteTests.NewNote(objMain).Size);
				}
			});
		}
	}
}
