/*
 * Contract that guideline input controls meet: they read and write their answer as an
 * ElementResult, can be cleared, report value, mandatory and read-only state, and expose their
 * hosting WinForms control.
 */
using System;
using System.Windows.Forms;
using AgentClient.Core.Guideline;

namespace AgentClient.App.Controls.GuidelineControls
{
    internal interface IElementResultControl
    {
        event EventHandler ResultChanged;
        ElementResult ElementResult { get; set; }
        void ResetResult();
        bool HasValue { get; }
        bool IsMandatory { get;}
        bool Readonly { get;}
        Control Control { get; }
    }
}
