/*
 * Stand-in for Windows' winmm.dll, for running ME1 under Mono on Linux. It is no sound device:
 * mciSendString takes the commands ME1 sends for a wave file ("open \"file\" type waveaudio
 * alias a", "play a notify", "stop a", "close a"), checks and opens the file and answers the
 * MCI error codes of mmsystem.h, but it plays nothing and posts no MM_MCINOTIFY.
 * Windows paths are taken with '\' as '/'.
 */
#include <stdio.h>
#include <string.h>

#define MCIERR_UNRECOGNIZED_COMMAND 261
#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_FILE_NOT_FOUND 275
#define MCIERR_DUPLICATE_ALIAS 289
#define MCIERR_INVALID_FILE 304

static FILE *wave = NULL;
static char alias[64];

static unsigned int open_wave(const char *command)
{
	char path[4096], name[64], header[12];
	const char *p;
	size_t len;

	if (sscanf(command, "open \"%4095[^\"]\"", path) != 1 || (p = strstr(command, " alias ")) == NULL || sscanf(p, " alias %63s", name) != 1)
		return MCIERR_UNRECOGNIZED_COMMAND;
	if (wave != NULL)
		return MCIERR_DUPLICATE_ALIAS;
	for (len = 0; path[len] != '\0'; len++)
		if (path[len] == '\\')
			path[len] = '/';

	wave = fopen(path, "rb");
	if (wave == NULL)
		return MCIERR_FILE_NOT_FOUND;
	if (fread(header, 1, 12, wave) != 12 || memcmp(header, "RIFF", 4) != 0 || memcmp(header + 8, "WAVE", 4) != 0) {
		fclose(wave);
		wave = NULL;
		return MCIERR_INVALID_FILE;
	}
	strcpy(alias, name);
	return 0;
}

unsigned int mciSendString(const char *command, char *returnString, unsigned int returnLength, void *hwndCallback)
{
	char verb[16], name[64];

	if (command == NULL || sscanf(command, "%15s", verb) != 1)
		return MCIERR_UNRECOGNIZED_COMMAND;
	if (strcmp(verb, "open") == 0)
		return open_wave(command);
	if (sscanf(command, "%*s %63s", name) != 1 || wave == NULL || strcmp(name, alias) != 0)
		return MCIERR_INVALID_DEVICE_NAME;

	if (strcmp(verb, "close") == 0) {
		fclose(wave);
		wave = NULL;
	} else if (strcmp(verb, "play") != 0 && strcmp(verb, "stop") != 0)
		return MCIERR_UNRECOGNIZED_COMMAND;
	return 0;
}
