/* Stand-in for user32.dll: ReleaseCapture, which Mono lacks. Being found first, it also answers
   SendMessage, as Mono's own stand-in (libMonoSupportW) does: nothing sent, 0 returned. */
int ReleaseCapture(void) { return 1; }
int SendMessage(void *hWnd, int msg, int wParam, int lParam) { return 0; }
