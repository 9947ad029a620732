using System;
using System.Linq;

namespace DaltaRen.UI.Controller
{
    // Delegate that allows us to set the text of a label 
    // from a background thread
    public delegate void SetLabelCallBack(string value);

    // Delegate that allows us to call a void method 
    // on a Winforms control from a background thread
    public delegate void SetVoidCallBack();
}
