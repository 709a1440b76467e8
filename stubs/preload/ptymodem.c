/*
 * Stand-in help for tests without serial hardware: an LD_PRELOAD library that lets Mono's
 * System.IO.Ports.SerialPort open a pseudo-terminal (the module stand-in's pty, see
 * stubs/modsim/modsim.py). A pty has no modem lines, so the modem-line ioctls (TIOCMGET,
 * TIOCMSET, TIOCMBIS, TIOCMBIC) and the serial-driver ioctls (TIOCGSERIAL, TIOCSSERIAL) fail on it
 * and SerialPort.Open throws. Where the real call fails with ENOTTY or EINVAL, these succeed here
 * and keep the modem-line bits per descriptor. Every other call goes to the real ioctl.
 *
 * Build: gcc -shared -fPIC -o out/libptymodem.so stubs/preload/ptymodem.c -ldl
 * Use:   LD_PRELOAD=$PWD/out/libptymodem.so mono out/DCON_Utility.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <linux/serial.h>

static int lines[1024];   /* modem-line bits by file descriptor */

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int r, *bits;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, request, arg);
	if (r == 0 || (errno != ENOTTY && errno != EINVAL) || fd < 0 || fd >= 1024)
		return r;
	bits = (int *)arg;
	switch (request) {
	case TIOCMGET: *bits = lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CD; return 0;
	case TIOCMSET: lines[fd] = *bits; return 0;
	case TIOCMBIS: lines[fd] |= *bits; return 0;
	case TIOCMBIC: lines[fd] &= ~*bits; return 0;
	case TIOCGSERIAL: memset(arg, 0, sizeof(struct serial_struct)); return 0;
	case TIOCSSERIAL: return 0;
	}
	return r;
}
