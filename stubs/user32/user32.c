/* Stand-in for Windows' user32.dll input injection (keybd_event, mouse_event), which Mono on Linux
   lacks. The build compiles it into libuser32.so beside Absorber.exe. Each call becomes one line on
   standard output, or is appended to the file that USER32_LOG names when that is set. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

static void put(const char *line)
{
    const char *path = getenv("USER32_LOG");
    FILE *out = path ? fopen(path, "a") : stdout;
    if (!out) return;
    fputs(line, out);
    if (out == stdout) fflush(out);
    else fclose(out);
}

unsigned int keybd_event(unsigned char vk, unsigned char scan, unsigned int flags, uintptr_t extra)
{
    char line[64];
    snprintf(line, sizeof line, "keybd_event vk=0x%X flags=0x%X\n", vk, flags);
    put(line);
    return 0;
}

unsigned int mouse_event(int flags, int dx, int dy, int data, intptr_t extra)
{
    char line[96];
    snprintf(line, sizeof line, "mouse_event flags=0x%X dx=%d dy=%d data=%d\n", flags, dx, dy, data);
    put(line);
    return 0;
}
