/*
 * Stand-in for the modem-control lines of a real serial port (LD_PRELOAD library).
 *
 * Mono's SerialPort.Open() sets DTR and RTS with the ioctls TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC.
 * A pty (the socat port pair that stands in for the controller's serial line) refuses them with
 * ENOTTY, and Open() then fails with "Inappropriate ioctl for device". This library wraps ioctl
 * and answers just those four requests with success when the real call fails with ENOTTY.
 *
 * Built by stubs/run.sh: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
        errno = 0;
        return 0;
    }
    return ret;
}
