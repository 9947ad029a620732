using System;

namespace DaltaRen.UI.Controls
{
    /// <summary>
    /// Generates and raises EventArguments to allow an EventHandler to be associated with the AddEditButtonClicked event
    /// </summary>
    class AddEditEventHandler
    {
    }
}
