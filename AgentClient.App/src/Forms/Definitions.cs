/*
 * Declares the form-level enums and delegate types: mail send modes, background image kinds, and
 * handler signatures for DTMF tones, index changes and pie-chart drawing.
 */
using System.Windows.Forms;
using AgentClient.Core.Common;
using AgentClient.Core.CustomEventArgs;
using DevExpress.XtraCharts;
using CaseCustom = AgentClient.Core.CustomEventArgs;

namespace AgentClient.App.Forms
{
	#region Enums

	/// <summary>
	/// MAX comes after the six send types, so its value is 6.
	/// </summary>
	public enum ViewEmsSendType { NewMail, MailReply, InterimReply, Forward, ExternForward, FailedEmail, MAX }
	public enum Imagetyp { backgroundFeatures, backgroundTelephony, backgroundStatus, backgroundCall }

	#endregion

	#region Delegates

    public delegate void MakeDtmfToneHandler(object sender, DtmfToneEventArgs args);
	delegate void IndexChanged(BoolEventArgs e);
	internal delegate void DrawPieChartDelegate(ChartControl pieChartControl, bool inbound);

	#endregion
}
