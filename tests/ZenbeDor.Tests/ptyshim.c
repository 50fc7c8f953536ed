/* Preloaded under Mono so a SerialPort can open a pseudo-terminal: the modem-line ioctls a pty refuses report no lines. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <asm/ioctls.h>
int ioctl(int fd, unsigned long req, void *arg) {
    int (*real)(int, unsigned long, void *) = dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    if (r == -1 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET)) { if (req == TIOCMGET) *(int *)arg = 0; return 0; }
    return r;
}
