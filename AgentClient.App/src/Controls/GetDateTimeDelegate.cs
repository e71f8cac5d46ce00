/*
 * Parameterless callback that returns a DateTime value when invoked.
 */
using System;

namespace AgentClient.App.Controls
{
    public delegate DateTime GetDateTimeDelegate();
}
