/* Stand-in for Windows' wininet.dll on Linux: Mono loads it as libwininet.so for the program's
   P/Invoke. There is no WinINet session to end here, so the call only reports success. */
int InternetSetOption(void *hInternet, int dwOption, void *lpBuffer, int dwBufferLength)
{
    return 1;
}
