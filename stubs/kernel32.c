/*
 * Stand-in for EncodePointer and DecodePointer of KERNEL32.dll: a pointer is kept mixed with a
 * secret of the process, and decoding takes the secret out again.
 */
#include <stdint.h>
#include <unistd.h>

static uintptr_t secret(void)
{
	static uintptr_t value;
	if (value == 0)
		value = ((uintptr_t)getpid() * (uintptr_t)0x9E3779B97F4A7C15ULL) | 1;
	return value;
}

void *EncodePointer(void *pointer)
{
	return (void *)((uintptr_t)pointer ^ secret());
}

void *DecodePointer(void *pointer)
{
	return (void *)((uintptr_t)pointer ^ secret());
}
