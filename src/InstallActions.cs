/*
 * Hooks into setup through an installer class. After installation it starts the program from its
 * install folder. Before uninstallation it removes a key and then, unless the user chooses to keep
 * data, deletes the Help, Notes and Tasks folders next to the assembly and the files in the note
 * and task storage folders named in options.xml. The constructor attaches both handlers to the
 * installer events, so this work runs only when setup raises them. Each handler catches every
 * exception and shows it in a message box instead of passing it back to setup.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Reflection;
using System.Configuration.Install;
using System.Xml.XPath;


using System.Diagnostics;
namespace GeekNotes
{
    /// <summary>
    /// RunInstaller(true) lets setup tools find and create this class, and creating it runs the
    /// constructor that attaches the handlers.
    /// </summary>
    [RunInstaller(true)]
    public class InstallActions : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Disposed only when Dispose is called with disposing true and the field is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;		
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }        

        /// <summary>
        /// Without these subscriptions neither handler would ever run, because nothing else calls
        /// them.
        /// </summary>
        private void InitializeComponent()
        {							
			this.BeforeUninstall+=new InstallEventHandler(InstallActions_BeforeUninstall);this.AfterInstall+=new InstallEventHandler(InstallActions_AfterInstall);}
        
        public InstallActions()
        {
            InitializeComponent();						
        }
   
        /// <summary>
        /// Folders are located relative to the executing assembly, so the cleanup targets whatever
        /// folder this assembly was installed into.
        /// </summary>
        private void InstallActions_BeforeUninstall(object sender, System.Configuration.Install.InstallEventArgs e)
        {
            string NoteStorageDir = string.Empty;
            string TaskStorageDir = string.Empty;
            try
            {
                // The key is removed before the prompt, so it is gone whatever the user answers.
                if (BaseLogic.CurrentKeyValuExists(Settings.UninstallKeyName))
                {
                    BaseLogic.RemoveCurrentKey(Settings.UninstallKeyName);
                }
                System.Windows.Forms.DialogResult Res = System.Windows.Forms.MessageBox.Show("Preserve Settings Files And Saved Notes?", System.Windows.Forms.Application.ProductName, 
                System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question);
                // Any result other than Yes, including No, starts the deletion.
                if (Res != System.Windows.Forms.DialogResult.Yes)
                {
                    // For an assembly in C:\App, this resolves to C:\App\Help.
                    System.IO.DirectoryInfo HelpDir = new DirectoryInfo(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "Help");
                    if (Directory.Exists(HelpDir.FullName))
                    {
                        string[] Files;
                        Files = Directory.GetFiles(HelpDir.FullName);
                        foreach (string File in Files)
                        {
                            // Each file is checked again before it is deleted.
                            if (System.IO.File.Exists(File))
                            {
                                System.IO.File.Delete(File);
                            }
                        }
                        // Directory.Delete without the recursive flag throws if the folder still
                        // has subfolders. That exception jumps to the catch and skips every later
                        // step.
                        System.IO.Directory.Delete(HelpDir.FullName); 
                    }

                    DirectoryInfo NotesDir = new DirectoryInfo(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "Notes");
                    if (Directory.Exists(NotesDir.FullName))
                    {
                        string[] Files;
                        Files = Directory.GetFiles(NotesDir.FullName);
                        foreach (string File in Files)
                        {
                            if (System.IO.File.Exists(File))
                            {
                                System.IO.File.Delete(File);
                            }
                        }
                        System.IO.Directory.Delete(NotesDir.FullName); 
                    }
                    DirectoryInfo TasksDir = new DirectoryInfo(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "Tasks");
                    if (Directory.Exists(TasksDir.FullName))
                    {
                        string[] Files;
                        Files = Directory.GetFiles(TasksDir.FullName);
                        foreach (string File in Files)
                        {
                            if (System.IO.File.Exists(File))
                            {
                                System.IO.File.Delete(File);
                            }
                        }
                        System.IO.Directory.Delete(TasksDir.FullName); 
                    }
                    // options.xml is read only to find custom storage folders. The file itself is
                    // left in place.
                    string OptFile = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "options.xml";
                    if (System.IO.File.Exists(OptFile))
                    {
                        XPathDocument ReadDoc = new XPathDocument(OptFile);
                        XPathNavigator ReadNav = ReadDoc.CreateNavigator();
                        XPathNodeIterator NodeIter;
                        // Only the first matching node is used. If there is no match, the path
                        // stays empty and the length check below skips it.
                        NodeIter = ReadNav.Select("Options/NoteStorageDir");
                        if (NodeIter.MoveNext())
                        {
                            NoteStorageDir = NodeIter.Current.Value;
                        }
                        // Only files directly inside this folder are deleted. Unlike Help, Notes
                        // and Tasks, the folder and its subfolders remain.
                        if (NoteStorageDir.Length != 0 && Directory.Exists(NoteStorageDir))
                        {
                            string[] Files;
                            Files = Directory.GetFiles(NoteStorageDir);
                            foreach (string File in Files)
                            {
                                if (System.IO.File.Exists(File))
                                {
                                    System.IO.File.Delete(File);
                                }
                            }
                        }
                        // The same lookup and deletion as above, for the task storage setting.
                        NodeIter = ReadNav.Select("Options/TaskStorageDir");
                        if (NodeIter.MoveNext())
                        {
                            TaskStorageDir = NodeIter.Current.Value;
                        }
                        if (TaskStorageDir.Length != 0 && Directory.Exists(TaskStorageDir))
                        {
                            string[] Files;
                            Files = Directory.GetFiles(TaskStorageDir);
                            foreach (string File in Files)
                            {
                                if (System.IO.File.Exists(File))
                                {
                                    System.IO.File.Delete(File);
                                }
                            }
                        }
                    }
                }
                
            }
            catch (Exception Exp)
            {
                // The exception is not rethrown, so the uninstall goes on. Deletions finished
                // before the failure stay done.
                System.Windows.Forms.MessageBox.Show("Error Uninstalling Due To: " + Exp.Message, System.Windows.Forms.Application.ProductName,
                 System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            // Runs after both a normal finish and a caught exception.
            System.Console.WriteLine("Exit Uninstall Method");
        }       
 
        /// <summary>
        /// Starts the installed program as soon as setup reports the install finished.
        /// </summary>
        private void InstallActions_AfterInstall(object sender, System.Configuration.Install.InstallEventArgs e)
        {
            try
            {                
                // Makes the install folder the current directory before the launch.
                System.IO.Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));                
                System.Diagnostics.Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "GeekNotes.exe");
            }
            catch (Exception Exp)
            {
                // A launch failure is only shown to the user. It does not reach setup, so the
                // install itself still counts as finished.
                System.Windows.Forms.MessageBox.Show("Launching Install Due To: " + Exp.Message, System.Windows.Forms.Application.ProductName,
                 System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }               
    }    
}
