/*
 * Stand-in for the native scanner driver and its scanner (not part of the product): a small shared
 * library, libITCScan.so, that Honeywell.Mobility.DataCollection's DllImportWrapper loads under Mono.
 * It holds two ports (1 "Internal Scanner", 2 "External Scanner"), their device types and states,
 * the PostRead flag and the config and status values written to it. Its events come from a feed,
 * the file named by ITCSCAN_FEED, one event a line, read as it grows:
 *   scan PORTID SYMBOLOGYID SYMBOLOGYNAME DATA...   a bar code read (handed out while PostRead is on)
 *   notify PORTID STATEID                           the port changes to that state
 *   error CODE                                      a scanner error (decimal or 0x hex)
 * A message "pointer" is the number of a kept message, handed back as an int.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define MSG_BARCODEDATA_READ 1
#define MSG_BARCODEDATA_ERROR 2
#define MSG_SCANNER_NOTIFY 3
#define E_HANDLE -1                      /* no open reader with that handle, or it was closed */
#define E_PORT -2                        /* no such port */
#define E_STATE -3                       /* a port state outside 1 to 3 */
#define E_NOTSET -4                      /* no value written for that group and field */
#define E_DEVICE ((int)0xC14E0000)       /* no scanner of that name */
#define E_BUFFER ((int)0xC104001B)       /* the caller's buffer is too small for the answer */
#define NPORTS 2
#define NVALUES 64
#define NMSGS 64

typedef struct { int id; char name[32]; char type[32]; int state; } port_t;
typedef struct { unsigned char key[2]; int len; unsigned char data[256]; } value_t;
typedef struct { int port; int symbology; char symbology_name[64]; int len; char data[512]; } msg_t;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static port_t ports[NPORTS] = { { 1, "Internal Scanner", "Imager", 2 }, { 2, "External Scanner", "Laser", 1 } };
static const char *state_names[] = { "", "Disabled", "Enabled", "Inoperative" };
static value_t config[NVALUES] = { { { 112, 65 }, 1, { 1 } } };  /* scanner enabled */
static value_t status[NVALUES];
static msg_t msgs[NMSGS];
static int next_msg, handle_count, open_handle, first_port, port_count, post_read, buffer_size;
static FILE *feed;

static port_t *find_port(int id)
{
	for (int i = first_port; i < first_port + port_count; i++)
		if (ports[i].id == id) return &ports[i];
	return NULL;
}

int ITCSCAN_Open(int *handle, const char *device, unsigned int size)
{
	pthread_mutex_lock(&lock);
	int result = 0;
	if (device && strcmp(device, "All") == 0) { first_port = 0; port_count = 2; }
	else if (device && strcmp(device, "Internal") == 0) { first_port = 0; port_count = 1; }
	else if (device && strcmp(device, "External") == 0) { first_port = 1; port_count = 1; }
	else result = E_DEVICE;
	if (result == 0)
	{
		*handle = open_handle = ++handle_count;
		buffer_size = (int)size;
		post_read = 0;
		const char *name = getenv("ITCSCAN_FEED");
		if (feed) fclose(feed);
		feed = name ? fopen(name, "r") : NULL;
	}
	pthread_mutex_unlock(&lock);
	return result;
}

int ITCSCAN_Close(int handle)
{
	pthread_mutex_lock(&lock);
	int result = (handle == open_handle && handle != 0) ? 0 : E_HANDLE;
	if (result == 0) open_handle = 0;
	pthread_mutex_unlock(&lock);
	return result;
}

/* Waits for the next event of the feed, or for Close. */
int ITCSCAN_GetBarcodeMessage(int handle, int *event_type, int *msg)
{
	char line[700];
	long start = -1;
	for (;;)
	{
		pthread_mutex_lock(&lock);
		if (handle != open_handle || handle == 0) { pthread_mutex_unlock(&lock); return E_HANDLE; }
		if (feed)
		{
			if (start < 0) start = ftell(feed);
			clearerr(feed);
			if (fgets(line, sizeof line, feed) && strchr(line, '\n'))
			{
				msg_t *m = &msgs[next_msg % NMSGS];
				int code, used = 0;
				line[strcspn(line, "\r\n")] = 0;
				if (sscanf(line, "scan %d %d %63s %n", &m->port, &m->symbology, m->symbology_name, &used) == 3 && used > 0)
				{
					if (!post_read) { fseek(feed, start, SEEK_SET); pthread_mutex_unlock(&lock); usleep(20000); continue; }
					m->len = (int)strlen(line + used) < (int)sizeof m->data ? (int)strlen(line + used) : (int)sizeof m->data;
					memcpy(m->data, line + used, m->len);
					*event_type = MSG_BARCODEDATA_READ;
					*msg = next_msg++ % NMSGS + 1;
					pthread_mutex_unlock(&lock);
					return 0;
				}
				if (sscanf(line, "notify %d %d", &m->port, &code) == 2)
				{
					port_t *p = find_port(m->port);
					if (p && code >= 1 && code <= 3) p->state = code;
					*event_type = MSG_SCANNER_NOTIFY;
					*msg = next_msg++ % NMSGS + 1;
					pthread_mutex_unlock(&lock);
					return 0;
				}
				if (sscanf(line, "error %i", &code) == 1)
				{
					*event_type = MSG_BARCODEDATA_ERROR;
					*msg = code;
					pthread_mutex_unlock(&lock);
					return 0;
				}
				start = -1;
				pthread_mutex_unlock(&lock);
				continue;
			}
			fseek(feed, start, SEEK_SET);
		}
		pthread_mutex_unlock(&lock);
		usleep(20000);
	}
}

int ITCSCAN_GetScannedDataValues(void *id, unsigned char *data, int *bytes, int *data_type, int *symbology,
	char *symbology_name, int *port_id, char *port_name, char *device_type)
{
	pthread_mutex_lock(&lock);
	msg_t *m = &msgs[((int)(long)id - 1) % NMSGS];
	port_t *p = find_port(m->port);
	*bytes = m->len < buffer_size ? m->len : buffer_size;
	memcpy(data, m->data, *bytes);
	*data_type = 0;
	*symbology = m->symbology;
	strcpy(symbology_name, m->symbology_name);
	*port_id = m->port;
	strcpy(port_name, p ? p->name : "");
	strcpy(device_type, p ? p->type : "");
	pthread_mutex_unlock(&lock);
	return 0;
}

int ITCSCAN_GetNotificationValues(void *id, int *port_id, char *port_name, char *device_type, int *state, char *state_name)
{
	pthread_mutex_lock(&lock);
	msg_t *m = &msgs[((int)(long)id - 1) % NMSGS];
	port_t *p = find_port(m->port);
	*port_id = m->port;
	*state = p ? p->state : 0;
	strcpy(port_name, p ? p->name : "");
	strcpy(device_type, p ? p->type : "");
	strcpy(state_name, p ? state_names[p->state] : "");
	pthread_mutex_unlock(&lock);
	return 0;
}

int ITCSCAN_SetPostRead(int handle, int on)
{
	if (handle != open_handle || handle == 0) return E_HANDLE;
	post_read = on;
	return 0;
}

int ITCSCAN_GetNumPorts(int handle, int *count)
{
	if (handle != open_handle || handle == 0) return E_HANDLE;
	*count = port_count;
	return 0;
}

int ITCSCAN_GetFirstPortID(int handle, int *id)
{
	if (handle != open_handle || handle == 0) return E_HANDLE;
	*id = ports[first_port].id;
	return 0;
}

/* Moves id to the next port; 1 when id was the last one. */
int ITCSCAN_GetNextPortID(int handle, int *id)
{
	if (handle != open_handle || handle == 0) return E_HANDLE;
	port_t *p = find_port(*id);
	if (!p) return E_PORT;
	if (p + 1 >= ports + first_port + port_count) return 1;
	*id = p[1].id;
	return 0;
}

int ITCSCAN_GetPortDetail(int handle, int id, char *device_type, char *name, int *state, char *state_name)
{
	port_t *p = find_port(id);
	if (handle != open_handle || handle == 0) return E_HANDLE;
	if (!p) return E_PORT;
	strcpy(device_type, p->type);
	strcpy(name, p->name);
	*state = p->state;
	strcpy(state_name, state_names[p->state]);
	return 0;
}

int ITCSCAN_GetPortName(int handle, int id, char *name)
{
	port_t *p = find_port(id);
	if (handle != open_handle || handle == 0) return E_HANDLE;
	if (!p) return E_PORT;
	strcpy(name, p->name);
	return 0;
}

int ITCSCAN_GetPortDeviceType(int handle, int id, char *device_type)
{
	port_t *p = find_port(id);
	if (handle != open_handle || handle == 0) return E_HANDLE;
	if (!p) return E_PORT;
	strcpy(device_type, p->type);
	return 0;
}

int ITCSCAN_SetPortDeviceType(int handle, int id, const char *device_type)
{
	port_t *p = find_port(id);
	if (handle != open_handle || handle == 0) return E_HANDLE;
	if (!p) return E_PORT;
	snprintf(p->type, sizeof p->type, "%s", device_type);
	return 0;
}

int ITCSCAN_GetPortStateString(int handle, int id, int *state, char *state_name)
{
	port_t *p = find_port(id);
	if (handle != open_handle || handle == 0) return E_HANDLE;
	if (!p) return E_PORT;
	*state = p->state;
	strcpy(state_name, state_names[p->state]);
	return 0;
}

int ITCSCAN_SetPortState(int handle, int id, int state)
{
	port_t *p = find_port(id);
	if (handle != open_handle || handle == 0) return E_HANDLE;
	if (!p) return E_PORT;
	if (state < 1 || state > 3) return E_STATE;
	p->state = state;
	return 0;
}

/* Keeps command bytes 2.. as the value of group cmd[0], field cmd[1]. */
static int store(value_t *table, int handle, const unsigned char *cmd, int len)
{
	if (handle != open_handle || handle == 0) return E_HANDLE;
	if (len < 2 || len - 2 > 256) return E_STATE;
	pthread_mutex_lock(&lock);
	int i = 0;
	while (i < NVALUES - 1 && table[i].len && memcmp(table[i].key, cmd, 2)) i++;
	memcpy(table[i].key, cmd, 2);
	table[i].len = len - 2;
	memcpy(table[i].data, cmd + 2, len - 2);
	pthread_mutex_unlock(&lock);
	return 0;
}

/* Answers group and field, then the kept value; *size is the buffer's size in, the answer's out. */
static int answer(value_t *table, int handle, const unsigned char *cmd, int len, unsigned char *out, int *size)
{
	if (handle != open_handle || handle == 0) return E_HANDLE;
	if (len < 2) return E_STATE;
	for (int i = 0; i < NVALUES && table[i].len; i++)
		if (!memcmp(table[i].key, cmd, 2))
		{
			if (*size < table[i].len + 2) return E_BUFFER;
			memcpy(out, cmd, 2);
			memcpy(out + 2, table[i].data, table[i].len);
			*size = table[i].len + 2;
			return 0;
		}
	return E_NOTSET;
}

int ITCSCAN_SetConfigInfo(int handle, const unsigned char *cmd, int len) { return store(config, handle, cmd, len); }
int ITCSCAN_GetConfigInfo(int handle, const unsigned char *cmd, int len, unsigned char *out, int *size) { return answer(config, handle, cmd, len, out, size); }
int ITCSCAN_ControlCommandSettings(int handle, const unsigned char *cmd, int len) { return store(status, handle, cmd, len); }
int ITCSCAN_StatusReadCommand(int handle, const unsigned char *cmd, int len, unsigned char *out, int *size) { return answer(status, handle, cmd, len, out, size); }
