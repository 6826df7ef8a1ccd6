/*
 * ptyshim - stands in for a real serial port's modem-control lines when Mono opens a pty.
 * Mono's SerialPort.Open sets DTR/RTS with TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pty
 * refuses ("Inappropriate ioctl for device"). With this library in LD_PRELOAD, those four calls
 * report success when the real call fails; every other ioctl is passed through unchanged.
 *   gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 *   LD_PRELOAD=stubs/ptyshim.so mono OptiStore.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int r;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	r = real_ioctl(fd, request, arg);
	if (r < 0 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET && arg)
			*(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
		return 0;
	}
	return r;
}
