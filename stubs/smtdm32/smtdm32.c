/* Stand-in for the PLM client's native smtdm32.dll: only its error-handler entry points (ERHNDL_*), which
   switch between showing errors in a dialog (display mode, the default) and keeping them in a buffer.
   No PLM core writes into the buffer here, so it stays empty. Built as libsmtdm32.so for Mono. */
char *strdup(const char *s); /* from the C library the process has loaded (built with -nostdlib, no headers needed) */

static int display_mode = 1;
static char buffer[4096];

void ERHNDL_ClearErrorBuffer(void) { buffer[0] = 0; }
void ERHNDL_GetErrorBufferAsPChar(void *unused, char **message) { *message = strdup(buffer); }
void ERHNDL_GetErrDsplMode(void *unused, unsigned char *is_display) { *is_display = (unsigned char)display_mode; }
void ERHNDL_SetErrBufferMode(void *unused) { display_mode = 0; }
void ERHNDL_SetErrDsplMode(void *unused) { display_mode = 1; }
