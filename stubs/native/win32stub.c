/*
 * Stand-in for the Windows DLL entry points the toolbar calls (User32, winmm, shell32.dll,
 * advapi32.dll), for Mono off Windows; src/App.config maps those DLL names here with dllmap
 * (os="!windows"). It answers from the X window system the program runs on; there is no sound
 * device, so PlaySound only says on standard error what it would play.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <pthread.h>
#include <X11/Xlib.h>

#define WM_CLOSE 0x0010
#define TVM_SETITEMA 0x110D
#define TVM_GETITEMSTATE 0x1127
#define TVM_SETITEMW 0x113F
#define TVIS_UNCHECKED 0x1000
#define MAX_ITEMS 4096

typedef struct { uint32_t mask; intptr_t hItem; uint32_t state; uint32_t stateMask; } TVITEM;

static Display *g_display;
static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static XErrorHandler g_oldHandler;
static struct { intptr_t hwnd, item; uint32_t state; } g_items[MAX_ITEMS];
static int g_nItems;

static int IgnoreError(Display *d, XErrorEvent *e) { return 0; }

/* Errors on this library's own requests (a window that is gone) are ignored while it works. */
static Display *Begin(void)
{
	pthread_mutex_lock(&g_lock);
	if (!g_display)
		g_display = XOpenDisplay(NULL);
	if (g_display)
		g_oldHandler = XSetErrorHandler(IgnoreError);
	return g_display;
}

static void End(void)
{
	if (g_display) {
		XSync(g_display, False);
		XSetErrorHandler(g_oldHandler);
	}
	pthread_mutex_unlock(&g_lock);
}

intptr_t GetFocus(void)
{
	Window w = None;
	int revert;
	Display *d = Begin();
	if (d)
		XGetInputFocus(d, &w, &revert);
	End();
	return (w == PointerRoot) ? 0 : (intptr_t)w;
}

/* Fills a RECT: left, top, right, bottom in screen coordinates. */
int GetWindowRect(intptr_t hwnd, int32_t *rect)
{
	Window root, child;
	int x, y, nOk = 0;
	unsigned int w, h, border, depth;
	Display *d = Begin();
	if (d && hwnd && XGetGeometry(d, (Window)hwnd, &root, &x, &y, &w, &h, &border, &depth)
		&& XTranslateCoordinates(d, (Window)hwnd, root, 0, 0, &x, &y, &child)) {
		rect[0] = x;
		rect[1] = y;
		rect[2] = x + (int)w;
		rect[3] = y + (int)h;
		nOk = 1;
	}
	End();
	return nOk;
}

intptr_t GetParent(intptr_t hwnd)
{
	Window root = None, parent = None, *children = NULL;
	unsigned int n;
	Display *d = Begin();
	if (d && hwnd && XQueryTree(d, (Window)hwnd, &root, &parent, &children, &n) && children)
		XFree(children);
	End();
	return (parent == root) ? 0 : (intptr_t)parent;
}

/* Only WM_CLOSE is known: the window is asked to close as a window manager's close button does. */
intptr_t PostMessage(intptr_t hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
	XEvent e;
	int nOk = 0;
	Display *d;
	if (msg != WM_CLOSE || !hwnd)
		return 0;
	d = Begin();
	if (d) {
		memset(&e, 0, sizeof(e));
		e.xclient.type = ClientMessage;
		e.xclient.window = (Window)hwnd;
		e.xclient.message_type = XInternAtom(d, "WM_PROTOCOLS", False);
		e.xclient.format = 32;
		e.xclient.data.l[0] = XInternAtom(d, "WM_DELETE_WINDOW", False);
		e.xclient.data.l[1] = CurrentTime;
		nOk = XSendEvent(d, (Window)hwnd, False, NoEventMask, &e) != 0;
	}
	End();
	return nOk;
}

/* Tree items keep the state they are given; an item never set is an unchecked check box item. */
intptr_t SendMessage(intptr_t hwnd, int msg, intptr_t wParam, void *lParam)
{
	int i;
	intptr_t nResult = 0;
	TVITEM *pItem = (TVITEM *)lParam;
	intptr_t item = (msg == TVM_GETITEMSTATE) ? wParam : (pItem ? pItem->hItem : 0);
	if (msg != TVM_GETITEMSTATE && msg != TVM_SETITEMA && msg != TVM_SETITEMW)
		return 0;
	pthread_mutex_lock(&g_lock);
	for (i = 0; i < g_nItems; i++)
		if (g_items[i].hwnd == hwnd && g_items[i].item == item)
			break;
	if (msg == TVM_GETITEMSTATE) {
		nResult = (i < g_nItems) ? g_items[i].state : TVIS_UNCHECKED;
	} else if (i < MAX_ITEMS) {
		if (i == g_nItems) {
			g_items[i].hwnd = hwnd;
			g_items[i].item = item;
			g_items[i].state = TVIS_UNCHECKED;
			g_nItems++;
		}
		g_items[i].state = (g_items[i].state & ~pItem->stateMask) | (pItem->state & pItem->stateMask);
		nResult = 1;
	}
	pthread_mutex_unlock(&g_lock);
	return nResult;
}

int PlaySound(const char *pszSound, void *hmod, uint32_t fdwSound)
{
	char szPath[4096];
	char *p;
	if (!pszSound)
		return 1;
	snprintf(szPath, sizeof(szPath), "%s", pszSound);
	for (p = szPath; *p; p++)
		if (*p == '\\')
			*p = '/';
	if (access(szPath, R_OK) != 0)
		return 0;
	fprintf(stderr, "PlaySound: %s\n", szPath);
	return 1;
}

void SHAddToRecentDocs(uint32_t uFlags, const void *pv)
{
}

int64_t RegOpenKey(uint32_t key, const char *subKey, uint32_t *phResult)
{
	if (phResult)
		*phResult = key;
	return 0;
}

int64_t RegNotifyChangeKeyValue(uint32_t key, int watchSubTree, uint32_t filter, int64_t hEvent, int async)
{
	return 0;
}
