/*
 * Stand-in for the line settings and modem-control lines of a real serial port (LD_PRELOAD library),
 * for the socat port pair (a pty) that stands in for the controller's serial line.
 *
 * Mono's SerialPort.Open() sets DTR and RTS with the ioctls TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC,
 * which a pty refuses with ENOTTY, and sets data bits and parity with tcsetattr, which fails with
 * EINVAL on a pty because a pty keeps CS8 and no parity (so the program's default "8 even" fails).
 * Open() then throws. This library answers those four ioctls with success when the real call fails
 * with ENOTTY, and tcsetattr with success when the real call fails with EINVAL on a pty; the bytes
 * pass unchanged either way.
 *
 * Built by stubs/controller.sh: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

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

int tcsetattr(int fd, int action, const struct termios *t)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    struct stat st;
    int ret;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");

    ret = real_tcsetattr(fd, action, t);
    /* 136..143: the pty slaves (/dev/pts/N) */
    if (ret == -1 && errno == EINVAL && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) &&
        major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) {
        errno = 0;
        return 0;
    }
    return ret;
}
