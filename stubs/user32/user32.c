/* Stands in for the few user32.dll functions the program imports (Program.cs, frmMainInfo.cs).
   Under Mono on X11 there are no Windows messages and no other top-level windows to find:
   nothing is found, nothing is sent, and every call returns 0. */
#include <stdint.h>

int ReleaseCapture(void) { return 0; }
intptr_t SendMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam) { return 0; }
int FindWindow(const char *lpClassName, const char *lpWindowName) { return 0; }
intptr_t ChangeWindowMessageFilter(unsigned message, unsigned dwFlag) { return 0; }
