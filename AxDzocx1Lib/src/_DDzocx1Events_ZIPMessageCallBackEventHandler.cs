/*
 * Handler signature for the message callback event: sender plus argument object.
 */
namespace AxDzocx1Lib
{
    public delegate void _DDzocx1Events_ZIPMessageCallBackEventHandler(object sender, _DDzocx1Events_ZIPMessageCallBackEvent e);
}
