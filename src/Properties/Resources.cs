namespace GeekNotes.Properties
{
	/// <summary>
	/// The program's own bitmaps, read from Properties/Resources.resx.
	/// </summary>
	internal class Resources
	{
		/// <summary>
		/// The base name must match the embedded resource name of Resources.resx, or GetObject
		/// throws MissingManifestResourceException.
		/// </summary>
		private static readonly System.Resources.ResourceManager _objResourceManager =
			new System.Resources.ResourceManager( "GeekNotes.Properties.Resources", typeof( Resources ).Assembly );

		internal static System.Drawing.Bitmap NoteOnTop
		{
			get { return (System.Drawing.Bitmap)_objResourceManager.GetObject( "NoteOnTop" ); }
		}//eop

		internal static System.Drawing.Bitmap NoteNotOnTop
		{
			get { return (System.Drawing.Bitmap)_objResourceManager.GetObject( "NoteNotOnTop" ); }
		}//eop
	}//eoc
}//eon
