using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GeekNotes.Tests
{
	/// <summary>
	/// Helpers: a clean state for each test, a thread of its own for the windows, private fields
	/// of the forms, and answers to the dialogs a job opens.
	/// </summary>
	static class Ui
	{
		public const string RunKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
		public static string Folder { get { return BaseLogic.GetDirectory(BaseLogic.DirectoryType.Startup).FullName; } }
		public static string NotesFolder { get { return Path.Combine(Folder, "Notes"); } }
		public static string OptionsFile { get { return Path.Combine(Folder, "options.xml"); } }

		/// <summary>
		/// Runs a test on a new thread, so that its windows and quit message stay its own, with no
		/// notes, options or Run values saved and the settings at their first values. Under dotnet
		/// test the program's startup folder is the test host's.
		/// </summary>
		public static void Run(Action pobjTest)
		{
			Clean();
			Exception objFailure = null;
			Thread objThread = new Thread(delegate()
			{
				try { pobjTest(); }
				catch(Exception ex) { objFailure = ex; }
				finally
				{
					foreach(Form objForm in new List<Form>(OpenForms())) objForm.Dispose();
				}
			});
			objThread.SetApartmentState(ApartmentState.STA);
			objThread.Start();
			objThread.Join();
			Clean();
			if(objFailure != null) throw new Exception(objFailure.Message, objFailure);
		}

		private static void Clean()
		{
			foreach(string tFolder in new[] { NotesFolder, Path.Combine(Folder, "Help"), Path.Combine(Folder, "Tasks") })
			{
				if(Directory.Exists(tFolder)) Directory.Delete(tFolder, true);
			}
			File.Delete(OptionsFile);
			using(RegistryKey objKey = Registry.CurrentUser.CreateSubKey(RunKey))
			{
				foreach(string tName in new[] { Application.ProductName, Settings.UninstallKeyName, "Other Program" }) objKey.DeleteValue(tName, false);
			}
			Settings.ResetProperties();
			Settings.ShortCutKeysEnabled = false;
			Settings.ShowSplashScreen = false;
			Settings.NoteWidth = 250;
			Settings.NoteHeight = 120;
		}

		public static IEnumerable<Form> OpenForms()
		{
			foreach(Form objForm in Application.OpenForms) yield return objForm;
		}

		public static T Field<T>(object pobjOwner, string ptName)
		{
			return (T)pobjOwner.GetType().GetField(ptName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pobjOwner);
		}

		public static object Call(object pobjOwner, string ptName, params object[] paArgs)
		{
			return pobjOwner.GetType().GetMethod(ptName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pobjOwner, paArgs);
		}

		public static void Click(object pobjOwner, string ptName)
		{
			object objButton = Field<object>(pobjOwner, ptName);
			if(objButton is ToolStripItem) ((ToolStripItem)objButton).PerformClick();
			else ((Button)objButton).PerformClick();
		}

		/// <summary>
		/// Runs an action that opens modal windows; each one is handed to the answer, which closes
		/// it. Returns the text of each message box shown.
		/// </summary>
		public static List<string> Answering(Action<Form> pobjAnswer, Action pobjAction)
		{
			List<string> objMessages = new List<string>();
			System.Windows.Forms.Timer objTimer = new System.Windows.Forms.Timer();
			objTimer.Interval = 50;
			objTimer.Tick += delegate
			{
				foreach(Form objForm in OpenForms())
				{
					if(objForm.Modal && objForm.Visible && objForm.Tag == null)
					{
						objForm.Tag = "answered";
						FieldInfo objText = objForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						if(objText != null) objMessages.Add((string)objText.GetValue(objForm));
						pobjAnswer(objForm);
						return;
					}
				}
			};
			objTimer.Start();
			try { pobjAction(); }
			finally { objTimer.Dispose(); }
			return objMessages;
		}

		/// <summary>
		/// The answer that presses a window's button by its text, for example "Yes" or "OK".
		/// </summary>
		public static Action<Form> Press(string ptButton)
		{
			return delegate(Form pobjForm)
			{
				foreach(Control objControl in pobjForm.Controls)
				{
					if(objControl is Button && objControl.Text.Replace("&", "") == ptButton)
					{
						((Button)objControl).PerformClick();
						return;
					}
				}
				throw new InvalidOperationException("No button " + ptButton + " on " + pobjForm.Text);
			};
		}
	}
}
