/*
 * Stand-in, on Linux, for the Windows KERNEL32/user32/gdi32 functions the program calls:
 * the INI profile functions that read and write the .cal holiday files (src/MyCalender.cs,
 * src/Cmn/Common.cs), GetKeyState (src/Cmn/CalendarView.cs) and GetDeviceCaps
 * (src/Print/Print.cs). src/Jalvenor.csproj builds
 * it with gcc into libwinapi.so beside Jalvenor.dll; src/App.config maps the DLL names to it
 * for Mono. Strings come in as Mono passes them (UTF-8 char*).
 */
#include <ctype.h>
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The program names files with Windows separators. */
static void map_path(const char *file, char *path, size_t size)
{
	char *p;
	snprintf(path, size, "%s", file);
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
}

/* The whole file, NUL-terminated (free it), or NULL when it cannot be read. */
static char *load(const char *path)
{
	FILE *f = fopen(path, "rb");
	char *text;
	long n;
	if (!f)
		return NULL;
	fseek(f, 0, SEEK_END);
	n = ftell(f);
	rewind(f);
	text = malloc(n + 1);
	n = (long)fread(text, 1, n, f);
	text[n] = 0;
	fclose(f);
	return text;
}

/* The line at p trimmed to [*b, *e); returns the start of the next line. */
static char *line(char *p, char **b, char **e)
{
	char *nl = strchr(p, '\n'), *end = nl ? nl : p + strlen(p);
	while (p < end && isspace((unsigned char)*p))
		p++;
	while (end > p && isspace((unsigned char)end[-1]))
		end--;
	*b = p;
	*e = end;
	return nl ? nl + 1 : end;
}

/* Finds key in [app], both without regard to case. Found: returns the text after its '=' and
 * sets [*at, *to) to its line. Not found: returns NULL with *at where a new key line goes (after
 * the section's last line, or at the end of the file with *in = 0 when there is no such section). */
static char *find(char *text, const char *app, const char *key, char **at, char **to, int *in)
{
	char *p = text, *b, *e, *next, *k;
	size_t al = strlen(app), kl = strlen(key);
	int sect = 0;
	*in = 0;
	*at = text + strlen(text);
	for (; *p; p = next) {
		next = line(p, &b, &e);
		if (*b == '[') {
			if (sect)
				break;
			sect = (size_t)(e - b) == al + 2 && e[-1] == ']' && !strncasecmp(b + 1, app, al);
			if (sect) {
				*in = 1;
				*at = next;
			}
		} else if (sect && b < e) {
			*at = next;
			k = memchr(b, '=', e - b);
			if (!k)
				continue;
			e = k;
			while (e > b && isspace((unsigned char)e[-1]))
				e--;
			if ((size_t)(e - b) == kl && !strncasecmp(b, key, kl)) {
				*at = p;
				*to = next;
				return k + 1;
			}
		}
	}
	return NULL;
}

unsigned int GetPrivateProfileString(const char *app, const char *key, const char *def,
	char *buf, unsigned int size, const char *file)
{
	char path[4096], *text, *v = NULL, *e, *at, *to;
	unsigned int n;
	int in;
	if (size == 0)
		return 0;
	map_path(file, path, sizeof path);
	text = load(path);
	if (text)
		v = find(text, app, key, &at, &to, &in);
	if (v)
		line(v, &v, &e);
	else {
		v = (char *)(def ? def : "");
		e = v + strlen(v);
	}
	n = (unsigned int)(e - v) < size - 1 ? (unsigned int)(e - v) : size - 1;
	memcpy(buf, v, n);
	buf[n] = 0;
	free(text);
	return n;
}

/* The names as "A\0B\0\0"; returns their length without the last NUL, or size - 2 when cut. */
unsigned int GetPrivateProfileSectionNamesA(char *buf, unsigned int size, const char *file)
{
	char path[4096], *text, *p, *b, *e;
	unsigned int n = 0, len;
	if (size < 2)
		return 0;
	map_path(file, path, sizeof path);
	text = load(path);
	for (p = text; p && *p; ) {
		p = line(p, &b, &e);
		if (*b != '[' || e - b < 2 || e[-1] != ']')
			continue;
		len = (unsigned int)(e - b - 2);
		if (n + len + 2 > size) {
			if (n < size - 2)
				memcpy(buf + n, b + 1, size - 2 - n);
			n = size - 2;
			buf[n + 1] = buf[n] = 0;
			free(text);
			return n;
		}
		memcpy(buf + n, b + 1, len);
		n += len;
		buf[n++] = 0;
	}
	buf[n] = 0;
	if (n == 0)
		buf[1] = 0;
	free(text);
	return n;
}

/* Sets key=str in [app], creating the file, the section or the key as needed. */
int WritePrivateProfileString(const char *app, const char *key, const char *str, const char *file)
{
	char path[4096], *old, *text, *at, *to;
	int in;
	FILE *f;
	map_path(file, path, sizeof path);
	old = load(path);
	text = old ? old : "";
	if (!find(text, app, key, &at, &to, &in))
		to = at;
	f = fopen(path, "wb");
	if (!f) {
		free(old);
		return 0;
	}
	fwrite(text, 1, at - text, f);
	if (at > text && at[-1] != '\n')
		fputs("\r\n", f);
	if (!in)
		fprintf(f, "[%s]\r\n", app);
	fprintf(f, "%s=%s\r\n", key, str);
	fputs(to, f);
	free(old);
	return fclose(f) == 0;
}

/* Shift (VK_SHIFT, the one key the program asks) as the X display has it: the high bit set
 * while down. libX11 is opened at run time, so the build needs no X headers. */
short GetKeyState(int vk)
{
	static void *x11, *dpy;
	static int (*query)(void *, char *);
	static unsigned char (*code)(void *, unsigned long);
	char keys[32];
	unsigned char l, r;
	if (vk != 0x10)
		return 0;
	if (!dpy) {
		void *(*open_display)(const char *);
		if (!x11 && !(x11 = dlopen("libX11.so.6", RTLD_LAZY)))
			return 0;
		open_display = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
		query = (int (*)(void *, char *))dlsym(x11, "XQueryKeymap");
		code = (unsigned char (*)(void *, unsigned long))dlsym(x11, "XKeysymToKeycode");
		if (!open_display || !query || !code || !(dpy = open_display(NULL)))
			return 0;
	}
	query(dpy, keys);
	l = code(dpy, 0xffe1); /* XK_Shift_L */
	r = code(dpy, 0xffe2); /* XK_Shift_R */
	return ((keys[l / 8] >> (l % 8)) & 1) || ((keys[r / 8] >> (r % 8)) & 1) ? (short)0x8000 : 0;
}

/* gdi32 GetDeviceCaps (src/Print/Print.cs) for the stand-in printer of the README, the cups-pdf
 * queue: an A4 page at its 300 dpi, with no unprintable margin. */
int GetDeviceCaps(void *hdc, int index)
{
	switch (index) {
	case 8:		/* HORZRES */
		return 2480;
	case 10:	/* VERTRES */
		return 3508;
	case 88:	/* LOGPIXELSX */
	case 90:	/* LOGPIXELSY */
		return 300;
	default:	/* PHYSICALOFFSETX, PHYSICALOFFSETY */
		return 0;
	}
}
