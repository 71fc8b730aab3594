/* Memory in the low 2 GB of the address space for the Bluetooth stand-ins. The adapters were
   written for a 32-bit process: they pass blocks as window-message lParams (ints) and read the
   pointers the stacks leave in them as 32-bit values. Blocks from here keep such values whole
   in a 64-bit process, as a 32-bit stack and C runtime would give them. */
#ifndef HSU_LOWMEM_H
#define HSU_LOWMEM_H
#include <stddef.h>
#include <stdint.h>
#include <string.h>
#include <pthread.h>
#include <sys/mman.h>

#ifndef MAP_32BIT
#define MAP_32BIT 0
#endif

#define LOWMEM_ARENA (8u << 20)

typedef struct lowmem_block { uint32_t size; uint32_t used; } lowmem_block;

static unsigned char* g_lowmem_base;
static size_t g_lowmem_top;
static pthread_mutex_t g_lowmem_lock = PTHREAD_MUTEX_INITIALIZER;

static int lowmem_init(void)
{
    if (g_lowmem_base)
    {
        return 1;
    }
    void* p = mmap((void*)0x20000000, LOWMEM_ARENA, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
    if (MAP_FAILED == p || (uintptr_t)p + LOWMEM_ARENA > 0x7FFFFFFFu)
    {
        if (MAP_FAILED != p)
        {
            munmap(p, LOWMEM_ARENA);
        }
        return 0;
    }
    g_lowmem_base = (unsigned char*)p;
    g_lowmem_top = 0;
    return 1;
}

/* First fit over the blocks handed out so far, then the untouched rest of the arena. */
static void* lowmem_alloc(size_t n)
{
    void* result = NULL;
    uint32_t size = (uint32_t)((n + 15u) & ~(size_t)15u);
    if (0 == size)
    {
        size = 16;
    }
    pthread_mutex_lock(&g_lowmem_lock);
    if (lowmem_init())
    {
        size_t off = 0;
        while (off < g_lowmem_top)
        {
            lowmem_block* b = (lowmem_block*)(g_lowmem_base + off);
            if (!b->used && b->size >= size)
            {
                b->used = 1;
                result = b + 1;
                break;
            }
            off += sizeof(lowmem_block) + b->size;
        }
        if (!result && g_lowmem_top + sizeof(lowmem_block) + size <= LOWMEM_ARENA)
        {
            lowmem_block* b = (lowmem_block*)(g_lowmem_base + g_lowmem_top);
            b->size = size;
            b->used = 1;
            g_lowmem_top += sizeof(lowmem_block) + size;
            result = b + 1;
        }
        if (result)
        {
            memset(result, 0, ((lowmem_block*)result - 1)->size);
        }
    }
    pthread_mutex_unlock(&g_lowmem_lock);
    return result;
}

static int lowmem_free(void* p)
{
    unsigned char* c = (unsigned char*)p;
    if (!p || !g_lowmem_base || c < g_lowmem_base + sizeof(lowmem_block) || c >= g_lowmem_base + LOWMEM_ARENA)
    {
        return 0;
    }
    pthread_mutex_lock(&g_lowmem_lock);
    ((lowmem_block*)p - 1)->used = 0;
    pthread_mutex_unlock(&g_lowmem_lock);
    return 1;
}
#endif
