/*
 * Stand-in for the modem lines of a serial device: a preload library (LD_PRELOAD) for Mono.
 * Mono's SerialPort sets DTR and RTS when it opens a port, and a pseudo-terminal has no modem lines,
 * so TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC on a pseudo-terminal are answered here the way a port
 * with its lines up would; every other call goes to the real ioctl.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

/* modem lines of the emulated port: all up */
static int ModemLines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;

static int IsPseudoTerminal(int fd)
{
    const char *Name = ttyname(fd);

    return Name != NULL && strncmp(Name, "/dev/pts/", 9) == 0;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*RealIoctl)(int, unsigned long, ...);
    va_list Arguments;
    int *Lines;

    va_start(Arguments, request);
    Lines = va_arg(Arguments, int *);
    va_end(Arguments);

    if (RealIoctl == NULL)
        RealIoctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) && IsPseudoTerminal(fd))
    {
        if (request == TIOCMGET)
            *Lines = ModemLines;
        else if (request == TIOCMSET)
            ModemLines = *Lines;
        else if (request == TIOCMBIS)
            ModemLines |= *Lines;
        else
            ModemLines &= ~*Lines;

        return 0;
    }

    return RealIoctl(fd, request, Lines);
}
