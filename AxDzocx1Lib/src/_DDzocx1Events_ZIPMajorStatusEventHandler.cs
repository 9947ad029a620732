/*
 * Handler signature for the major status event: sender plus argument object.
 */
namespace AxDzocx1Lib
{
    public delegate void _DDzocx1Events_ZIPMajorStatusEventHandler(object sender, _DDzocx1Events_ZIPMajorStatusEvent e);
}
