/*
 * Stand-in for the parts of kernel32 and User32 that PinToTaskbarInterface calls through
 * DllImport: LoadLibrary and FreeLibrary for shell32.dll, and LoadString reading the verb names
 * from shell32.dll's string table. The build compiles this file into libkernel32.so and
 * libUser32.so, which .NET finds for "kernel32" and "User32" on Linux.
 */
#include <stddef.h>
#include <string.h>
#include <strings.h>

/* The module handle that LoadLibrary gives for shell32.dll; any other name fails with NULL. */
#define SHELL32_HANDLE ((void *)0x5332)

struct string_entry {
	int id;
	const char *text;
};

static const struct string_entry shell32_strings[] = {
	{ 5386, "Pin to Tas&kbar" },
	{ 5387, "Unpin from Tas&kbar" },
};

void *LoadLibrary(const char *file_name)
{
	if (file_name != NULL && strcasecmp(file_name, "shell32.dll") == 0)
		return SHELL32_HANDLE;
	return NULL;
}

int FreeLibrary(void *module)
{
	return module == SHELL32_HANDLE;
}

/*
 * Only the read-only form is served: with buffer_max 0, *buffer points at the text in the string
 * table and its length is returned. An unknown module or id, or any other buffer_max, returns 0.
 */
int LoadString(void *instance, int id, const char **buffer, int buffer_max)
{
	size_t i;

	if (instance != SHELL32_HANDLE || buffer_max != 0)
		return 0;
	for (i = 0; i < sizeof shell32_strings / sizeof shell32_strings[0]; i++) {
		if (shell32_strings[i].id == id) {
			*buffer = shell32_strings[i].text;
			return (int)strlen(shell32_strings[i].text);
		}
	}
	return 0;
}
