/*
 * Stand-in for a serial cable, part 2 of 2 (part 1 is the socat pty pair in ptypair.sh).
 * Mono's SerialPort sets and reads the modem lines (DTR, RTS) with ioctl; a pseudo-terminal
 * has none and answers ENOTTY, so Open() fails. Loaded with LD_PRELOAD, this library lets
 * those four ioctls succeed on such a device, with no line set. Every other call is unchanged.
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
    void *arg;
    int r;

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    r = real_ioctl(fd, request, arg);
    if (r == -1 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return r;
}
