/*
 * Declares a controller that adds nothing to BaseController.
 */
using DaltaRen.UI.Controller.Base;

namespace DaltaRen.UI.Controller
{
    class StatusController : BaseController
    {
    }
    
}
