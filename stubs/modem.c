/*
 * Stand-in for the modem lines that a serial cable has and a pseudo-terminal lacks.
 * An LD_PRELOAD library: Mono's SerialPort.Open sets RTS and DTR through the modem-line ioctls
 * (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC), which fail on a pseudo-terminal with "Inappropriate
 * ioctl for device". Where the real call fails so, these keep the lines in a variable and succeed;
 * every other call passes through.
 *
 *     gcc -shared -fPIC -o stubs/modem.so stubs/modem.c -ldl
 *     LD_PRELOAD=$PWD/stubs/modem.so mono ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int linhas;

int ioctl(int fd, unsigned long pedido, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list args;
    va_start(args, pedido);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int resultado = real(fd, pedido, arg);
    if (resultado == -1 && errno == ENOTTY) {
        int *valor = arg;
        switch (pedido) {
        case TIOCMGET: *valor = linhas; return 0;
        case TIOCMSET: linhas = *valor; return 0;
        case TIOCMBIS: linhas |= *valor; return 0;
        case TIOCMBIC: linhas &= ~*valor; return 0;
        }
    }
    return resultado;
}
