// Stand-in for Syncfusion's Windows Forms library (namespace Syncfusion.Windows.Forms): only the
// members GeekNotes calls, built on the standard Windows Forms controls.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	public enum ButtonAppearance { Metro }
	public enum ButtonAdvBorderStyle { None }
	public enum VisualStyle { Office2003 }

	/// <summary>
	/// A dialog form in the Office look; here a plain form.
	/// </summary>
	public class Office2007Form : Form
	{
	}//eoc

	public class ButtonAdv : Button
	{
		private ButtonAppearance _eAppearance;
		private ButtonAdvBorderStyle _eBorderStyleAdv;
		/// <summary>
		/// Metro is the flat look.
		/// </summary>
		public ButtonAppearance Appearance
		{
			get { return _eAppearance; }
			set { _eAppearance = value; FlatStyle = FlatStyle.Flat; }
		}//eop
		public bool UseVisualStyle
		{
			get { return UseVisualStyleBackColor; }
			set { UseVisualStyleBackColor = value; }
		}//eop
		/// <summary>
		/// None draws the button without a border.
		/// </summary>
		public ButtonAdvBorderStyle BorderStyleAdv
		{
			get { return _eBorderStyleAdv; }
			set { _eBorderStyleAdv = value; FlatStyle = FlatStyle.Flat; FlatAppearance.BorderSize = 0; }
		}//eop
	}//eoc

	/// <summary>
	/// Asks the user for a folder; DirectoryPath is the folder picked.
	/// </summary>
	public class FolderBrowser
	{
		public string Description { get; set; }
		public string DirectoryPath { get; set; }
		public DialogResult ShowDialog()
		{
			using( FolderBrowserDialog dlgFolder = new FolderBrowserDialog() )
			{
				dlgFolder.Description = Description;
				dlgFolder.SelectedPath = DirectoryPath ?? string.Empty;
				DialogResult eResult = dlgFolder.ShowDialog();
				if( eResult == DialogResult.OK )
				{
					DirectoryPath = dlgFolder.SelectedPath;
				}//end if
				return eResult;
			}//end using
		}//eom
	}//eoc
}//eon
