using System;
using System.Runtime.InteropServices;
namespace GeekNotes
{
	/// <summary>
	/// Hands a message to the user's mail program through Simple MAPI. The mail program opens it
	/// as a new message, for the user to address and send.
	/// </summary>
	class MAPI
	{
		#region Simple MAPI
		/// <summary>
		/// Passed by reference as a class, so the field order and types must match Simple MAPI's
		/// MapiMessage structure exactly.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Ansi )]
		private class MapiMessage
		{
			public int ulReserved;
			public string lpszSubject;
			public string lpszNoteText;
			public string lpszMessageType;
			public string lpszDateReceived;
			public string lpszConversationID;
			public int flFlags;
			public IntPtr lpOriginator;
			public int nRecipCount;
			public IntPtr lpRecips;
			public int nFileCount;
			public IntPtr lpFiles;
		}//eoc
		[DllImport( "mapi32.dll", CharSet = CharSet.Ansi )]
		private static extern int MAPISendMail( IntPtr lhSession, IntPtr ulUIParam, MapiMessage lpMessage, int flFlags, int ulReserved );
		private const int MAPI_LOGON_UI = 0x00000001;
		private const int MAPI_DIALOG = 0x00000008;
		private const int SUCCESS_SUCCESS = 0;
		// Simple MAPI's result codes, from MAPI_USER_ABORT (1) on.
		private static readonly string[] _aErrors = { "User Aborted", "General MAPI Failure", "MAPI Login Failure",
			"Disk Full", "Insufficient Memory", "Access Denied", "Unknown Error", "Too Many Sessions", "Too Many Files",
			"Too Many Recipients", "Attachment Not Found", "Attachment Open Failure", "Attachment Write Failure",
			"Unknown Recipient", "Bad Recipient Type", "No Messages", "Invalid Message", "Text Too Large",
			"Invalid Session", "Type Not Supported", "Ambiguous Recipient", "Message In Use", "Network Failure",
			"Invalid Edit Fields", "Invalid Recipients", "Not Supported" };
		#endregion
		#region Methods
		public void Send( string ptSubject, string ptBody )
		{
			MapiMessage objMessage = new MapiMessage();
			objMessage.lpszSubject = ptSubject;
			objMessage.lpszNoteText = ptBody;
			// With no session, MAPI_LOGON_UI lets the mail program ask for a logon, and
			// MAPI_DIALOG opens the message instead of sending it. The unset fields stay zero, so
			// there are no recipients or attachments.
			int iResult = MAPISendMail( IntPtr.Zero, IntPtr.Zero, objMessage, MAPI_LOGON_UI | MAPI_DIALOG, 0 );
			if( iResult != SUCCESS_SUCCESS )
			{
				// Codes 1 to 26 index _aErrors from 0, so code 2 gives "General MAPI Failure"; any
				// other code is shown by number.
				throw new Exception( ( iResult > 0 && iResult <= _aErrors.Length ? _aErrors[iResult - 1] : "MAPI Error " + iResult ) );
			}//end if
		}//eom
		#endregion
	}//eoc
}//eon
