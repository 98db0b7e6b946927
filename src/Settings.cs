/*
 * Holds the program's preferences as static fields with default values, shared by every caller for
 * the life of the process; nothing here loads or saves them. Both folder defaults come from
 * BaseLogic.GetDirectory's Startup case when Settings is first used. BaseLogic in turn reads
 * NotesDirectory and TasksDirectory to build the Notes and Tasks subfolders. ResetProperties
 * returns most fields to the same values as the initializers.
 */
using System.Drawing;
namespace GeekNotes
{
    /// <summary>
    /// Every member is static, so a change made anywhere is seen by all later readers.
    /// </summary>
    class Settings
    {
        /// <summary>
        /// Default note size; ResetProperties restores neither dimension, so a changed size
        /// survives a reset.
        /// </summary>
        private static int _iNoteWidth = 250;
        private static int _iNoteHeight = 120;
        private static float _dDefaultFontSize = 8.25f;
        private static string _tDefaultFontName = "Microsoft Sans Serif";
        /// <summary>
        /// Read-only, since UninstallKeyName has no setter; it can only change by editing this
        /// initializer.
        /// </summary>
        private static string _tUninstallKeyName = "Geek Notes";
        /// <summary>
        /// These hold the parent folder, not the final one: GetDirectory appends Notes or Tasks.
        /// Both start as the program's startup folder, resolved once when the class is first used.
        /// </summary>
        private static string _tNotesDirectory = BaseLogic.GetDirectory( BaseLogic.DirectoryType.Startup ).FullName;
        private static string _tTasksDirectory = BaseLogic.GetDirectory( BaseLogic.DirectoryType.Startup ).FullName;
        private static int _iNoteSaveTimerValue = 60;
        private static Color _objNoteBackColor = Color.Yellow;
        private static double _dOpacity = 0.85;
        private static bool _bShowSplashScreen = true;
        private static bool _bRunOnWindowsStart = true;
        private static bool _bAlwaysOnTop = false;
        private static bool _bShortCutKeysEnabled = false;
        private static bool _bShowNoteButtonAndText = false;
        #region Methods
        /// <summary>
        /// Restores font, notes folder, save timer, back color, opacity and the five flags to their
        /// initializer values. NoteWidth, NoteHeight and TasksDirectory keep their current values,
        /// and UninstallKeyName cannot change anyway. The notes folder is recomputed from the
        /// startup folder, so it matches the initializer.
        /// </summary>
        public static void ResetProperties()
        {
            _dDefaultFontSize = 8.25f;
            _tDefaultFontName = "Microsoft Sans Serif";
            _tNotesDirectory = BaseLogic.GetDirectory( BaseLogic.DirectoryType.Startup ).FullName;
            _iNoteSaveTimerValue = 60;
            _objNoteBackColor = Color.Yellow;
            _dOpacity = 0.85;
            _bShowSplashScreen = true;
            _bRunOnWindowsStart = true;
            _bAlwaysOnTop = false;
            _bShortCutKeysEnabled = false;
            _bShowNoteButtonAndText = false;
            
        }
        #endregion
        #region Properties
        public static int NoteWidth
        {
            get
            {
                return _iNoteWidth;
            }//eom
            set
            {
                _iNoteWidth = value;
            }//eom
        }//eop
        public static int NoteHeight
        {
            get
            {
                return _iNoteHeight;
            }//eom
            set
            {
                _iNoteHeight = value;
            }//eom
        }//eop
        public static float DefaultFontSize
        {
            get
            {
                return _dDefaultFontSize;
            }//eom
            set
            {
                _dDefaultFontSize = value;
            }//eom
        }//eop
        public static string DefaultFontName
        {
            get
            {
                return _tDefaultFontName;
            }//eom
            set
            {
                _tDefaultFontName = value;
            }//eom
        }//eop
        public static string UninstallKeyName
        {
            get
            {
                return _tUninstallKeyName;
            }//eom
        }//eop
        /// <summary>
        /// Parent folder for notes; GetDirectory adds a separator only when this value lacks a
        /// trailing one, then appends Notes.
        /// </summary>
        public static string NotesDirectory
        {
            get
            {
                return _tNotesDirectory;
            }//eom
            set
            {
                _tNotesDirectory = value;
            }//eom
        }//eop
        /// <summary>
        /// Parent folder for tasks, treated like NotesDirectory; for example, C:\Data becomes
        /// C:\Data\Tasks.
        /// </summary>
        public static string TasksDirectory
        {
            get
            {
                return _tTasksDirectory;
            }//eom
            set
            {
                _tTasksDirectory = value;
            }//eom
        }//eop
        /// <summary>
        /// Setters in this class store values as given, with no range or null check, so callers
        /// must validate before assigning.
        /// </summary>
        public static int NoteSaveTimerValue
        {
            get
            {
                return _iNoteSaveTimerValue;
            }//eom
            set
            {
                _iNoteSaveTimerValue = value;
            }//eom
        }//eop
        public static Color NoteBackColor
        {
            get
            {
                return _objNoteBackColor;
            }//eom
            set
            {
                _objNoteBackColor = value;
            }//eom
        }//eop
        public static double Opacity
        {
            get
            {
                return _dOpacity;
            }//eom
            set
            {
                _dOpacity = value;
            }//eom
        }//eop
        public static bool ShowSplashScreen
        {
            get
            {
                return _bShowSplashScreen;
            }//eom
            set
            {
                _bShowSplashScreen = value;
            }//eom
        }//eop
        /// <summary>
        /// Only a stored flag; writing or removing the Run registry entry is done by
        /// BaseLogic.ManageCurrentUserStartup or ManageLocalUserStartup, not by this setter.
        /// </summary>
        public static bool RunOnWindowsStart
        {
            get
            {
                return _bRunOnWindowsStart;
            }//eom
            set
            {
                _bRunOnWindowsStart = value;
            }//eom
        }//eop
        public static bool AlwaysOnTop
        {
            get
            {
                return _bAlwaysOnTop;
            }//eom
            set
            {
                _bAlwaysOnTop = value;
            }//eom
        }//eop
        public static bool ShortCutKeysEnabled
        {
            get
            {
                return _bShortCutKeysEnabled;
            }//eom
            set
            {
                _bShortCutKeysEnabled = value;
            }//eom
        }//eop
        public static bool ShowNoteButtonAndText
        {
            get
            {
                return _bShowNoteButtonAndText;
            }//eom
            set
            {
                _bShowNoteButtonAndText = value;
            }//eom
        }//eop
        #endregion
    }//eoc
}//eon
