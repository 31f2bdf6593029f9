/*
 * Stand-in for a serial port's modem lines (LD_PRELOAD library), so that a pseudo-terminal can
 * act as the program's serial port: Mono's SerialPort.Open sets RTS and DTR with ioctl, and a
 * pty refuses those requests with ENOTTY. Here the modem-line requests succeed on a pty (lines
 * read as all low); every other request, and every other failure, passes through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int rc = real_ioctl(fd, request, arg);
    if (rc == -1 && errno == ENOTTY &&
        (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return rc;
}
