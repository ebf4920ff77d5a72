/* Stand-in for the PLM client's native smtdm32.dll: its error-handler entry points (ERHNDL_*), which
   switch between showing errors in a dialog (display mode, the default) and keeping them in a buffer,
   and METAINFO_SetUserId, which makes a session go on as another user.
   No PLM core writes into the buffer here, so it stays empty. Built as libsmtdm32.so (and libSmtdm32.dll.so,
   the name callers of "Smtdm32.dll" look for) for Mono. */
char *strdup(const char *s); /* from the C library the process has loaded (built with -nostdlib, no headers needed) */

static int display_mode = 1;
static char buffer[4096];

void ERHNDL_ClearErrorBuffer(void) { buffer[0] = 0; }
void ERHNDL_GetErrorBufferAsPChar(void *unused, char **message) { *message = strdup(buffer); }
void ERHNDL_GetErrDsplMode(void *unused, unsigned char *is_display) { *is_display = (unsigned char)display_mode; }
void ERHNDL_SetErrBufferMode(void *unused) { display_mode = 0; }
void ERHNDL_SetErrDsplMode(void *unused) { display_mode = 1; }

/* The session is a COM pointer to the PLM stand-in's session: its ISmNativeSession (IUnknown-based, one
   method) does the switch. */
typedef struct { unsigned int data1; unsigned short data2, data3; unsigned char data4[8]; } GUID;
static const GUID IID_ISmNativeSession = { 0x6F1D3A52, 0x1E0B, 0x4C7A, { 0x9B, 0x1E, 0x5A, 0x0C, 0x2E, 0x7D, 0x4B, 0x11 } };
typedef int (*QueryInterfaceFn)(void *self, const GUID *iid, void **result);
typedef unsigned int (*ReleaseFn)(void *self);
typedef int (*SetUserIdFn)(void *self, int user_id);

void METAINFO_SetUserId(void *session, int user_id)
{
    void *native = 0;
    if (session == 0 || ((QueryInterfaceFn)(*(void ***)session)[0])(session, &IID_ISmNativeSession, &native) != 0 || native == 0) return;
    ((SetUserIdFn)(*(void ***)native)[3])(native, user_id);
    ((ReleaseFn)(*(void ***)native)[2])(native);
}
