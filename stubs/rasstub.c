/*
 * Stand-in for Windows' dial-up networking on Linux and Mono: the calls that
 * Telsano Dialup Manager makes into rasapi32.dll, rasdlg.dll, wininet.dll and
 * Kernel32.dll (INI files), written from the code's own declarations and
 * structs. It is not Windows' Remote Access Service: no modem is dialed.
 *
 * State lives in the folder $RASSTUB_DIR (default ~/.rasstub):
 *   rasphone.pbk  the default phonebook, an INI file with a section an entry
 *   devices       the device list, a line a device: type<TAB>name<TAB>bps
 *   connections   the open connections, an INI file with a section a handle
 * The byte counts of a connection are those of the Linux network interface
 * $RASSTUB_IFACE (default lo) since the dial. While a connection is open the
 * figures are also published where Mono's Registry.DynData reads
 * PerfStats\StatData ($MONO_REGISTRY_PATH, else /etc/mono/registry).
 */
#include <ctype.h>
#include <errno.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <time.h>

#define ERROR_INVALID_HANDLE                6
#define ERROR_INVALID_NAME                  123
#define ERROR_ALREADY_EXISTS                183
#define ERROR_BUFFER_TOO_SMALL              603
#define ERROR_CANNOT_OPEN_PHONEBOOK         621
#define ERROR_CANNOT_FIND_PHONEBOOK_ENTRY   623
#define ERROR_PORT_NOT_AVAILABLE            633
#define RASCS_Connected                     0x2000
#define RASEDFLAG_NewPhoneEntry             0x00000010

/* The layouts the engines declare (AwDialup, IxviTec), CharSet Ansi unless said. */
typedef struct { int dwSize; char szEntryName[257]; } RASENTRYNAME_BASE;
typedef struct { int dwSize; char szEntryName[257]; int dwFlags; char szPhonebookPath[261]; } RASENTRYNAME_500;
typedef struct {
	int dwSize; void *hrasconn; char szEntryName[257]; char szDeviceType[17]; char szDeviceName[129];
	char szPhonebook[260]; int dwSubEntry; /* from RASCONN_401 on */
} RASCONN;
typedef struct { int dwSize; int rasconnstate; int dwError; char szDeviceType[17]; char szDeviceName[129]; char szPhoneNumber[129]; } RASCONNSTATUS;
typedef struct { int dwSize; char szDeviceType[17]; char szDeviceName[129]; } RASDEVINFO;
typedef struct { int dwSize; void *hwndOwner; int dwFlags, xDlg, yDlg, dwSubEntry, dwError, reserved, reserved2; } RASDIALDLG;
typedef struct { int dwSize; void *hwndOwner; int dwFlags, xDlg, yDlg; uint16_t szEntry[257]; int dwError, reserved, reserved2; } RASENTRYDLG; /* Unicode */
typedef struct {
	int dwSize; char szEntryName[257]; char szPhoneNumber[129]; char szCallbackNumber[129];
	char szUserName[257]; char szPassword[257]; char szDomain[16];
} RASDIALPARAMS;
typedef struct {
	int dwSize, dwfOptions, dwCountryID, dwCountryCode;
	char szAreaCode[11]; char szLocalPhoneNumber[129];
	int dwAlternateOffset; unsigned char ipaddr[5][4];
	int dwFrameSize, dwfNetProtocols, dwFramingProtocol;
	char szScript[260], szAutodialDll[260], szAutodialFunc[260];
	char szDeviceType[17]; char szDeviceName[129];
} RASENTRY;
typedef struct {
	int dwSize, dwBytesXmited, dwBytesRcved, dwFramesXmited, dwFramesRcved, dwCrcErr, dwTimeoutErr,
		dwAlignmentErr, dwHardwareOverrunErr, dwFramingErr, dwBufferOverrunErr,
		dwCompressionRatioIn, dwCompressionRatioOut, dwBps, dwConnectDuration;
} RAS_STATS;

/* ---- files ---------------------------------------------------------------------- */

static void copy_str(char *dst, const char *src, size_t size)
{
	snprintf(dst, size, "%s", src ? src : "");
}

/* A Windows path as Linux reads it: '\' is '/'. */
static void unix_path(char *dst, const char *src, size_t size)
{
	copy_str(dst, src, size);
	for (; *dst; dst++)
		if (*dst == '\\')
			*dst = '/';
}

static const char *state_file(const char *name, char *buf, size_t size)
{
	const char *dir = getenv("RASSTUB_DIR");
	char home[4096];
	if (!dir || !*dir) {
		snprintf(home, sizeof home, "%s/.rasstub", getenv("HOME") ? getenv("HOME") : ".");
		dir = home;
	}
	mkdir(dir, 0755);
	snprintf(buf, size, "%s/%s", dir, name);
	return buf;
}

/* The phonebook named by the caller, or the default one when it names none. */
static const char *phonebook(const char *pbk, char *buf, size_t size)
{
	if (pbk && *pbk) {
		unix_path(buf, pbk, size);
		return buf;
	}
	return state_file("rasphone.pbk", buf, size);
}

/* ---- INI files: a section a [name], a key a name=value line ------------------------ */

typedef struct { char **lines; int count; } ini_t;

static void ini_load(ini_t *ini, const char *path)
{
	char line[4096];
	FILE *f = fopen(path, "r");
	ini->lines = NULL;
	ini->count = 0;
	if (!f)
		return;
	while (fgets(line, sizeof line, f)) {
		line[strcspn(line, "\r\n")] = '\0';
		ini->lines = realloc(ini->lines, (ini->count + 1) * sizeof(char *));
		ini->lines[ini->count++] = strdup(line);
	}
	fclose(f);
}

static int ini_save(ini_t *ini, const char *path)
{
	FILE *f = fopen(path, "w");
	if (!f)
		return 0;
	for (int i = 0; i < ini->count; i++)
		if (ini->lines[i])
			fprintf(f, "%s\n", ini->lines[i]);
	fclose(f);
	return 1;
}

static void ini_free(ini_t *ini)
{
	for (int i = 0; i < ini->count; i++)
		free(ini->lines[i]);
	free(ini->lines);
}

/* The section's name when the line opens one, else NULL. */
static const char *section_of(const char *line, char *buf, size_t size)
{
	const char *end;
	if (!line || line[0] != '[' || !(end = strrchr(line, ']')))
		return NULL;
	snprintf(buf, size, "%.*s", (int)(end - line - 1), line + 1);
	return buf;
}

static int ini_find_section(ini_t *ini, const char *section)
{
	char name[1024];
	for (int i = 0; i < ini->count; i++)
		if (section_of(ini->lines[i], name, sizeof name) && strcasecmp(name, section) == 0)
			return i;
	return -1;
}

/* The line of the key in the section that opens at line sec, or -1. */
static int ini_find_key(ini_t *ini, int sec, const char *key)
{
	char name[1024];
	size_t len = strlen(key);
	for (int i = sec + 1; i < ini->count; i++) {
		if (!ini->lines[i])
			continue;
		if (section_of(ini->lines[i], name, sizeof name))
			break;
		if (strncasecmp(ini->lines[i], key, len) == 0 && ini->lines[i][len] == '=')
			return i;
	}
	return -1;
}

/* The value of a key in an INI file already loaded. */
static int ini_lookup(ini_t *ini, const char *section, const char *key, char *buf, size_t size)
{
	int sec, line;
	if ((sec = ini_find_section(ini, section)) < 0 || (line = ini_find_key(ini, sec, key)) < 0)
		return 0;
	copy_str(buf, strchr(ini->lines[line], '=') + 1, size);
	return 1;
}

static int ini_get(const char *path, const char *section, const char *key, char *buf, size_t size)
{
	ini_t ini;
	int found;
	ini_load(&ini, path);
	found = ini_lookup(&ini, section, key, buf, size);
	ini_free(&ini);
	return found;
}

static void ini_insert(ini_t *ini, int at, const char *text)
{
	ini->lines = realloc(ini->lines, (ini->count + 1) * sizeof(char *));
	memmove(ini->lines + at + 1, ini->lines + at, (ini->count - at) * sizeof(char *));
	ini->lines[at] = strdup(text);
	ini->count++;
}

/* Writes a key in an INI file already loaded; a NULL value removes the key, a NULL key the whole section. */
static void ini_put(ini_t *ini, const char *section, const char *key, const char *value)
{
	char text[4096], name[1024];
	int sec, line;
	sec = ini_find_section(ini, section);
	if (!key) {
		if (sec >= 0) {
			free(ini->lines[sec]);
			ini->lines[sec] = NULL;
			for (line = sec + 1; line < ini->count && !section_of(ini->lines[line], name, sizeof name); line++) {
				free(ini->lines[line]);
				ini->lines[line] = NULL;
			}
		}
	} else {
		if (sec < 0 && value) {
			snprintf(text, sizeof text, "[%s]", section);
			ini_insert(ini, ini->count, text);
			sec = ini->count - 1;
		}
		line = sec < 0 ? -1 : ini_find_key(ini, sec, key);
		snprintf(text, sizeof text, "%s=%s", key, value ? value : "");
		if (line >= 0 && value) {
			free(ini->lines[line]);
			ini->lines[line] = strdup(text);
		} else if (line >= 0) {
			free(ini->lines[line]);
			ini->lines[line] = NULL;
		} else if (value) {
			for (line = sec + 1; line < ini->count && ini->lines[line] && !section_of(ini->lines[line], name, sizeof name); line++)
				;
			ini_insert(ini, line, text);
		}
	}
}

/* Writes a key of an INI file, as ini_put does. */
static int ini_set(const char *path, const char *section, const char *key, const char *value)
{
	ini_t ini;
	int ok;
	ini_load(&ini, path);
	ini_put(&ini, section, key, value);
	ok = ini_save(&ini, path);
	ini_free(&ini);
	return ok;
}

/* The names of the sections, in file order; the caller frees the list. */
static int ini_sections(const char *path, char ***names)
{
	ini_t ini;
	char name[1024];
	int n = 0;
	ini_load(&ini, path);
	*names = NULL;
	for (int i = 0; i < ini.count; i++)
		if (section_of(ini.lines[i], name, sizeof name)) {
			*names = realloc(*names, (n + 1) * sizeof(char *));
			(*names)[n++] = strdup(name);
		}
	ini_free(&ini);
	return n;
}

static void free_list(char **names, int n)
{
	for (int i = 0; i < n; i++)
		free(names[i]);
	free(names);
}

/* Kernel32 */

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buf, int size, const char *file)
{
	char path[4096];
	unix_path(path, file, sizeof path);
	if (!ini_get(path, section, key, buf, size))
		copy_str(buf, def, size);
	return (int)strlen(buf);
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
	char path[4096];
	unix_path(path, file, sizeof path);
	return ini_set(path, section, key, value);
}

/* ---- phonebook entries ------------------------------------------------------------- */

static int entry_exists(const char *pbk, const char *entry)
{
	ini_t ini;
	int found;
	ini_load(&ini, pbk);
	found = entry && ini_find_section(&ini, entry) >= 0;
	ini_free(&ini);
	return found;
}

static void entry_value(ini_t *pbk, const char *entry, const char *key, char *buf, size_t size)
{
	if (!ini_lookup(pbk, entry, key, buf, size))
		buf[0] = '\0';
}

int RasEnumEntries(const char *reserved, const char *lpszPhonebook, void *buf, int *lpcb, int *lpcEntries)
{
	char path[4096], **names;
	int stride = *(int *)buf;
	int n = ini_sections(phonebook(lpszPhonebook, path, sizeof path), &names);
	*lpcEntries = n;
	if (*lpcb < n * stride) {
		*lpcb = n * stride;
		free_list(names, n);
		return ERROR_BUFFER_TOO_SMALL;
	}
	for (int i = 0; i < n; i++) {
		RASENTRYNAME_500 *e = (RASENTRYNAME_500 *)((char *)buf + i * stride);
		e->dwSize = stride;
		copy_str(e->szEntryName, names[i], sizeof e->szEntryName);
		if (stride >= (int)sizeof(RASENTRYNAME_500)) {
			e->dwFlags = 0;
			copy_str(e->szPhonebookPath, path, sizeof e->szPhonebookPath);
		}
	}
	*lpcb = n * stride;
	free_list(names, n);
	return 0;
}

int RasGetEntryProperties(const char *lpszPhonebook, const char *lpszEntry, RASENTRY *entry, int *lpdwEntryInfoSize, void *dev, void *devSize)
{
	char path[4096];
	ini_t pbk;
	phonebook(lpszPhonebook, path, sizeof path);
	if (!entry_exists(path, lpszEntry))
		return ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
	ini_load(&pbk, path);
	entry_value(&pbk, lpszEntry, "AreaCode", entry->szAreaCode, sizeof entry->szAreaCode);
	entry_value(&pbk, lpszEntry, "PhoneNumber", entry->szLocalPhoneNumber, sizeof entry->szLocalPhoneNumber);
	entry_value(&pbk, lpszEntry, "DeviceType", entry->szDeviceType, sizeof entry->szDeviceType);
	entry_value(&pbk, lpszEntry, "DeviceName", entry->szDeviceName, sizeof entry->szDeviceName);
	ini_free(&pbk);
	return 0;
}

int RasSetEntryProperties(const char *lpszPhonebook, const char *lpszEntry, RASENTRY *entry, int dwEntryInfoSize, void *dev, int devSize)
{
	char path[4096];
	ini_t pbk;
	int ok;
	phonebook(lpszPhonebook, path, sizeof path);
	if (!lpszEntry || !*lpszEntry)
		return ERROR_INVALID_NAME;
	ini_load(&pbk, path);
	ini_put(&pbk, lpszEntry, "AreaCode", entry->szAreaCode);
	ini_put(&pbk, lpszEntry, "PhoneNumber", entry->szLocalPhoneNumber);
	ini_put(&pbk, lpszEntry, "DeviceType", entry->szDeviceType);
	ini_put(&pbk, lpszEntry, "DeviceName", entry->szDeviceName);
	ok = ini_save(&pbk, path);
	ini_free(&pbk);
	return ok ? 0 : ERROR_CANNOT_OPEN_PHONEBOOK;
}

int RasGetEntryDialParams(const char *lpszPhonebook, RASDIALPARAMS *params, int *lpfPassword)
{
	char path[4096];
	ini_t pbk;
	phonebook(lpszPhonebook, path, sizeof path);
	if (!entry_exists(path, params->szEntryName))
		return ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
	ini_load(&pbk, path);
	entry_value(&pbk, params->szEntryName, "PhoneNumber", params->szPhoneNumber, sizeof params->szPhoneNumber);
	entry_value(&pbk, params->szEntryName, "UserName", params->szUserName, sizeof params->szUserName);
	entry_value(&pbk, params->szEntryName, "Password", params->szPassword, sizeof params->szPassword);
	ini_free(&pbk);
	*lpfPassword = params->szPassword[0] != '\0';
	return 0;
}

int RasSetEntryDialParams(const char *lpszPhonebook, RASDIALPARAMS *params, int fRemovePassword)
{
	char path[4096];
	ini_t pbk;
	phonebook(lpszPhonebook, path, sizeof path);
	if (!entry_exists(path, params->szEntryName))
		return ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
	ini_load(&pbk, path);
	ini_put(&pbk, params->szEntryName, "UserName", params->szUserName);
	ini_put(&pbk, params->szEntryName, "Password", fRemovePassword ? "" : params->szPassword);
	ini_save(&pbk, path);
	ini_free(&pbk);
	return 0;
}

int RasRenameEntry(const char *lpszPhonebook, const char *lpszOldEntry, const char *lpszNewEntry)
{
	char path[4096], header[1024];
	ini_t ini;
	int sec, ok;
	phonebook(lpszPhonebook, path, sizeof path);
	if (!entry_exists(path, lpszOldEntry))
		return ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
	if (!lpszNewEntry || !*lpszNewEntry || strpbrk(lpszNewEntry, "[]\r\n"))
		return ERROR_INVALID_NAME;
	if (strcasecmp(lpszOldEntry, lpszNewEntry) != 0 && entry_exists(path, lpszNewEntry))
		return ERROR_ALREADY_EXISTS;
	ini_load(&ini, path);
	sec = ini_find_section(&ini, lpszOldEntry);
	snprintf(header, sizeof header, "[%s]", lpszNewEntry);
	free(ini.lines[sec]);
	ini.lines[sec] = strdup(header);
	ok = ini_save(&ini, path);
	ini_free(&ini);
	return ok ? 0 : ERROR_CANNOT_OPEN_PHONEBOOK;
}

int RasDeleteEntry(const char *lpszPhonebook, const char *lpszEntry)
{
	char path[4096];
	phonebook(lpszPhonebook, path, sizeof path);
	if (!entry_exists(path, lpszEntry))
		return ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
	ini_set(path, lpszEntry, NULL, NULL);
	return 0;
}

/* ---- devices ----------------------------------------------------------------------- */

typedef struct { char type[17]; char name[129]; int bps; } device_t;

static int load_devices(device_t **devices)
{
	char path[4096], line[1024];
	int n = 0;
	FILE *f = fopen(state_file("devices", path, sizeof path), "r");
	*devices = NULL;
	if (!f)
		return 0;
	while (fgets(line, sizeof line, f)) {
		char *type = strtok(line, "\t\r\n"), *name = strtok(NULL, "\t\r\n"), *bps = strtok(NULL, "\t\r\n");
		if (!type || !name || type[0] == '#')
			continue;
		*devices = realloc(*devices, (n + 1) * sizeof(device_t));
		copy_str((*devices)[n].type, type, sizeof (*devices)[n].type);
		copy_str((*devices)[n].name, name, sizeof (*devices)[n].name);
		(*devices)[n++].bps = bps ? atoi(bps) : 0;
	}
	fclose(f);
	return n;
}

int RasEnumDevices(RASDEVINFO *buf, int *lpcb, int *lpcDevices)
{
	device_t *devices;
	int stride = buf->dwSize;
	int n = load_devices(&devices);
	*lpcDevices = n;
	if (*lpcb < n * stride) {
		*lpcb = n * stride;
		free(devices);
		return ERROR_BUFFER_TOO_SMALL;
	}
	for (int i = 0; i < n; i++) {
		RASDEVINFO *d = (RASDEVINFO *)((char *)buf + i * stride);
		d->dwSize = stride;
		copy_str(d->szDeviceType, devices[i].type, sizeof d->szDeviceType);
		copy_str(d->szDeviceName, devices[i].name, sizeof d->szDeviceName);
	}
	*lpcb = n * stride;
	free(devices);
	return 0;
}

/* ---- the entry dialogs, as if OK was pressed ----------------------------------------- */

/* Adds "New Connection" ("New Connection 2", ... when taken) on the first modem. */
static int add_new_entry(const char *lpszPhonebook, char *name, size_t size)
{
	char path[4096];
	device_t *devices;
	RASENTRY entry;
	int n = load_devices(&devices), i;
	phonebook(lpszPhonebook, path, sizeof path);
	copy_str(name, "New Connection", size);
	for (i = 2; entry_exists(path, name); i++)
		snprintf(name, size, "New Connection %d", i);
	memset(&entry, 0, sizeof entry);
	for (i = 0; i < n; i++)
		if (strcasecmp(devices[i].type, "modem") == 0) {
			copy_str(entry.szDeviceType, devices[i].type, sizeof entry.szDeviceType);
			copy_str(entry.szDeviceName, devices[i].name, sizeof entry.szDeviceName);
			break;
		}
	free(devices);
	return RasSetEntryProperties(lpszPhonebook, name, &entry, sizeof entry, NULL, 0);
}

int RasCreatePhonebookEntry(void *hwnd, const char *lpszPhonebook)
{
	char name[257];
	return add_new_entry(lpszPhonebook, name, sizeof name);
}

int RasEditPhonebookEntry(void *hwnd, const char *lpszPhonebook, const char *lpszEntryName)
{
	char path[4096];
	return entry_exists(phonebook(lpszPhonebook, path, sizeof path), lpszEntryName) ? 0 : ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
}

static void from_utf16(char *dst, const uint16_t *src, size_t size)
{
	size_t i = 0;
	for (; src && *src && i + 1 < size; src++)
		dst[i++] = *src < 0x80 ? (char)*src : '?';
	dst[i] = '\0';
}

int RasEntryDlg(const uint16_t *lpszPhonebook, const uint16_t *lpszEntry, RASENTRYDLG *info)
{
	char pbk[4096], entry[257], path[4096];
	int err, i;
	from_utf16(pbk, lpszPhonebook, sizeof pbk);
	from_utf16(entry, lpszEntry, sizeof entry);
	if (info->dwFlags & RASEDFLAG_NewPhoneEntry) {
		err = add_new_entry(lpszPhonebook ? pbk : NULL, entry, sizeof entry);
		for (i = 0; !err && entry[i]; i++)
			info->szEntry[i] = (uint16_t)(unsigned char)entry[i];
		info->szEntry[i] = 0;
	} else {
		err = entry_exists(phonebook(lpszPhonebook ? pbk : NULL, path, sizeof path), entry) ? 0 : ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
	}
	info->dwError = err;
	return err == 0;
}

/* ---- connections --------------------------------------------------------------------- */

static long long now_ms(void)
{
	struct timeval tv;
	gettimeofday(&tv, NULL);
	return (long long)tv.tv_sec * 1000 + tv.tv_usec / 1000;
}

/* The bytes the interface has sent ("tx") or received ("rx") since it came up. */
static long long iface_bytes(const char *dir)
{
	char path[512];
	long long bytes = 0;
	const char *iface = getenv("RASSTUB_IFACE");
	FILE *f;
	snprintf(path, sizeof path, "/sys/class/net/%s/statistics/%s_bytes", iface && *iface ? iface : "lo", dir);
	if ((f = fopen(path, "r"))) {
		if (fscanf(f, "%lld", &bytes) != 1)
			bytes = 0;
		fclose(f);
	}
	return bytes;
}

typedef struct {
	long handle;
	char entry[257], phonebook[260], type[17], device[129], phone[129];
	int bps;
	long long start, tx, rx;
} conn_t;

/* A number of a connection, 0 when it has none. */
static long long conn_number(ini_t *ini, const char *section, const char *key)
{
	char value[64];
	return ini_lookup(ini, section, key, value, sizeof value) ? atoll(value) : 0;
}

/* The open connections, in the order they were made; the caller frees the list. */
static int load_connections(conn_t **list)
{
	char conns[4096], name[1024];
	ini_t ini;
	int n = 0;
	ini_load(&ini, state_file("connections", conns, sizeof conns));
	*list = calloc(ini.count ? ini.count : 1, sizeof(conn_t));
	for (int i = 0; i < ini.count; i++) {
		conn_t *c = &(*list)[n];
		if (!section_of(ini.lines[i], name, sizeof name))
			continue;
		n++;
		c->handle = atol(name);
		ini_lookup(&ini, name, "Entry", c->entry, sizeof c->entry);
		ini_lookup(&ini, name, "Phonebook", c->phonebook, sizeof c->phonebook);
		ini_lookup(&ini, name, "DeviceType", c->type, sizeof c->type);
		ini_lookup(&ini, name, "DeviceName", c->device, sizeof c->device);
		ini_lookup(&ini, name, "PhoneNumber", c->phone, sizeof c->phone);
		c->bps = (int)conn_number(&ini, name, "Bps");
		c->start = conn_number(&ini, name, "Start");
		c->tx = conn_number(&ini, name, "Tx");
		c->rx = conn_number(&ini, name, "Rx");
	}
	ini_free(&ini);
	return n;
}

static int find_connection(void *h, conn_t *found)
{
	conn_t *list;
	int n = load_connections(&list), ok = 0;
	for (int i = 0; i < n && !ok; i++)
		if ((void *)(intptr_t)list[i].handle == h && h) {
			*found = list[i];
			ok = 1;
		}
	free(list);
	return ok;
}

static void base64(const unsigned char *in, int len, char *out)
{
	static const char digits[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
	for (int i = 0; i < len; i += 3) {
		unsigned v = in[i] << 16 | (i + 1 < len ? in[i + 1] << 8 : 0) | (i + 2 < len ? in[i + 2] : 0);
		*out++ = digits[v >> 18 & 63];
		*out++ = digits[v >> 12 & 63];
		*out++ = i + 1 < len ? digits[v >> 6 & 63] : '=';
		*out++ = i + 2 < len ? digits[v & 63] : '=';
	}
	*out = '\0';
}

/* Publishes the figures of the first open connection as Windows 9x keeps them in
   HKEY_DYN_DATA\PerfStats\StatData, where Mono's registry reads that key; none
   when no connection is open. */
static void publish_statdata(const conn_t *list, int n)
{
	static const char *names[] = { "ConnectSpeed", "BytesXmit", "BytesRecvd" };
	char path[4096], dir[4096], text[64];
	const char *store = getenv("MONO_REGISTRY_PATH");
	snprintf(dir, sizeof dir, "%s/DynData/perfstats/statdata", store && *store ? store : "/etc/mono/registry");
	snprintf(path, sizeof path, "%s/values.xml", dir);
	if (n == 0) {
		remove(path);
	} else {
		int values[3] = { list[0].bps, (int)(iface_bytes("tx") - list[0].tx), (int)(iface_bytes("rx") - list[0].rx) };
		char *p, tmp[4096];
		FILE *f;
		for (p = dir + 1; (p = strchr(p, '/')); p++) {
			*p = '\0';
			mkdir(dir, 0755);
			*p = '/';
		}
		mkdir(dir, 0755);
		snprintf(tmp, sizeof tmp, "%s.tmp", path);
		if ((f = fopen(tmp, "w"))) {
			fprintf(f, "<values>\n");
			for (int i = 0; i < 3; i++) {
				unsigned char bytes[4] = { values[i] & 255, values[i] >> 8 & 255, values[i] >> 16 & 255, (unsigned)values[i] >> 24 };
				base64(bytes, 4, text);
				fprintf(f, "<value name=\"Dial-Up Adapter\\%s\" type=\"bytearray\">%s</value>\n", names[i], text);
			}
			fprintf(f, "</values>\n");
			fclose(f);
			rename(tmp, path);
		}
	}
}

static void publish_connections(void)
{
	conn_t *list;
	int n = load_connections(&list);
	publish_statdata(list, n);
	free(list);
}

/* Connects an entry of the phonebook and records the connection. The connection
   is recorded before its device is opened: when the entry's device is not in the
   device list the dial fails (633) and, as on Windows, the handle stays held until
   it is hung up. */
static int dial(const char *lpszPhonebook, const char *lpszEntry, void **handle)
{
	char path[4096], conns[4096], section[32], value[64];
	conn_t c, *list;
	device_t *devices;
	ini_t ini;
	int n, i, installed = 0;
	long next = 1;
	phonebook(lpszPhonebook, path, sizeof path);
	if (!entry_exists(path, lpszEntry))
		return ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
	n = load_connections(&list);
	for (i = 0; i < n; i++) {
		if (strcasecmp(list[i].entry, lpszEntry) == 0 && strcmp(list[i].phonebook, path) == 0) {
			*handle = (void *)(intptr_t)list[i].handle;
			free(list);
			return 0;
		}
		if (next <= list[i].handle)
			next = list[i].handle + 1;
	}
	free(list);

	memset(&c, 0, sizeof c);
	ini_load(&ini, path);
	entry_value(&ini, lpszEntry, "DeviceType", c.type, sizeof c.type);
	entry_value(&ini, lpszEntry, "DeviceName", c.device, sizeof c.device);
	entry_value(&ini, lpszEntry, "PhoneNumber", c.phone, sizeof c.phone);
	ini_free(&ini);
	n = load_devices(&devices);
	for (i = 0; i < n; i++)
		if (strcmp(devices[i].name, c.device) == 0) {
			c.bps = devices[i].bps;
			installed = 1;
		}
	free(devices);

	/* the connection is written whole, in one save, for the other programs that read it */
	ini_load(&ini, state_file("connections", conns, sizeof conns));
	snprintf(section, sizeof section, "%ld", next);
	ini_put(&ini, section, "Entry", lpszEntry);
	ini_put(&ini, section, "Phonebook", path);
	ini_put(&ini, section, "DeviceType", c.type);
	ini_put(&ini, section, "DeviceName", c.device);
	ini_put(&ini, section, "PhoneNumber", c.phone);
	snprintf(value, sizeof value, "%d", c.bps);
	ini_put(&ini, section, "Bps", value);
	snprintf(value, sizeof value, "%lld", now_ms());
	ini_put(&ini, section, "Start", value);
	snprintf(value, sizeof value, "%lld", iface_bytes("tx"));
	ini_put(&ini, section, "Tx", value);
	snprintf(value, sizeof value, "%lld", iface_bytes("rx"));
	ini_put(&ini, section, "Rx", value);
	ini_save(&ini, conns);
	ini_free(&ini);
	*handle = (void *)(intptr_t)next;
	publish_connections();
	return installed ? 0 : ERROR_PORT_NOT_AVAILABLE;
}

int RasHangUp(void *hrasconn);

/* lpdwConnection is a DWORD_PTR, pointer-sized. A failed dial is hung up here, as
   wininet and the dial dialog release their own lines; RasDial leaves it to the caller. */
int InternetDial(void *hwndParent, const char *lpszConnectoid, int dwFlags, intptr_t *lpdwConnection, int dwReserved)
{
	void *h = NULL;
	int err = dial(NULL, lpszConnectoid, &h);
	if (err && h)
		RasHangUp(h);
	*lpdwConnection = err ? 0 : (intptr_t)h;
	return err;
}

int RasDial(int lpRasDialExtensions, const char *lpszPhonebook, RASDIALPARAMS *params, int dwNotifierType, void *notifier, void **lphRasConn)
{
	return dial(lpszPhonebook, params->szEntryName, lphRasConn);
}

/* The dial dialog stays open about a second while the line comes up, then closes. */
int RasDialDlg(const char *lpszPhonebook, const char *lpszEntry, const char *lpszPhoneNumber, RASDIALDLG *info)
{
	void *h = NULL;
	struct timespec dialog = { 1, 0 };
	nanosleep(&dialog, NULL);
	info->dwError = dial(lpszPhonebook, lpszEntry, &h);
	if (info->dwError && h)
		RasHangUp(h);
	return info->dwError == 0;
}

int RasEnumConnections(void *buf, int *lpcb, int *lpcConnections)
{
	conn_t *list;
	int stride = *(int *)buf;
	int n = load_connections(&list);
	publish_statdata(list, n);
	*lpcConnections = n;
	if (*lpcb < n * stride) {
		*lpcb = n * stride;
		free(list);
		return ERROR_BUFFER_TOO_SMALL;
	}
	for (int i = 0; i < n; i++) {
		RASCONN *c = (RASCONN *)((char *)buf + i * stride);
		c->dwSize = stride;
		c->hrasconn = (void *)(intptr_t)list[i].handle;
		copy_str(c->szEntryName, list[i].entry, sizeof c->szEntryName);
		copy_str(c->szDeviceType, list[i].type, sizeof c->szDeviceType);
		copy_str(c->szDeviceName, list[i].device, sizeof c->szDeviceName);
		if (stride >= (int)(offsetof(RASCONN, dwSubEntry) + sizeof(int))) {
			copy_str(c->szPhonebook, list[i].phonebook, sizeof c->szPhonebook);
			c->dwSubEntry = 1;
		}
	}
	*lpcb = n * stride;
	free(list);
	return 0;
}

int RasGetConnectStatus(void *hrasconn, RASCONNSTATUS *status)
{
	conn_t c;
	if (!find_connection(hrasconn, &c))
		return ERROR_INVALID_HANDLE;
	status->rasconnstate = RASCS_Connected;
	status->dwError = 0;
	copy_str(status->szDeviceType, c.type, sizeof status->szDeviceType);
	copy_str(status->szDeviceName, c.device, sizeof status->szDeviceName);
	if (status->dwSize >= (int)sizeof(RASCONNSTATUS))
		copy_str(status->szPhoneNumber, c.phone, sizeof status->szPhoneNumber);
	return 0;
}

int RasGetConnectionStatistics(void *hRasConn, RAS_STATS *stats)
{
	conn_t c;
	if (!find_connection(hRasConn, &c))
		return ERROR_INVALID_HANDLE;
	stats->dwBytesXmited = (int)(iface_bytes("tx") - c.tx);
	stats->dwBytesRcved = (int)(iface_bytes("rx") - c.rx);
	stats->dwBps = c.bps;
	stats->dwConnectDuration = (int)(now_ms() - c.start);
	return 0;
}

int RasHangUp(void *hrasconn)
{
	char conns[4096], section[32];
	conn_t c;
	if (!find_connection(hrasconn, &c))
		return ERROR_INVALID_HANDLE;
	snprintf(section, sizeof section, "%ld", c.handle);
	ini_set(state_file("connections", conns, sizeof conns), section, NULL, NULL);
	publish_connections();
	return 0;
}
