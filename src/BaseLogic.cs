/*
 * Static helpers for a WinForms notes program. They add or remove the program's entry in the
 * Windows Run registry key, for the current user or for the whole machine. They also resolve the
 * startup, notes and tasks folders, open the compiled help file at a chosen topic, and read
 * appSettings values. The Manage*Startup methods pass Application.ProductName as the value name
 * and the entry assembly's path as the data to the Add and Remove key helpers. GetDirectory reads
 * parent folders from Settings and appends a fixed subfolder, and LaunchHelp builds its path from
 * that method's Startup case.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using System.Runtime.InteropServices;
using Microsoft.Win32;
namespace GeekNotes
{
    /// <summary>
    /// Every member is static except the strict GetConfigKey overload, so an instance is only
    /// needed for that one lookup.
    /// </summary>
    class BaseLogic
    {
        #region Enumerations
        /// <summary>
        /// Chooses the folder GetDirectory resolves: Startup is the program folder itself, while
        /// Notes and Tasks are subfolders created under the paths held in Settings.
        /// </summary>
        public enum DirectoryType { Startup, Notes, Tasks }
        /// <summary>
        /// Chooses the help topic LaunchHelp opens; All has no case in its switch, so it opens the
        /// help file at its default page.
        /// </summary>
        public enum HelpType { All, NoteFeatures, Preferences }
        #endregion
        #region Methods
        #region Shared
        /// <summary>
        /// Win32 call that stops drawing of the given window until it is called again with a zero
        /// handle, which lets several changes appear at once.
        /// </summary>
        [DllImport( "user32.dll" )]
        public static extern bool LockWindowUpdate( long windowHandle );
        /// <summary>
        /// True writes a current-user Run value named after the product, holding the full path of
        /// the entry assembly, so Windows starts the program at that user's logon. False deletes
        /// that value, and a value that is already gone is not an error.
        /// </summary>
        public static void ManageCurrentUserStartup( bool pbAdd )
        {
            if( pbAdd )
            {
                AddCurrentKey( Application.ProductName, System.Reflection.Assembly.GetEntryAssembly().Location );
            }//end if
            else
            {
                RemoveCurrentKey( Application.ProductName );
            }//end else
        }//eom
        /// <summary>
        /// Same as ManageCurrentUserStartup but for the machine-wide Run key, which affects every
        /// user and generally needs administrator rights; registry exceptions reach the caller.
        /// </summary>
        public static void ManageLocalUserStartup( bool pbAdd )
        {
            if( pbAdd )
            {
                AddLocalKey( Application.ProductName, System.Reflection.Assembly.GetEntryAssembly().Location );
            }//end if
            else
            {
                RemoveLocalKey( Application.ProductName );
            }//end else
        }//eom
        /// <summary>
        /// The key is opened writable just to read it. True when the Run key holds a value named
        /// Name. Any exception, including a missing key, gives false.
        /// </summary>
        public static bool CurrentKeyValuExists( string Name)
        {
            try
            {
                using( RegistryKey objRegistryKey = Registry.CurrentUser.OpenSubKey( "Software\\Microsoft\\Windows\\CurrentVersion\\Run", true ) )
                {
                    return objRegistryKey.GetValue( Name ) != null;
                }
            }
            catch
            {
                return false;
            }
        }//eom
        /// <summary>
        /// Machine-wide counterpart of CurrentKeyValuExists with the same rules: any exception,
        /// including a Run key that cannot be opened, yields false.
        /// </summary>
        public static bool LocalKeyValuExists( string Name )
        {
            try
            {
                using( RegistryKey objRegistryKey = Registry.LocalMachine.OpenSubKey( "Software\\Microsoft\\Windows\\CurrentVersion\\Run", true ) )
                {
                    return objRegistryKey.GetValue( Name ) != null;
                }
            }
            catch
            {
                return false;
            }
        }//eom
        /// <summary>
        /// Creates or overwrites the value Name with Path. Nothing is caught, so a failure to open
        /// or write the key goes to the caller, while the using block still closes the key handle.
        /// </summary>
        public static void AddCurrentKey( string Name, string Path )
        {
            using( RegistryKey objRegistryKey = Registry.CurrentUser.OpenSubKey( "Software\\Microsoft\\Windows\\CurrentVersion\\Run", true ) )
            {
                objRegistryKey.SetValue( Name, Path );
            }//end using
        }//eom
        /// <summary>
        /// Passing false to DeleteValue makes a missing value a no-op instead of an exception, so
        /// removing twice is harmless.
        /// </summary>
        public static void RemoveCurrentKey( string Name )
        {
            using( RegistryKey objRegistryKey = Registry.CurrentUser.OpenSubKey( "Software\\Microsoft\\Windows\\CurrentVersion\\Run", true ) )
            {
                objRegistryKey.DeleteValue( Name, false );
            }//end using
        }//eom
        /// <summary>
        /// Writes under the machine-wide Run key, which generally needs administrator rights; any
        /// error propagates to the caller.
        /// </summary>
        public static void AddLocalKey( string Name, string Path )
        {
            using( RegistryKey objRegistryKey = Registry.LocalMachine.OpenSubKey( "Software\\Microsoft\\Windows\\CurrentVersion\\Run", true ) )
            {
                objRegistryKey.SetValue( Name, Path );
            }//end using
        }//eom
        /// <summary>
        /// Same no-op rule for a missing value as RemoveCurrentKey, applied to the machine-wide
        /// key.
        /// </summary>
        public static void RemoveLocalKey( string Name )
        {
            using( RegistryKey objRegistryKey = Registry.LocalMachine.OpenSubKey( "Software\\Microsoft\\Windows\\CurrentVersion\\Run", true ) )
            {
                objRegistryKey.DeleteValue( Name, false );
            }//end using
        }//eom
        /// <summary>
        /// Returns the folder for peType, creating Notes or Tasks when absent. For example, a
        /// TasksDirectory of C:\Data or C:\Data\ both resolve to C:\Data\Tasks, because the
        /// separator is only added when missing. Settings' own field initializers call this with
        /// Startup, so that branch reads only Application.StartupPath and never a Settings member.
        /// </summary>
        public static DirectoryInfo GetDirectory( DirectoryType peType )
        {
            string tDir = Application.StartupPath;
            string tSubDir = string.Empty;
            switch( peType )
            {
                case DirectoryType.Startup:
                    return new DirectoryInfo( tDir );
                case DirectoryType.Tasks:
                    if( Settings.TasksDirectory.EndsWith( Path.DirectorySeparatorChar.ToString() ) )
                    {
                        tSubDir = Settings.TasksDirectory + "Tasks";
                    }//end if
                    else
                    {
                        tSubDir = Settings.TasksDirectory + Path.DirectorySeparatorChar + "Tasks";
                    }//end else
                    if( Directory.Exists( tSubDir ) == false )
                    {
                        return Directory.CreateDirectory( tSubDir );
                    }//end if
                    else
                    {
                        return new DirectoryInfo( tSubDir );
                    }//end else
                case DirectoryType.Notes:
                    if( Settings.NotesDirectory.EndsWith( Path.DirectorySeparatorChar.ToString() ) )
                    {
                        tSubDir = Settings.NotesDirectory + "Notes";
                    }//end if
                    else
                    {
                        tSubDir = Settings.NotesDirectory + Path.DirectorySeparatorChar + "Notes";
                    }//end else
                    if( Directory.Exists( tSubDir ) == false )
                    {
                        return Directory.CreateDirectory( tSubDir );
                    }//end if
                    else
                    {
                        return new DirectoryInfo( tSubDir );
                    }//end else
                // Reached only by a value cast to DirectoryType outside its three members, which
                // yields null.
                default:
                    return null;
            }//eos
        }//eom
        #endregion
        #region Logic
        /// <summary>
        /// Builds the help file path from the startup folder, picks a topic from peType, and hands
        /// both to Help.ShowHelp for pobjControlForHelp. Every failure ends in a message box, so
        /// callers never see an exception.
        /// </summary>
        public static void LaunchHelp( Control pobjControlForHelp, HelpType peType )
        {
            string tBasePath = string.Empty;
            string tSubPath = "Help";
            string tHelpFileToOpen = string.Empty;
            string tHelpFileName = "GeekNotesHelp.chm";
            try
            {
                // For example, a startup folder of C:\App gives C:\App\Help\, and the help file is
                // then looked for as C:\App\Help\GeekNotesHelp.chm.
                if( GetDirectory( DirectoryType.Startup ).FullName.EndsWith( Path.DirectorySeparatorChar.ToString() ) )
                {
                    tBasePath = GetDirectory( DirectoryType.Startup ).FullName +
                        tSubPath + Path.DirectorySeparatorChar;
                }//end if
                else
                {
                    tBasePath = GetDirectory( DirectoryType.Startup ).FullName +
                        Path.DirectorySeparatorChar + tSubPath + Path.DirectorySeparatorChar;
                }//end else
                switch( peType )
                {
                    case HelpType.NoteFeatures:
                        tHelpFileToOpen = "NewNoteFeatures.htm#NewNote";
                        break;
                    case HelpType.Preferences:
                        tHelpFileToOpen = "PreferencesGeneral.html#GeneralPreferences";
                        break;
                }//eos
                // A missing help file is reported to the user instead of thrown, and nothing is
                // opened.
                if( File.Exists( tBasePath + tHelpFileName ) == false )
                {
                    MessageBox.Show( "Help Has Not Been Installed.  Please Contact support@vendor.example Or www.vendor.example To Download A Later Version", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
                }//end if
                else
                {
                    // An empty topic means HelpType.All, so the file opens without navigating to a
                    // topic.
                    if( tHelpFileToOpen.Length > 0 )
                    {
                        Help.ShowHelp( pobjControlForHelp, tBasePath + tHelpFileName, HelpNavigator.Topic, tHelpFileToOpen );
                    }//end if
                    else
                    {
                        Help.ShowHelp( pobjControlForHelp, tBasePath + tHelpFileName );
                    }//end else
                }//end else
            }//end try
            catch( Exception ex )
            {
                // Any error from building the path or from Help.ShowHelp is shown to the user and
                // not rethrown.
                MessageBox.Show( "Failed Launching Help Due To: " + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }//end catch
        }//eom
        #endregion
        #region Configuration
        /// <summary>
        /// Strict lookup that returns the value only when it is non-empty. It throws when the key
        /// is absent or empty, and throws with a different message when appSettings has no entries
        /// at all.
        /// </summary>
        public string GetConfigKey( string Key )
        {
            if( ConfigurationManager.AppSettings.Count > 0 )
            {
                if( !string.IsNullOrEmpty( ConfigurationManager.AppSettings[Key] ) )
                {
                    return ConfigurationManager.AppSettings[Key];
                }//end if
                else
                {
                    throw new Exception( "Missing Key or No Value Defined" );
                }//end else
            }//end if
            else
            {
                throw new Exception( "No Configuration File Associated With Project" );
            }//end else
        }//eom
        /// <summary>
        /// Lenient lookup that returns Default when appSettings is empty or the value is missing or
        /// empty, so an empty configured string never reaches the caller.
        /// </summary>
        public static string GetConfigKey( string Key, string Default )
        {
            if( ConfigurationManager.AppSettings.Count > 0 )
            {
                if( !string.IsNullOrEmpty( ConfigurationManager.AppSettings[Key] ) )
                {
                    return ConfigurationManager.AppSettings[Key];
                }//end if
                else
                {
                    return Default;
                }//end else
            }//end if
            else
            {
                return Default;
            }//end else
        }//eom
        #endregion
        #endregion
    }//eoc
}//eon
