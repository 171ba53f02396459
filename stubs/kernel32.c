/*
 * Stands in for the Win32 calls GetPrivateProfileString and WritePrivateProfileString, which
 * don't exist outside Windows. The build makes libkernel32.so of it, which Mono loads for
 * IniFile's [DllImport("kernel32")]. Works on the INI file at filePath: [section] headers and
 * key=value lines, names matched without regard to case, spaces around names and values ignored.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Where a key's line stands in the text, or where a new one goes. A found value ends at end. */
struct Place
{
	int sectionFound;
	int keyFound;
	size_t start;
	size_t end;
	size_t valueStart;
};

static int IsSpace(char c)
{
	return (c == ' ' || c == '\t' || c == '\r');
}

/* Compares text[start, end), spaces trimmed, with name. */
static int NameIs(const char *text, size_t start, size_t end, const char *name)
{
	while (start < end && IsSpace(text[start]))
		start++;
	while (end > start && IsSpace(text[end - 1]))
		end--;
	return (end - start == strlen(name) && strncasecmp(text + start, name, end - start) == 0);
}

/* Reads the whole file, ended with a NUL. A missing file reads as empty. */
static char *ReadAll(const char *filePath, size_t *length)
{
	char *text;
	long size = 0;
	FILE *file = fopen(filePath, "rb");

	if (file != NULL && fseek(file, 0, SEEK_END) == 0 && (size = ftell(file)) > 0)
		rewind(file);
	*length = (size > 0) ? (size_t)size : 0;
	text = malloc(*length + 1);
	if (file != NULL)
	{
		*length = fread(text, 1, *length, file);
		fclose(file);
	}
	text[*length] = '\0';
	return text;
}

/*
 * Finds key in section. Without the key, start and end both point after the section's last
 * non-blank line, or at the end of the text when there is no such section.
 */
static void Find(const char *text, size_t length, const char *section, const char *key, struct Place *place)
{
	size_t line = 0;
	int inSection = 0;

	memset(place, 0, sizeof(*place));
	place->start = length;
	place->end = length;
	while (line < length)
	{
		size_t next = line;
		size_t first = line;
		size_t last;
		const char *equals;

		while (next < length && text[next] != '\n')
			next++;
		last = next;
		if (next < length)
			next++;
		while (first < last && IsSpace(text[first]))
			first++;
		while (last > first && IsSpace(text[last - 1]))
			last--;

		if (first < last && text[first] == '[')
		{
			const char *close = memchr(text + first, ']', last - first);
			inSection = (close != NULL && NameIs(text, first + 1, close - text, section));
			if (inSection)
			{
				place->sectionFound = 1;
				place->start = place->end = next;
			}
		}
		else if (inSection && first < last)
		{
			place->start = place->end = next;
			equals = memchr(text + first, '=', last - first);
			if (equals != NULL && NameIs(text, first, equals - text, key))
			{
				place->keyFound = 1;
				place->start = line;
				place->end = last;
				place->valueStart = equals + 1 - text;
				while (place->valueStart < last && IsSpace(text[place->valueStart]))
					place->valueStart++;
				return;
			}
		}
		line = next;
	}
}

int GetPrivateProfileString(const char *section, const char *key, const char *defaultValue,
	char *outString, int size, const char *filePath)
{
	size_t length;
	char *text = ReadAll(filePath, &length);
	struct Place place;
	const char *value = defaultValue;
	size_t count = (defaultValue != NULL) ? strlen(defaultValue) : 0;

	Find(text, length, section, key, &place);
	if (place.keyFound)
	{
		value = text + place.valueStart;
		count = place.end - place.valueStart;
	}
	if (size <= 0)
		count = 0;
	else
	{
		if (count > (size_t)size - 1)
			count = (size_t)size - 1;
		memcpy(outString, value, count);
		outString[count] = '\0';
	}
	free(text);
	return (int)count;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
	const char *filePath)
{
	size_t length;
	char *text = ReadAll(filePath, &length);
	struct Place place;
	FILE *file;
	int written;

	Find(text, length, section, key, &place);
	file = fopen(filePath, "wb");
	if (file == NULL)
	{
		free(text);
		return 0;
	}

	/* Everything before the key's line or the insert point stays, then the new line, then the rest. */
	fwrite(text, 1, place.start, file);
	if (place.keyFound == 0 && place.start > 0 && text[place.start - 1] != '\n')
		fputc('\n', file);
	if (place.sectionFound == 0)
		fprintf(file, "[%s]\n", section);
	fprintf(file, place.keyFound ? "%s=%s" : "%s=%s\n", key, val);
	fwrite(text + place.end, 1, length - place.end, file);

	written = (ferror(file) == 0);
	written = (fclose(file) == 0) && written;
	free(text);
	return written;
}
