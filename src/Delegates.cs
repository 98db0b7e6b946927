namespace GeekNotes
{
	// Raised by a note with itself: NoteCreated when it is first saved (or its title or priority
	// changes), NoteDeleted when its files are removed.
	internal delegate void NoteCreatedHandler( frmNote pobjNote );
	internal delegate void NoteDeletedHandler( frmNote pobjNote );
}//eon
