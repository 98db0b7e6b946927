/*
 * Checks that the uninstall step clears what the program leaves behind. The test plants the
 * program's Run value beside an unrelated one and fills Help, Notes and Tasks folders next to the
 * assembly under test. It also writes an options file whose NoteStorageDir points at a temporary
 * folder holding one note. It then calls OnBeforeUninstall by reflection and answers No to the
 * single prompt. Afterwards only the unrelated Run value may remain, the three folders must be
 * gone and the storage folder must be empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace GeekNotes.Tests
{
	public class InstallTests
	{
		[Fact]
		public void UninstallRemovesTheRunValueAndTheFoldersBesideTheProgram()
		{
			Ui.Run(delegate
			{
				string tFolder = Path.GetDirectoryName(typeof(InstallActions).Assembly.Location);
				using(RegistryKey objKey = Registry.CurrentUser.OpenSubKey(Ui.RunKey, true))
				{
					objKey.SetValue(Settings.UninstallKeyName, Path.Combine(tFolder, "GeekNotes.exe"));
					objKey.SetValue("Other Program", "/usr/bin/other");
				}
				foreach(string tName in new[] { "Help", "Notes", "Tasks" })
				{
					Directory.CreateDirectory(Path.Combine(tFolder, tName));
					File.WriteAllText(Path.Combine(tFolder, tName, "kept.txt"), tName);
				}
				string tStorage = Path.Combine(Path.GetTempPath(), "GeekNotesStorage");
				Directory.CreateDirectory(tStorage);
				File.WriteAllText(Path.Combine(tStorage, "note.xml"), "note");
				string tOptions = Path.Combine(tFolder, "options.xml");
				File.WriteAllText(tOptions, "<Options><NoteStorageDir>" + tStorage + "</NoteStorageDir></Options>");
				List<string> objMessages = Ui.Answering(Ui.Press("No"), delegate
				{
					// As installutil /u runs it.
					Ui.Call(new InstallActions(), "OnBeforeUninstall", new Hashtable());
				});
				Assert.Equal(new[] { "Preserve Settings Files And Saved Notes?" }, objMessages);
				using(RegistryKey objKey = Registry.CurrentUser.OpenSubKey(Ui.RunKey))
				{
					Assert.Equal(new[] { "Other Program" }, objKey.GetValueNames());
				}
				foreach(string tName in new[] { "Help", "Notes", "Tasks" })
				{
					Assert.False(Directory.Exists(Path.Combine(tFolder, tName)), tName);
				}
				// The storage folder lies outside the program folder, so the uninstall can only
				// find and empty it by reading NoteStorageDir from the options file.
				Assert.Empty(Directory.GetFiles(tStorage));
				Directory.Delete(tStorage);
				File.Delete(tOptions);
			});
		}
	}
}
