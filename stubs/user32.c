/* Stand-in for the Windows window manager (user32.dll): the few calls GeekNotes makes, kept in
 * this process's memory. Mono loads it as libuser32.so. RegisterHotKey only records the keys: no
 * window manager here sends WM_HOTKEY, so no key press is ever delivered. */
#include <stdint.h>

#define MAX_ENTRIES 256

static int64_t lLockedWindow = 0;
static struct { intptr_t hWnd; int32_t iIndex; int32_t iValue; } aWindowLongs[MAX_ENTRIES];
static int iWindowLongCount = 0;
static struct { intptr_t hWnd; int32_t iId; uint32_t uModifiers; uint32_t uKey; } aHotKeys[MAX_ENTRIES];
static int iHotKeyCount = 0;

/* One window at a time may be locked; 0 releases the lock. */
int LockWindowUpdate(int64_t hWnd)
{
	if (hWnd == 0) { lLockedWindow = 0; return 1; }
	if (lLockedWindow != 0 && lLockedWindow != hWnd) return 0;
	lLockedWindow = hWnd;
	return 1;
}

static int FindWindowLong(intptr_t hWnd, int32_t iIndex)
{
	for (int i = 0; i < iWindowLongCount; i++)
		if (aWindowLongs[i].hWnd == hWnd && aWindowLongs[i].iIndex == iIndex) return i;
	return -1;
}

int32_t GetWindowLong(intptr_t hWnd, int32_t iIndex)
{
	int i = FindWindowLong(hWnd, iIndex);
	return i < 0 ? 0 : aWindowLongs[i].iValue;
}

/* Returns the previous value, as Windows does. */
int32_t SetWindowLong(intptr_t hWnd, int32_t iIndex, int32_t iNewValue)
{
	int i = FindWindowLong(hWnd, iIndex);
	int32_t iOld = i < 0 ? 0 : aWindowLongs[i].iValue;
	if (i < 0)
	{
		if (iWindowLongCount == MAX_ENTRIES) return 0;
		i = iWindowLongCount++;
		aWindowLongs[i].hWnd = hWnd;
		aWindowLongs[i].iIndex = iIndex;
	}
	aWindowLongs[i].iValue = iNewValue;
	return iOld;
}

/* Fails when the same key combination is already registered, or the id is taken on that window. */
int RegisterHotKey(intptr_t hWnd, int32_t iId, uint32_t uModifiers, uint32_t uKey)
{
	for (int i = 0; i < iHotKeyCount; i++)
		if ((aHotKeys[i].uModifiers == uModifiers && aHotKeys[i].uKey == uKey)
			|| (aHotKeys[i].hWnd == hWnd && aHotKeys[i].iId == iId)) return 0;
	if (iHotKeyCount == MAX_ENTRIES) return 0;
	aHotKeys[iHotKeyCount].hWnd = hWnd;
	aHotKeys[iHotKeyCount].iId = iId;
	aHotKeys[iHotKeyCount].uModifiers = uModifiers;
	aHotKeys[iHotKeyCount].uKey = uKey;
	iHotKeyCount++;
	return 1;
}

int UnregisterHotKey(intptr_t hWnd, int32_t iId)
{
	for (int i = 0; i < iHotKeyCount; i++)
		if (aHotKeys[i].hWnd == hWnd && aHotKeys[i].iId == iId)
		{
			aHotKeys[i] = aHotKeys[--iHotKeyCount];
			return 1;
		}
	return 0;
}
