/* Stand-in for gdi32.dll on Linux (absent there). Only CreateRoundRectRgn, which the picker
   wrapper hands to Region.FromHrgn: on Mono that takes a GDI+ region, so the rounded rectangle
   is built as a libgdiplus path region (libgdiplus is already loaded by System.Drawing).
   Built by RemotePayrollEntryComponentsUI.csproj and mapped to by its .dll.config. */
#define _GNU_SOURCE
#include <dlfcn.h>

typedef int (*CreatePath)(int fillMode, void **path);
typedef int (*AddArc)(void *path, float x, float y, float width, float height, float start, float sweep);
typedef int (*Close)(void *path);
typedef int (*CreateRegionPath)(void *path, void **region);
typedef int (*DeletePath)(void *path);

void *CreateRoundRectRgn(int left, int top, int right, int bottom, int widthEllipse, int heightEllipse)
{
    CreatePath createPath = (CreatePath)dlsym(RTLD_DEFAULT, "GdipCreatePath");
    AddArc addArc = (AddArc)dlsym(RTLD_DEFAULT, "GdipAddPathArc");
    Close closeFigure = (Close)dlsym(RTLD_DEFAULT, "GdipClosePathFigure");
    CreateRegionPath createRegion = (CreateRegionPath)dlsym(RTLD_DEFAULT, "GdipCreateRegionPath");
    DeletePath deletePath = (DeletePath)dlsym(RTLD_DEFAULT, "GdipDeletePath");
    void *path = 0, *region = 0;
    float w = widthEllipse, h = heightEllipse;
    if (!createPath || !addArc || !closeFigure || !createRegion || !deletePath || createPath(0, &path) != 0)
        return 0;
    addArc(path, left, top, w, h, 180, 90);
    addArc(path, right - w, top, w, h, 270, 90);
    addArc(path, right - w, bottom - h, w, h, 0, 90);
    addArc(path, left, bottom - h, w, h, 90, 90);
    closeFigure(path);
    createRegion(path, &region);
    deletePath(path);
    return region;
}
