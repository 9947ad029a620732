/*
 * Handler signature for the minor status event: sender plus argument object.
 */
namespace AxDzocx1Lib
{
    public delegate void _DDzocx1Events_ZIPMinorStatusEventHandler(object sender, _DDzocx1Events_ZIPMinorStatusEvent e);
}
