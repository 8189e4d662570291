/* A stand-in for Windows' COM runtime and for the native licence server behind LicClientUILib,
   so that its interop types run under Mono, which loads this as "ole32" (libole32.so). It exports
   CoCreateInstance alone, for LicenseDialogClass, LicenseObserverClass and ClientAppClass, and
   opens no window. Not thread-safe: one caller at a time. */
#include <errno.h>
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t *BSTR;
typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
typedef HRESULT (*Method)();
#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_FAIL ((HRESULT)0x80004005)
#define ERROR_FILE_NOT_FOUND ((HRESULT)0x80070002)
#define CLASS_E_CLASSNOTAVAILABLE ((HRESULT)0x80040111)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define CONNECT_E_CANNOTCONNECT ((HRESULT)0x80040202)
#define TYPE_SIMPLE 1
#define TYPE_ANY 15
/* Calls the method in a slot of an interface pointer's vtable, passing the pointer first. */
#define CALL(p, slot, ...) ((Method)(*(void ***)(p))[slot])(p, ##__VA_ARGS__)

static const GUID IID_IUnknown = {0, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IConnectionPointContainer = {0xB196B284, 0xBAB4, 0x101A, {0xB6, 0x9C, 0, 0xAA, 0, 0x34, 0x1D, 0x07}};
static const GUID IID_IConnectionPoint = {0xB196B286, 0xBAB4, 0x101A, {0xB6, 0x9C, 0, 0xAA, 0, 0x34, 0x1D, 0x07}};
/* The GUIDs that src/ declares. */
static const GUID CLSID_LicenseDialogClass = {0x7E7D6AFD, 0x74E8, 0x40DB, {0x87, 0x57, 0xD0, 0xCD, 0x75, 0x05, 0xA4, 0x74}};
static const GUID CLSID_LicenseObserverClass = {0x99B77095, 0x99F5, 0x465E, {0x80, 0xCE, 0x5D, 0x41, 0xB4, 0xCE, 0xDC, 0x13}};
static const GUID CLSID_ClientAppClass = {0x76B10243, 0xE114, 0x486C, {0x94, 0x7A, 0x4A, 0x7E, 0x07, 0x34, 0x7C, 0xFD}};
static const GUID IID_ILicenseDialog = {0xFD616D4F, 0xD327, 0x4E5B, {0xB3, 0x7E, 0x3B, 0xD3, 0x92, 0x5A, 0x81, 0xB8}};
static const GUID IID_ILicenseObserver = {0x006CA271, 0x08B6, 0x438E, {0xB1, 0xCB, 0xEE, 0x5C, 0x24, 0x27, 0x73, 0xF5}};
static const GUID IID_ClientApp = {0x92CC8265, 0xCE3C, 0x47D2, {0xBF, 0x85, 0xC3, 0x1A, 0xD4, 0xE9, 0x36, 0x03}};
static const GUID IID__IClientAppEvents = {0x195457B1, 0x353A, 0x4225, {0xB0, 0xD8, 0x7E, 0x81, 0x40, 0x66, 0x0F, 0x76}};

static int is(const GUID *a, const GUID *b) { return !memcmp(a, b, sizeof *a); }

static HRESULT not_implemented(void) { return E_NOTIMPL; }

/* Hands out an interface pointer with a reference added, or E_NOINTERFACE for none. */
static HRESULT answer(void *p, void **out)
{
    if (!(*out = p)) return E_NOINTERFACE;
    CALL(p, 1);
    return S_OK;
}

/* A growing list of pointers. */
typedef struct { void **at; int n; } List;

static void push(List *l, void *p)
{
    l->at = realloc(l->at, (l->n + 1) * sizeof *l->at);
    l->at[l->n++] = p;
}

static void cut(List *l, int i) { memmove(l->at + i, l->at + i + 1, (--l->n - i) * sizeof *l->at); }

static int find(const List *l, void *p)
{
    for (int i = 0; i < l->n; i++)
        if (l->at[i] == p) return i;
    return -1;
}

/* Converts n bytes between two encodings; 4 bytes stay free in front for a BSTR's length, and
   the result ends with two zero bytes. */
static char *convert(const char *to, const char *from, char *in, size_t n, uint32_t *length)
{
    size_t room = 2 * n;
    char *buffer = calloc(room + 6, 1), *out = buffer + 4;
    iconv_t cd = iconv_open(to, from);
    iconv(cd, &in, &n, &out, &room);
    iconv_close(cd);
    *length = out - buffer - 4;
    return buffer;
}

static BSTR bstr_from_utf8(char *text, size_t n)
{
    uint32_t length;
    char *buffer = convert("UTF-16LE", "UTF-8", text, n, &length);
    *(uint32_t *)buffer = length;
    return (BSTR)(buffer + 4);
}

static void bstr_free(BSTR b) { free((char *)b - 4); }

/* A ClientApp: one object for IUnknown and ClientApp, one for IConnectionPointContainer, and its
   connection point, an object of its own that keeps the application alive. */
typedef struct App App;
typedef struct { void **vtbl; App *app; } Part;
struct App { Part unknown, container, point; long refs; List sinks, cookies; };

/* Every ClientApp made in the process, each with one reference: applications are never freed. */
static List registry;

static unsigned long app_add_ref(Part *p) { return ++p->app->refs; }

static unsigned long app_release(Part *p) { return --p->app->refs; }

static HRESULT app_query(Part *p, const GUID *iid, void **out)
{
    App *a = p->app;
    return answer(is(iid, &IID_IUnknown) || is(iid, &IID_ClientApp) ? &a->unknown
        : is(iid, &IID_IConnectionPointContainer) ? &a->container : NULL, out);
}

static HRESULT point_query(Part *p, const GUID *iid, void **out)
{
    return answer(is(iid, &IID_IUnknown) || is(iid, &IID_IConnectionPoint) ? p : NULL, out);
}

static HRESULT find_connection_point(Part *p, const GUID *iid, void **out)
{
    if (is(iid, &IID__IClientAppEvents)) return answer(&p->app->point, out);
    *out = NULL;
    return CONNECT_E_NOCONNECTION;
}

static HRESULT advise(Part *p, void *sink, uint32_t *cookie)
{
    static uintptr_t last;
    void *events;
    if (CALL(sink, 0, &IID__IClientAppEvents, &events) < 0) return CONNECT_E_CANNOTCONNECT;
    push(&p->app->sinks, events);
    push(&p->app->cookies, (void *)++last);
    *cookie = last;
    return S_OK;
}

static HRESULT unadvise(Part *p, uint32_t cookie)
{
    App *a = p->app;
    int i = find(&a->cookies, (void *)(uintptr_t)cookie);
    if (i < 0) return CONNECT_E_NOCONNECTION;
    CALL(a->sinks.at[i], 2);
    cut(&a->sinks, i);
    cut(&a->cookies, i);
    return S_OK;
}

static void *app_vtbl[] = {app_query, app_add_ref, app_release};
static void *container_vtbl[] = {app_query, app_add_ref, app_release, not_implemented, find_connection_point};
static void *point_vtbl[] = {point_query, app_add_ref, app_release, not_implemented, not_implemented, advise,
    unadvise, not_implemented};

/* The events, in _IClientAppEvents' slots 7, 8 and 9, raised on every sink advised on the
   application. A licence is accepted only where a handler sets the VARIANT_BOOL to true. */
static int validate(App *a, BSTR options, int type)
{
    int16_t accepted = 0;
    for (int i = 0; i < a->sinks.n; i++) CALL(a->sinks.at[i], 7, a, options, type, &accepted);
    return accepted != 0;
}

static void changed(App *a, BSTR options, int type)
{
    for (int i = 0; i < a->sinks.n; i++) CALL(a->sinks.at[i], 8, a, options, type);
}

static void lost(App *a)
{
    for (int i = 0; i < a->sinks.n; i++) CALL(a->sinks.at[i], 9, a);
}

/* A LicenseDialog or a LicenseObserver: the list of applications that it shows or observes. */
typedef struct { void **vtbl; long refs; const GUID *iid; List apps; int suspended; } Lists;

static HRESULT lists_query(Lists *l, const GUID *iid, void **out)
{
    return answer(is(iid, &IID_IUnknown) || is(iid, l->iid) ? l : NULL, out);
}

static unsigned long lists_add_ref(Lists *l) { return ++l->refs; }

static HRESULT add_application(Lists *l, App *a)
{
    if (find(&l->apps, a) < 0) {
        push(&l->apps, a);
        CALL(a, 1);
    }
    return S_OK;
}

static HRESULT remove_application(Lists *l, App *a)
{
    int i = find(&l->apps, a);
    if (i >= 0) {
        cut(&l->apps, i);
        CALL(a, 2);
    }
    return S_OK;
}

static HRESULT kill_observer(Lists *l)
{
    while (l->apps.n) remove_application(l, l->apps.at[0]);
    return S_OK;
}

static unsigned long lists_release(Lists *l)
{
    if (--l->refs) return l->refs;
    kill_observer(l);
    free(l->apps.at);
    free(l);
    return 0;
}

static HRESULT load_registered_applications(Lists *l)
{
    for (int i = 0; i < registry.n; i++) add_application(l, registry.at[i]);
    return S_OK;
}

static HRESULT show_modal(Lists *l, void *parent, int32_t *result)
{
    *result = l->apps.n;
    return S_OK;
}

static HRESULT import_license_file(Lists *l, void *parent, BSTR path, int16_t silent)
{
    uint32_t length;
    char *name = convert("UTF-8", "UTF-16LE", (char *)path, path ? ((uint32_t *)path)[-1] : 0, &length);
    FILE *f = fopen(name + 4, "rb");
    free(name);
    if (!f) return errno == ENOENT ? ERROR_FILE_NOT_FOUND : E_FAIL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    char *text = malloc(n + 1);
    rewind(f);
    n = fread(text, 1, n, f);
    fclose(f);
    BSTR options = bstr_from_utf8(text, n);
    free(text);
    int accepted[l->apps.n + 1];
    for (int i = 0; i < l->apps.n; i++) accepted[i] = validate(l->apps.at[i], options, TYPE_SIMPLE);
    for (int i = 0; i < l->apps.n; i++) {
        if (accepted[i]) changed(l->apps.at[i], options, TYPE_SIMPLE);
        if (!silent) printf("Application %d: licence %s\n", i + 1, accepted[i] ? "accepted" : "refused");
    }
    fflush(stdout);
    bstr_free(options);
    return S_OK;
}

static HRESULT suspend_observer(Lists *l)
{
    l->suspended = 1;
    return S_OK;
}

static HRESULT resume_observer(Lists *l)
{
    l->suspended = 0;
    return S_OK;
}

static HRESULT observe_licenses(Lists *l, int32_t timeout, void *window, int32_t message, int16_t *result)
{
    *result = 0;
    if (l->suspended) return S_OK;
    BSTR options = bstr_from_utf8("", 0);
    int all = l->apps.n > 0;
    for (int i = 0; i < l->apps.n; i++)
        if (!validate(l->apps.at[i], options, TYPE_ANY)) {
            lost(l->apps.at[i]);
            all = 0;
        }
    bstr_free(options);
    *result = all ? -1 : 0;
    return S_OK;
}

static void *dialog_vtbl[] = {lists_query, lists_add_ref, lists_release, add_application, remove_application,
    load_registered_applications, show_modal, import_license_file};
static void *observer_vtbl[] = {lists_query, lists_add_ref, lists_release, add_application, remove_application,
    kill_observer, suspend_observer, resume_observer, observe_licenses};

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    if (is(clsid, &CLSID_ClientAppClass)) {
        App *a = calloc(1, sizeof *a);
        a->unknown = (Part){app_vtbl, a};
        a->container = (Part){container_vtbl, a};
        a->point = (Part){point_vtbl, a};
        a->refs = 1;
        push(&registry, a);
        return app_query(&a->unknown, iid, out);
    }
    int dialog = is(clsid, &CLSID_LicenseDialogClass);
    if (!dialog && !is(clsid, &CLSID_LicenseObserverClass)) {
        *out = NULL;
        return CLASS_E_CLASSNOTAVAILABLE;
    }
    Lists *l = calloc(1, sizeof *l);
    l->vtbl = dialog ? dialog_vtbl : observer_vtbl;
    l->iid = dialog ? &IID_ILicenseDialog : &IID_ILicenseObserver;
    l->refs = 1;
    HRESULT hr = lists_query(l, iid, out);
    lists_release(l);
    return hr;
}
