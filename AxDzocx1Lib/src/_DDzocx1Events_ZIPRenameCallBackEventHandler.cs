/*
 * Handler signature for the rename callback event: sender plus argument object.
 */
namespace AxDzocx1Lib
{
    public delegate void _DDzocx1Events_ZIPRenameCallBackEventHandler(object sender, _DDzocx1Events_ZIPRenameCallBackEvent e);
}
