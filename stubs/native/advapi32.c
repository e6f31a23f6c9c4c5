/* The same stand-in under the lower-case name that some DllImports use (Mono looks names up case-sensitively). */
#include "Advapi32.c"
