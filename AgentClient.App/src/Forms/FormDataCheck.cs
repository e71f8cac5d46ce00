/*
 * Builds the rows of a data-check dialog that compare a checked value with a suggested correction
 * and let the user adopt the suggestion. AddCorrectionRow creates a caption, an original box, a
 * read-only suggestion box and a copy link for each row. When a NewCallContext has been set
 * through Context, the row reads its value from the context and the two handlers keep box and
 * context in step. Each text change recolors the original box and writes its text back to the
 * context, and the copy link pushes the suggestion into the original box, which raises that same
 * text-change path. ShowResponseCodes lists the check's response codes as localized texts.
 */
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
using AgentClient.Core.Dialer.ToGoDataCheck;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;

using AgentClient.App.Resources;

namespace AgentClient.App.Forms
{
	internal partial class FormDataCheck : DevExpress.XtraEditors.XtraForm
	{
		#region fields

		/// <summary>
		/// Stays null until Context is set; the handlers are attached only to rows added while it
		/// is non-null.
		/// </summary>
		private NewCallContext context = null;

		/// <summary>
		/// Pink marks an original value that still differs from a non-empty suggestion; green marks
		/// one that matches it.
		/// </summary>
		private readonly Color warningColor = Color.Pink;
		private readonly Color correctedColor = Color.LightGreen;

		#endregion

		#region constructtion

		protected FormDataCheck()
		{
			// Assigns the static Active localizers, which changes DevExpress texts for the whole
			// application, not just this form.
			GridLocalizer.Active = new AgentClient.App.Resources.DevExpressGridLocalizer();
			DevExpress.XtraEditors.Controls.Localizer.Active = new AgentClient.App.Resources.DevExpressLocalizer();
		}
		
		#endregion

		#region event handler

		protected void HandleTextBoxValueTextChanged(object sender, System.EventArgs args)
		{
			try
			{
				System.Windows.Forms.TextBox tb = sender as System.Windows.Forms.TextBox;
				if (tb == null) return;

				CorrectionTuple correctionTuple = tb.Tag as CorrectionTuple;
				if (correctionTuple == null) return;

				FixDataFieldConfig field = context.GetFixDataFieldConfig((int)correctionTuple.FixFieldDataBaseId);

				// Coloring applies only to editable fields with a suggestion. For example,
				// original "12" with suggestion "21" turns pink and enables the copy link, and
				// once the original reads "21" it turns green and the link is disabled.
				// Non-editable fields or an empty suggestion leave the box white.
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

				// Runs after every branch, so on each successful pass the context holds what the
				// box shows, even when no coloring applies.
				context.SetFixDataValue(correctionTuple.FixFieldDataBaseId, tb.Text);
			}
			catch (System.Exception exception)
			{
				AgentClient.CrossCutting.Logger.Logger.ErrorException(exception);
			}
		}

		protected void HandleCopyValueLinkClicked(object sender,
												  LinkLabelLinkClickedEventArgs args)
		{
			try
			{
				Control c = sender as Control;
				if (c == null) return;

				CorrectionTuple correctionTuple = c.Tag as CorrectionTuple;
				if (correctionTuple == null) return;

				// Setting Text raises the original box's TextChanged.
				// HandleTextBoxValueTextChanged then recolors the box and stores the adopted value
				// in the context.
				correctionTuple.OriginalTextBox.Text = correctionTuple.SuggestionTextBox.Text;
			}
			catch (System.Exception exception)
			{
				AgentClient.CrossCutting.Logger.Logger.ErrorException(exception);
			}
		}

		#endregion

		#region public interface

		/// <summary>
		/// Write-only; it must be set before AddCorrectionRow for rows to be editable and bound to
		/// the call's values.
		/// </summary>
		protected NewCallContext Context { set => context = value; }

		/// <summary>
		/// Adds a row of caption, the checked value, the suggestion and a copy link to the table.
		/// With a context the value is the call's and editable through the handlers above;
		/// without one the row only shows the value that was checked.
		/// </summary>
		protected void AddCorrectionRow(System.Windows.Forms.TableLayoutPanel table, string caption, FixFieldDataBaseId fixFieldDataBaseId, string checkedValue, string suggestion)
		{
			var original = new System.Windows.Forms.TextBox { Dock = DockStyle.Fill, ReadOnly = context == null };
			var suggested = new System.Windows.Forms.TextBox { Dock = DockStyle.Fill, ReadOnly = true, Text = suggestion ?? string.Empty };
			var copy = new LinkLabel { Text = AgentClient.Core.Resources.Captions.Übernehmen, AutoSize = true, Enabled = false };
			// The tuple is not kept here; the handlers reach it only through the controls' Tag and
			// return without effect if it is missing.
			new CorrectionTuple(fixFieldDataBaseId, original, suggested, copy);
			// Each control goes into columns 0 to 3 of the current RowCount before the count is
			// incremented, so successive calls stack rows.
			table.Controls.Add(new System.Windows.Forms.Label { Text = caption, AutoSize = true }, 0, table.RowCount);
			table.Controls.Add(original, 1, table.RowCount);
			table.Controls.Add(suggested, 2, table.RowCount);
			table.Controls.Add(copy, 3, table.RowCount);
			table.RowCount++;
			// The text is set before the handler is attached, so this assignment triggers nothing.
			// The explicit call below then sets the initial color and writes the value to the
			// context once.
			original.Text = context != null ? context.GetValue(fixFieldDataBaseId) : checkedValue;
			if (context == null) return;
			original.TextChanged += HandleTextBoxValueTextChanged;
			copy.LinkClicked += HandleCopyValueLinkClicked;
			HandleTextBoxValueTextChanged(original, EventArgs.Empty);
		}

		/// <summary>
		/// Lists the texts of the check's response codes.
		/// </summary>
		protected static void ShowResponseCodes(ListBox listBox, DataCheckResponseEventArgs args)
		{
			// Looks up a resource named "DataCheckResult_" plus the code's text and falls back to
			// the bare code when no such resource exists.
			foreach (var code in args.CheckResponse.ResponseCodes)
				listBox.Items.Add(AgentClient.Core.Resources.Captions.ResourceManager.GetString("DataCheckResult_" + code) ?? code.ToString());
		}

		#endregion
	}
}
