/* Stand-in for Windows' user32 AnimateWindow, which StNotepadForm calls through [DllImport("user32")]
   when it closes. Mono finds this libuser32.so beside StNotepad.exe; the window closes as usual. */
int AnimateWindow(void *hwnd, int time, int flags) { return 1; }
