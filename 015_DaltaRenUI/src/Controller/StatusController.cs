using DaltaRen.UI.Controller.Base;
using DaltaRen.UI.UserControls.Roster;

namespace DaltaRen.UI.Controller
{
    /// <summary>
    /// Empty controller; all behaviour comes from BaseController.
    /// </summary>
    class StatusController : BaseController
    {
    }
    
}
