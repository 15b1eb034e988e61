using System;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The message window under its shorter name: the same panel as
    /// TriggerResultDisplayMessagePanel, which callers cast it to.
    /// </summary>
    [Serializable]
    public class TriggerResultDisplayMessage : TriggerResultDisplayMessagePanel
    {
    }
}
