/* Stand-in for the COM runtime's CoCreateInstance (ole32), which Mono's COM interop calls when the
   program creates a COM class (013 SliderShowForm and 020's capture forms create DirectShow's filter
   graph). No COM class is registered here, and Mono 6.8 ends the whole process when the call is
   missing or fails, so the object made answers IUnknown alone: the callers' cast to a DirectShow
   interface fails, and they take their "could not get interfaces" path. Built by stubs/Stubs.csproj
   into bin/libole32.so, found through LD_LIBRARY_PATH. */
#include <stdint.h>
#include <string.h>

typedef struct { void **vtbl; } unknown;

static const unsigned char iid_unknown[16] = { 0, 0, 0, 0, 0, 0, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0x46 };

static int32_t query_interface(unknown *self, const void *iid, void **out)
{
	*out = memcmp(iid, iid_unknown, 16) ? 0 : self;
	return *out ? 0 : (int32_t)0x80004002; /* E_NOINTERFACE */
}

static uint32_t add_ref(unknown *self) { return 1; }
static uint32_t release(unknown *self) { return 1; }

static void *vtbl[] = { (void *)query_interface, (void *)add_ref, (void *)release };
static unknown object = { vtbl };

int32_t CoCreateInstance(const void *clsid, void *outer, uint32_t context, const void *iid, void **out)
{
	return query_interface(&object, iid, out);
}
