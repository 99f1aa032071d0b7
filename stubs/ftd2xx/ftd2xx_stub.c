/*
 * Stand-in for the FTDI D2XX driver (libFTD2XX.so) with one simulated D4A controller attached.
 * This is not the vendor's code. It has only the functions UsbCsWrapper calls, with the argument
 * types UsbCsWrapper declares (the handle is a UInt32 there, so it is a uint32_t here).
 *
 * The simulated D4A takes the Modbus ASCII frames written to it (':' addr func data LRC CR LF in
 * hex ASCII), checks the LRC and, for device address 1, runs read holding registers (03) and write
 * single register (06) on its own table of holding registers, kept in process memory. The reply
 * frame is queued for FT_Read. A frame with a bad LRC gets no reply; another function gets an
 * exception reply. Register 40011 holds the firmware version: 116, or D4A_VERSION when it is set.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define FT_OK 0
#define FT_INVALID_HANDLE 1
#define FT_DEVICE_NOT_FOUND 2
#define FT_DEVICE_NOT_OPENED 3
#define FT_OPEN_BY_SERIAL_NUMBER 1
#define FT_FLAGS_OPENED 1
#define FT_DEVICE_232R 5

#define D4A_ID 0x4036001
#define D4A_SERIAL "D4A00001"
#define D4A_DESCRIPTION "D4A"
#define D4A_HANDLE 1
#define D4A_ADDRESS 1
#define VERSION_REGISTER 10	/* 40011 - 40001 */

static uint16_t regs[65536];
static int regs_ready;
static int opened;
static uint32_t read_timeout;

static unsigned char frame[1 + 2 * 256 + 2];	/* one ASCII frame being written, from ':' on */
static size_t frame_len;
static unsigned char rx[1024];		/* reply bytes waiting for FT_Read */
static size_t rx_len, rx_pos;

static int hex_value(unsigned char c)
{
	if (c >= '0' && c <= '9')
		return c - '0';
	if (c >= 'A' && c <= 'F')
		return c - 'A' + 10;
	if (c >= 'a' && c <= 'f')
		return c - 'a' + 10;
	return -1;
}

static void queue_reply(const unsigned char *pdu, size_t n)
{
	static const char hex[] = "0123456789ABCDEF";
	unsigned char lrc = D4A_ADDRESS;
	unsigned char b;
	size_t i;

	if (rx_pos == rx_len)
		rx_len = rx_pos = 0;
	if (rx_len + 2 * (n + 2) + 3 > sizeof(rx))
		return;
	for (i = 0; i < n; i++)
		lrc += pdu[i];
	lrc = (unsigned char)-lrc;
	rx[rx_len++] = ':';
	for (i = 0; i < n + 2; i++) {
		b = i == 0 ? D4A_ADDRESS : i == n + 1 ? lrc : pdu[i - 1];
		rx[rx_len++] = hex[b >> 4];
		rx[rx_len++] = hex[b & 0x0F];
	}
	rx[rx_len++] = '\r';
	rx[rx_len++] = '\n';
}

static void exception_reply(unsigned char func, unsigned char code)
{
	unsigned char pdu[2];

	pdu[0] = func | 0x80;
	pdu[1] = code;
	queue_reply(pdu, 2);
}

/* frame holds ':' hex... CR LF; the binary part is addr func data LRC. */
static void handle_frame(void)
{
	unsigned char bin[256], reply[256];
	unsigned char sum = 0;
	size_t n = 0, i, len;
	unsigned int start, count;
	int hi, lo;

	if (frame_len < 4 || frame[frame_len - 1] != '\n' || frame[frame_len - 2] != '\r' || (frame_len - 3) % 2 != 0)
		return;
	for (i = 1; i + 2 < frame_len; i += 2) {
		hi = hex_value(frame[i]);
		lo = hex_value(frame[i + 1]);
		if (hi < 0 || lo < 0)
			return;
		bin[n++] = (unsigned char)(hi << 4 | lo);
	}
	for (i = 0; i < n; i++)
		sum += bin[i];
	if (n < 3 || sum != 0 || bin[0] != D4A_ADDRESS)
		return;

	/* bin[1] is the function, bin[2 .. n-2] its data */
	len = n - 3;
	switch (bin[1]) {
	case 0x03:
		if (len != 4) {
			exception_reply(bin[1], 0x03);
			return;
		}
		start = bin[2] << 8 | bin[3];
		count = bin[4] << 8 | bin[5];
		if (count < 1 || count > 125) {
			exception_reply(bin[1], 0x03);
			return;
		}
		if (start + count > 65536) {
			exception_reply(bin[1], 0x02);
			return;
		}
		reply[0] = 0x03;
		reply[1] = (unsigned char)(2 * count);
		for (i = 0; i < count; i++) {
			reply[2 + 2 * i] = regs[start + i] >> 8;
			reply[3 + 2 * i] = regs[start + i] & 0xFF;
		}
		queue_reply(reply, 2 + 2 * count);
		return;
	case 0x06:
		if (len != 4) {
			exception_reply(bin[1], 0x03);
			return;
		}
		regs[bin[2] << 8 | bin[3]] = (uint16_t)(bin[4] << 8 | bin[5]);
		queue_reply(bin + 1, 5);	/* the echo of the request */
		return;
	default:
		exception_reply(bin[1], 0x01);
	}
}

uint32_t FT_CreateDeviceInfoList(uint32_t *lpdwNumDevs)
{
	*lpdwNumDevs = 1;
	return FT_OK;
}

uint32_t FT_GetDeviceInfoDetail(uint32_t dwIndex, uint32_t *lpdwFlags, uint32_t *lpdwType, uint32_t *lpdwID,
	uint32_t *lpdwLocId, char *pcSerialNumber, char *pcDescription, uint32_t *ftHandle)
{
	if (dwIndex != 0)
		return FT_DEVICE_NOT_FOUND;
	*lpdwFlags = opened ? FT_FLAGS_OPENED : 0;
	*lpdwType = FT_DEVICE_232R;
	*lpdwID = D4A_ID;
	*lpdwLocId = 0x11;
	strcpy(pcSerialNumber, D4A_SERIAL);
	strcpy(pcDescription, D4A_DESCRIPTION);
	*ftHandle = opened ? D4A_HANDLE : 0;
	return FT_OK;
}

uint32_t FT_OpenEx(const char *pvArg1, uint32_t dwFlags, uint32_t *ftHandle)
{
	const char *version;

	if (dwFlags != FT_OPEN_BY_SERIAL_NUMBER || pvArg1 == NULL || strcmp(pvArg1, D4A_SERIAL) != 0)
		return FT_DEVICE_NOT_FOUND;
	if (opened)
		return FT_DEVICE_NOT_OPENED;
	if (!regs_ready) {
		version = getenv("D4A_VERSION");
		regs[VERSION_REGISTER] = version != NULL ? (uint16_t)atoi(version) : 116;
		regs_ready = 1;
	}
	opened = 1;
	frame_len = rx_len = rx_pos = 0;
	*ftHandle = D4A_HANDLE;
	return FT_OK;
}

uint32_t FT_Close(uint32_t ftHandle)
{
	if (ftHandle != D4A_HANDLE || !opened)
		return FT_INVALID_HANDLE;
	opened = 0;
	return FT_OK;
}

uint32_t FT_SetTimeouts(uint32_t ftHandle, uint32_t dwReadTimeout, uint32_t dwWriteTimeout)
{
	if (ftHandle != D4A_HANDLE || !opened)
		return FT_INVALID_HANDLE;
	read_timeout = dwReadTimeout;
	return FT_OK;
}

uint32_t FT_SetBaudRate(uint32_t ftHandle, uint32_t dwBaudRate)
{
	if (ftHandle != D4A_HANDLE || !opened)
		return FT_INVALID_HANDLE;
	return FT_OK;
}

uint32_t FT_SetDataCharacteristics(uint32_t ftHandle, unsigned char uWordLength, unsigned char uStopBits, unsigned char uParity)
{
	if (ftHandle != D4A_HANDLE || !opened)
		return FT_INVALID_HANDLE;
	return FT_OK;
}

uint32_t FT_SetFlowControl(uint32_t ftHandle, uint16_t usFlowControl, unsigned char uXon, unsigned char uXoff)
{
	if (ftHandle != D4A_HANDLE || !opened)
		return FT_INVALID_HANDLE;
	return FT_OK;
}

uint32_t FT_Write(uint32_t ftHandle, const unsigned char *lpBuffer, uint32_t dwBytesToWrite, uint32_t *lpdwBytesWritten)
{
	uint32_t i;

	if (ftHandle != D4A_HANDLE || !opened)
		return FT_INVALID_HANDLE;
	for (i = 0; i < dwBytesToWrite; i++) {
		if (lpBuffer[i] == ':')
			frame_len = 0;
		if (frame_len < sizeof(frame))
			frame[frame_len++] = lpBuffer[i];
		if (lpBuffer[i] == '\n') {
			if (frame[0] == ':')
				handle_frame();
			frame_len = 0;
		}
	}
	*lpdwBytesWritten = dwBytesToWrite;
	return FT_OK;
}

/* Returns what is queued, up to dwBytesToRead; with nothing queued it waits the read timeout and
 * returns 0 bytes, as the driver does when the device does not answer. */
uint32_t FT_Read(uint32_t ftHandle, unsigned char *lpBuffer, uint32_t dwBytesToRead, uint32_t *lpdwBytesReturned)
{
	uint32_t n = 0;

	if (ftHandle != D4A_HANDLE || !opened)
		return FT_INVALID_HANDLE;
	if (rx_pos == rx_len)
		usleep(read_timeout * 1000);
	while (n < dwBytesToRead && rx_pos < rx_len)
		lpBuffer[n++] = rx[rx_pos++];
	*lpdwBytesReturned = n;
	return FT_OK;
}
