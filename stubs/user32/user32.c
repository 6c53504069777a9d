/* Stand-in for the Windows user32.dll (P/Invoke from the parts; see stubs/README.md), built as
   libuser32.so, which Mono finds for "user32.dll". Only the called functions: IsIconic asks whether
   a window is minimised; the host stand-in has no window (handle 0), so nothing is minimised. */
int IsIconic(void *window)
{
    (void)window;
    return 0;
}
