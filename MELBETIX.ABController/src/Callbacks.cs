using System;

namespace MELBETIX.ABController
{
    /// <summary>
    /// Delegate function used for activation events.
    /// </summary>
    public delegate void ActivationEventHandler();
    /// <summary>
    /// Delegate function used for update start event
    /// </summary>
    public delegate void UpdateStartEventHandler();
}
