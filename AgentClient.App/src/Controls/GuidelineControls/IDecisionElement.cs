/*
 * Lets a guideline element expose its chosen option and announce when that choice changes.
 */
using AgentClient.Core.Guideline;
using System;

namespace AgentClient.App.Controls.GuidelineControls
{
    internal interface IDecisionElement
    {
        event EventHandler SelectedOptionChanged;
        ElementOption SelectedElementOption { get; }
    }
}
