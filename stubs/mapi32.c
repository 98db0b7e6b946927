/* Stand-in for the user's mail program behind Simple MAPI (mapi32.dll). Mono loads it as
 * libmapi32.so. MAPISendMail writes the message it is handed, subject and body, to a new file in
 * the folder named by the environment variable GEEKNOTES_OUTBOX, and returns success; when the
 * folder is not set or the file can't be written it returns MAPI_E_FAILURE. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <time.h>
#include <fcntl.h>
#include <unistd.h>
#include <errno.h>

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2

typedef struct
{
	uint32_t ulReserved;
	char *lpszSubject;
	char *lpszNoteText;
	char *lpszMessageType;
	char *lpszDateReceived;
	char *lpszConversationID;
	uint32_t flFlags;
	void *lpOriginator;
	uint32_t nRecipCount;
	void *lpRecips;
	uint32_t nFileCount;
	void *lpFiles;
} MapiMessage;

uint32_t MAPISendMail(uintptr_t lhSession, uintptr_t ulUIParam, MapiMessage *lpMessage, uint32_t flFlags, uint32_t ulReserved)
{
	static int iCount = 0;
	const char *tOutbox = getenv("GEEKNOTES_OUTBOX");
	char tPath[4096];
	int iFile = -1;
	FILE *objFile;
	if (tOutbox == NULL || *tOutbox == '\0' || lpMessage == NULL) return MAPI_E_FAILURE;
	/* A name no other message has: the time, this process and a running count. */
	while (iFile < 0)
	{
		snprintf(tPath, sizeof tPath, "%s/%ld-%d-%d.eml", tOutbox, (long)time(NULL), (int)getpid(), ++iCount);
		iFile = open(tPath, O_WRONLY | O_CREAT | O_EXCL, 0644);
		if (iFile < 0 && errno != EEXIST) return MAPI_E_FAILURE;
	}
	objFile = fdopen(iFile, "w");
	if (objFile == NULL) { close(iFile); return MAPI_E_FAILURE; }
	fprintf(objFile, "Subject: %s\n\n%s\n", lpMessage->lpszSubject ? lpMessage->lpszSubject : "",
		lpMessage->lpszNoteText ? lpMessage->lpszNoteText : "");
	return fclose(objFile) == 0 ? SUCCESS_SUCCESS : MAPI_E_FAILURE;
}
