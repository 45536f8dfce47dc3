/* STAND-IN for the Windows cash drawer library Drawcash.dll (OpenDriverCash2), which
 * Tools.DriverCashHelper calls through DllImport and Mono on Linux lacks. Mapped by the dllmap in
 * Tools.dll.config. Instead of sending the five codes (ESC p ...) through the printer to the drawer,
 * it appends one line per opening, "time code1,code2,code3,code4,code5 printerName", to the file
 * named by env CALRIVO_DRAWCASH_LOG, or Drawcash.log in the working directory. */
#include <stdio.h>
#include <stdlib.h>
#include <time.h>

/* Returns 1 (TRUE) when the opening was recorded, 0 when the log file cannot be written. */
int OpenDriverCash2(int code1, int code2, int code3, int code4, int code5, const char *printerName)
{
    const char *path = getenv("CALRIVO_DRAWCASH_LOG");
    char stamp[32];
    time_t now = time(NULL);
    FILE *f = fopen(path && *path ? path : "Drawcash.log", "a");
    if (!f) return 0;
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&now));
    fprintf(f, "%s %d,%d,%d,%d,%d %s\n", stamp, code1, code2, code3, code4, code5, printerName ? printerName : "");
    fclose(f);
    return 1;
}
