using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Dialer.ToGo;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;

using AgentClient.App.Resources;

namespace AgentClient.App.Forms
{
	/// <summary>
	/// Base form for checking a call's data fields. Each editable field is a CorrectionTuple of an
	/// original text box, a suggestion text box and a copy link, linked through the controls' Tag.
	/// </summary>
	internal class FormDataCheck : DevExpress.XtraEditors.XtraForm
	{
		#region fields

		private NewCallContext context = null;

		private readonly Color warningColor = Color.Pink;
		private readonly Color correctedColor = Color.LightGreen;

		#endregion

		#region constructtion

		protected FormDataCheck()
		{
			GridLocalizer.Active = new AgentClient.App.Resources.DevExpressGridLocalizer();
			DevExpress.XtraEditors.Controls.Localizer.Active = new AgentClient.App.Resources.DevExpressLocalizer();
		}
		
		#endregion

		#region event handler

		/// <summary>
		/// The original text box turns pink while it differs from a non-empty suggestion and green
		/// once it matches. Fields that are not editable, or that have no suggestion, stay white.
		/// The typed text is written back to the context in every case.
		/// </summary>
		protected void HandleTextBoxValueTextChanged(object sender, System.EventArgs args)
		{
			try
			{
				System.Windows.Forms.TextBox tb = sender as System.Windows.Forms.TextBox;
				if (tb == null) return;

				CorrectionTuple correctionTuple = tb.Tag as CorrectionTuple;
				if (correctionTuple == null) return;

				// This needs the Context to have been set first. If context is null, the exception
				// is caught and logged, and the value is not stored.
				FixDataFieldConfig field = context.GetFixDataFieldConfig((int)correctionTuple.FixFieldDataBaseId);

				if (field.Editable && (correctionTuple.SuggestionTextBox.Text.Length > 0))
				{
					if (correctionTuple.SuggestionTextBox.Text != correctionTuple.OriginalTextBox.Text)
					{
						correctionTuple.CopyLabel.Enabled = true;
						tb.BackColor = warningColor;
					}
					else
					{
						correctionTuple.CopyLabel.Enabled = false;
						tb.BackColor = correctedColor;
					}
				}
				else
					tb.BackColor = Color.White;

				context.SetFixDataValue(correctionTuple.FixFieldDataBaseId, tb.Text);
			}
			catch (System.Exception exception)
			{
				AgentClient.CrossCutting.Logger.Logger.ErrorException(exception);
			}
		}

		/// <summary>
		/// Copying only sets the original box's Text. The TextChanged handler then recolours the
		/// box, disables the link and stores the value.
		/// </summary>
		protected void HandleCopyValueLinkClicked(object sender,
												  LinkLabelLinkClickedEventArgs args)
		{
			try
			{
				Control c = sender as Control;
				if (c == null) return;

				CorrectionTuple correctionTuple = c.Tag as CorrectionTuple;
				if (correctionTuple == null) return;

				correctionTuple.OriginalTextBox.Text = correctionTuple.SuggestionTextBox.Text;
			}
			catch (System.Exception exception)
			{
				AgentClient.CrossCutting.Logger.Logger.ErrorException(exception);
			}
		}

		#endregion

		#region public interface

		protected NewCallContext Context { set => context = value; }

		#endregion
	}
}
