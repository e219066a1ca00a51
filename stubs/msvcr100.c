/*
 * Stand-in for MSVCR100.dll, the C runtime of the library's x86 build: operator new and
 * operator new[] (exported as new and NewArray) and _cexit.
 * The library keeps pointers in 32-bit words, so every block handed out lies below 2 GB. Blocks
 * are carved from chunks mapped there and are not given back.
 */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <sys/mman.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0
#endif

#define LOW_START 0x10000000UL
#define LOW_LIMIT 0x80000000UL
#define CHUNK 0x100000UL

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static uintptr_t next_free, chunk_end, next_hint = LOW_START;

/* Maps a chunk of at least size bytes below LOW_LIMIT at the first address that is free. */
static int map_low(size_t size)
{
	size_t length = (size + CHUNK - 1) & ~(CHUNK - 1);
	for (uintptr_t hint = next_hint; hint + length <= LOW_LIMIT; hint += CHUNK) {
		void *p = mmap((void *)hint, length, PROT_READ | PROT_WRITE,
			MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
		if (p == MAP_FAILED)
			continue;
		/* Without MAP_FIXED_NOREPLACE the address is only a hint. */
		if ((uintptr_t)p != hint) {
			munmap(p, length);
			continue;
		}
		next_free = hint;
		chunk_end = next_hint = hint + length;
		return 1;
	}
	return 0;
}

static void *allocate_low(uint32_t size)
{
	void *block = NULL;
	size_t length = size == 0 ? 16 : ((size_t)size + 15) & ~(size_t)15;
	pthread_mutex_lock(&lock);
	if (chunk_end - next_free >= length || map_low(length)) {
		block = (void *)next_free;
		next_free += length;
	}
	pthread_mutex_unlock(&lock);
	return block;
}

void *new(uint32_t size)
{
	return allocate_low(size);
}

void *NewArray(uint32_t size)
{
	return allocate_low(size);
}

void _cexit(void)
{
	fflush(NULL);
}
