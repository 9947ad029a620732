/*
 * Hidden WinForms control that creates its window handle when constructed.
 */
using System.Windows.Forms;

namespace LorvaTro
{
    internal class Invoker : Control
    {
        internal Invoker()
        {
            CreateHandle();
        }
    }
}
