/* Stand-in for Windows' user32.dll, which no machine here has. It serves the one call that
   ListViewFind makes, LVM_FINDITEM, by searching the Mono ListView behind the window handle. */
#include <mono/metadata/appdomain.h>
#include <mono/metadata/class.h>
#include <mono/metadata/object.h>

typedef struct { int flags; char *psz; } LVFINDINFO;

static MonoMethod *method(const char *clase, const char *nombre, int parametros)
{
    MonoImage *image = mono_image_loaded("System.Windows.Forms");
    return mono_class_get_method_from_name(
        mono_class_from_name(image, "System.Windows.Forms", clase), nombre, parametros);
}

/* The index of the first item from start on that matches buscar, or -1. */
static int search(void *hwnd, MonoString *buscar, int start, MonoBoolean prefix)
{
    MonoBoolean subItems = 0;
    MonoObject *exc = NULL;
    void *args[4] = { &hwnd };
    MonoObject *list = mono_runtime_invoke(method("Control", "FromHandle", 1), NULL, args, NULL);
    args[0] = buscar; args[1] = &subItems; args[2] = &start; args[3] = &prefix;
    MonoObject *item = mono_runtime_invoke(method("ListView", "FindItemWithText", 4), list, args, &exc);
    if (exc != NULL || item == NULL)
    {
        return -1;
    }
    return *(int *)mono_object_unbox(mono_runtime_invoke(method("ListViewItem", "get_Index", 0), item, NULL, NULL));
}

int SendMessage(void *hwnd, int msg, int iStart, LVFINDINFO *find)
{
    if (msg != 0x100D)
    {
        return 0;
    }
    MonoString *buscar = mono_string_new(mono_domain_get(), find->psz);
    MonoBoolean prefix = (find->flags & 0x8) != 0;
    int index = search(hwnd, buscar, iStart + 1, prefix);
    if (index < 0 && (find->flags & 0x20))
    {
        index = search(hwnd, buscar, 0, prefix);
    }
    return index;
}
