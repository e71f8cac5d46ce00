/*
 * Shows an agent's current call and current non-voice message on two pages of one tab control with
 * hidden headers, plus vertical speaker and microphone sliders tied to a softphone. Init connects
 * the control to an AcdSession: it passes the session's controllers to the child call and message
 * displays, subscribes to session events, and picks the page and LED image from any call or
 * message already active. Later call, message and transaction events switch the page, swap green
 * and red LED images, and raise TabCallMailSelectedPageChanging with true when the call page is
 * the target. Mini view drops the captions and merges each LED with a small channel icon. Init has
 * to run before SetMiniView or any session event, because those read acdSession without a null
 * check.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.Helper;
using AgentClient.CrossCutting.Logger;
using AgentClient.CrossCutting.SoftphoneInterface;
using DevExpress.XtraTab;
using AgentClient.Core.Acd.CallControl;
using AgentClient.Core.Acd.ExtendedStates;
using AgentClient.Core.Acd.GroupData;
using AgentClient.Core.Acd.Ums;
using AgentClient.Core.Annotations;
using AgentClient.Core.Session;
using AgentClient.Core.Ums;

#endregion

namespace AgentClient.App.Controls
{
	using Resources = AgentClient.Core.Resources;

	public class AcdCombinedDisplay : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Backing field for VolumeControlVisible.
		/// </summary>
		private bool volumeControlVisible;
		/// <summary>
		/// Current softphone whose volume and mute events drive the sliders. It is replaced only
		/// through the Softphone setter, so its subscriptions move along with it.
		/// </summary>
		private ISoftphone softphone;

		/// <summary>
		/// Assigned by Init and null until then.
		/// </summary>
		private AcdSession acdSession;
		/// <summary>
		/// Set by SetMiniView and never cleared here. When it is true, tab pages show merged
		/// LED-and-icon images and channel captions are no longer written.
		/// </summary>
		private bool IsMiniView;
		private Panel panelSpeaker;
		private Panel panelMicrophone;
		private PictureBox pictureBoxMicrophone;
		private PictureBox pictureBoxSpeaker;
		private TrackBar trackBarSpeaker;
		private TrackBar trackBarMicrophone;
		private XtraTabControl xtraTabControlCallAndMail;
		private XtraTabPage xtraTabPageCall;
		private AcdCallInformation callDisplay;
		private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
		private XtraTabPage xtraTabPageMail;
		private AcdMailInformation umsDisplay;

		/// <summary>
		/// Carries true when the call page is the target page and false when the mail page is.
		/// </summary>
		public event EventHandler<BoolEventArgs> TabCallMailSelectedPageChanging;

		private System.ComponentModel.IContainer components = null;

		public AcdCombinedDisplay()
		{
			InitializeComponent();
			xtraTabPageMail.Text = Resources.Captions.Non_Voice;
			xtraTabPageMail.Image = global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17_noborders;
			xtraTabPageCall.Text = Resources.Captions.Anruf;
			xtraTabPageCall.Image = global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17_noborders;
			// The designer preselects the call page, so this only returns early when no page is
			// selected at all.
			if (xtraTabControlCallAndMail.SelectedTabPage == null)
				return;
			xtraTabControlCallAndMail.SelectedTabPage = this.xtraTabPageCall;
		}

		internal void Init(AcdSession acdSession)
		{
			this.acdSession = acdSession;
			umsDisplay.InitMessageDispatcher(acdSession.EmsController, acdSession.StateController);
			callDisplay.InitCallDispatcher(acdSession.CallDispatcher, acdSession.ConfigController, acdSession.SoftphoneController, acdSession.StateController, acdSession.GetAgentStatisticController(), acdSession.AgentInfo);
			// RegisterEventHandler removes every subscription before adding it again, so calling
			// Init more than once leaves a single handler per event.
			RegisterEventHandler();

			if (xtraTabControlCallAndMail.SelectedTabPage != null)
			{
				xtraTabControlCallAndMail.SelectedTabPage = this.xtraTabPageCall;
			}

			xtraTabPageCall.Image = global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17_noborders;
			if (IsMiniView)
			{
				xtraTabPageCall.Image = ImageHelper.MergeTwoImages(global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17_noborders, ImageHelper.ResizeImage(global::AgentClient.App.Properties.Resources.talk_to_agent_24x24, 15, 15));
			}
			// Refresch
			XtraTabControlCallAndMailSelectedPageChanging(this, new TabPageChangingEventArgs(this.xtraTabPageCall, this.xtraTabPageCall));

			//went Message is already in the Inbox
			if (acdSession.EmsController.CurrentMessage != null)
			{
				// An existing message selects the mail page with a red LED. The call block below
				// runs afterwards, so with both a call and a message present the mail LED stays
				// red but the call page ends up selected and the last event raised carries true.
				xtraTabControlCallAndMail.SelectedTabPage = this.xtraTabPageMail;
				xtraTabPageMail.Image = global::AgentClient.App.Properties.Resources.Led_Red_Embedded_17_noborders;
				XtraTabControlCallAndMailSelectedPageChanging(this, new TabPageChangingEventArgs(this.xtraTabPageMail, this.xtraTabPageMail));
			}

			//went call is already in the inbox
			if (acdSession.CallDispatcher.CurrentCall != null)
			{
				xtraTabControlCallAndMail.SelectedTabPage = this.xtraTabPageCall;
				xtraTabPageCall.Image = global::AgentClient.App.Properties.Resources.Led_Red_Embedded_17_noborders;
				if (IsMiniView)
				{
					xtraTabPageCall.Image = ImageHelper.MergeTwoImages(global::AgentClient.App.Properties.Resources.Led_Red_Embedded_17_noborders, ImageHelper.ResizeImage(global::AgentClient.App.Properties.Resources.talk_to_agent_24x24, 15, 15));
				}
				XtraTabControlCallAndMailSelectedPageChanging(this, new TabPageChangingEventArgs(this.xtraTabPageCall, this.xtraTabPageCall));
			}

			if (acdSession.SoftphoneController != null)
			{
				// The setter subscribes to the softphone's events and shows the volume panels.
				// Without a SoftphoneController the previous softphone and panel visibility are
				// kept.
				Softphone = acdSession.SoftphoneController.Softphone;
			}

			// The range is set before Value is assigned because a TrackBar rejects values outside
			// Minimum..Maximum.
			trackBarMicrophone.SetRange(0, 100);
			if (softphone != null) trackBarMicrophone.Value = softphone.MicrophoneVolume;
			trackBarMicrophone.TickFrequency = 10;
			// Removing before adding keeps exactly one Scroll handler when Init is called
			// repeatedly.
			trackBarMicrophone.Scroll -= HandleTrackBarMicrophoneChanged;
			trackBarMicrophone.Scroll += HandleTrackBarMicrophoneChanged;

			trackBarSpeaker.SetRange(0, 100);
			if (softphone != null) trackBarSpeaker.Value = softphone.SpeakerVolume;
			trackBarSpeaker.TickFrequency = 10;
			trackBarSpeaker.Scroll -= HandleTrackBarSpeakerChanged;
			trackBarSpeaker.Scroll += HandleTrackBarSpeakerChanged;
		}

		/// <summary>
		/// Before Init only the control's own handlers are removed. Removing a handler that was
		/// never added has no effect, and StateController is the only session member checked for
		/// null.
		/// </summary>
		private void DeregisterEventHandler()
		{
			if (acdSession != null)
			{
				acdSession.CallDispatcher.InboundCall -= HandleCall;
				acdSession.CallDispatcher.OutboundCall -= HandleCall;
				acdSession.CallDispatcher.InquiryCall -= HandleCall;
				acdSession.CallDispatcher.CallReleased -= HandleCallReleased;
				acdSession.EmsController.InboundMessage -= HandleMessage;
				acdSession.EmsController.ReleaseMessage -= HandleMessageReleased;
				acdSession.EmsController.TransactionReceived -= HandleTransaction;
				acdSession.EmsController.ReleaseEmsTransaction -= HandleTransactionReleased;
				acdSession.ConfigController.GroupConfigChanged -= HandleGroupConfigChanged;
				if (acdSession.StateController != null)
				{
					acdSession.StateController.ExtendedAgentStateChanged -= HandleExtendedAgentStateChanged;
				}
			}
			this.ParentChanged -= HandleBackColorChanged;
			this.BackColorChanged -= HandleBackColorChanged;
		}

		/// <summary>
		/// ParentChanged and BackColorChanged both route to HandleBackColorChanged, so the sliders
		/// follow the parent's background colour.
		/// </summary>
		private void RegisterEventHandler()
		{
			DeregisterEventHandler();
			if (acdSession != null)
			{
				acdSession.CallDispatcher.InboundCall += HandleCall;
				acdSession.CallDispatcher.OutboundCall += HandleCall;
				acdSession.CallDispatcher.InquiryCall += HandleCall;
				acdSession.CallDispatcher.CallReleased += HandleCallReleased;
				acdSession.EmsController.InboundMessage += HandleMessage;
				acdSession.EmsController.ReleaseMessage += HandleMessageReleased;
				acdSession.EmsController.TransactionReceived += HandleTransaction;
				acdSession.EmsController.ReleaseEmsTransaction += HandleTransactionReleased;
				acdSession.ConfigController.GroupConfigChanged += HandleGroupConfigChanged;
				if (acdSession.StateController != null)
				{
					acdSession.StateController.ExtendedAgentStateChanged += HandleExtendedAgentStateChanged;
				}
			}
			this.ParentChanged += HandleBackColorChanged;
			this.BackColorChanged += HandleBackColorChanged;
		}

		/// <summary>
		/// When no page is selected, the message is not forwarded to umsDisplay either. Otherwise
		/// the order is: select the mail page, show a red LED, let SetImages replace it in mini
		/// view, hand the message to umsDisplay, then raise the event with false.
		/// </summary>
		private void HandleMessage(object sender, UmsInboundHandlerEventArgs args)
		{
			if (xtraTabControlCallAndMail.SelectedTabPage == null)
				return;
			xtraTabControlCallAndMail.SelectedTabPage = this.xtraTabPageMail;
			xtraTabPageMail.Image = global::AgentClient.App.Properties.Resources.Led_Red_Embedded_17_noborders;

			SetImages(false);
			umsDisplay.HandleInboundMessage(args);
			XtraTabControlCallAndMailSelectedPageChanging(this, new TabPageChangingEventArgs(this.xtraTabPageMail, this.xtraTabPageMail));
		}

		private void HandleTransaction(object sender, EmsTransactionEventArgs e)
		{
			// In mini view the captions stay empty and only the merged image is refreshed from the
			// session's transaction type.
			if (IsMiniView)
			{
				SetImages(isrelease: false);
				return;
			}
			// Maps the channel type to the mail page caption. Mail and none share the e-mail
			// caption, and any other value falls back to Non_Voice. The selected page is not
			// changed.
			switch (e.EmsTransaction.ChannelSimpleType)
			{
				case EmsChannelSimpleType.chat:
					xtraTabPageMail.Text = Resources.Captions.Chat;
					break;
				case EmsChannelSimpleType.Case:
					xtraTabPageMail.Text = Resources.Captions.Vorgang;
					break;
				case EmsChannelSimpleType.facebook:
					xtraTabPageMail.Text = Resources.Captions.Facebook;
					break;
				case EmsChannelSimpleType.fax:
					xtraTabPageMail.Text = Resources.Captions.Fax;
					break;
				case EmsChannelSimpleType.FTP:
					xtraTabPageMail.Text = Resources.Captions.FTP;
					break;
				case EmsChannelSimpleType.letter:
					xtraTabPageMail.Text = Resources.Captions.Brief;
					break;
				case EmsChannelSimpleType.sms:
					xtraTabPageMail.Text = Resources.Captions.SMS;
					break;
				case EmsChannelSimpleType.twitter:
					xtraTabPageMail.Text = Resources.Captions.Twitter;
					break;
				case EmsChannelSimpleType.whatsapp:
					xtraTabPageMail.Text = Resources.Captions.WhatsApp;
					break;
				case EmsChannelSimpleType.mail:
				case EmsChannelSimpleType.none:
					xtraTabPageMail.Text = Resources.Captions.E_Mail;
					break;
				default:
					xtraTabPageMail.Text = Resources.Captions.Non_Voice;
					break;
			}
		}

		/// <summary>
		/// Unlike HandleMessageReleased, this ignores the selected page and raises no event. It
		/// resets the LED to green, restores the Non_Voice caption in full view, and clears
		/// umsDisplay with empty arguments.
		/// </summary>
		private void HandleTransactionReleased(object sender, EventArgs e)
		{
			//geht wieder recht grün
			xtraTabPageMail.Image = global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17_noborders;

			SetImages(isrelease: true);
			if (!IsMiniView)
			{
				this.xtraTabPageMail.Text = Resources.Captions.Non_Voice;
			}
			umsDisplay.HandleReleaseMessage(new UmsInboundHandlerEventArgs(null, null));
		}
		
		/// <summary>
		/// Even on release the mail page is selected, and the event is raised with false before
		/// umsDisplay handles the release.
		/// </summary>
		private void HandleMessageReleased(object sender, UmsInboundHandlerEventArgs args)
		{
			if (xtraTabControlCallAndMail.SelectedTabPage == null)
				return;
			xtraTabControlCallAndMail.SelectedTabPage = this.xtraTabPageMail;
			//geht wieder recht grün
			xtraTabPageMail.Image = global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17_noborders;
			SetImages(isrelease: true);

			XtraTabControlCallAndMailSelectedPageChanging(this, new TabPageChangingEventArgs(this.xtraTabPageMail, this.xtraTabPageMail));
			umsDisplay.HandleReleaseMessage(args);
		}

		private void HandleGroupConfigChanged(object sender, AcdGroupConfigEventArgs e)
		{
			umsDisplay.HandleGroupConfigChanged(e);
		}

		/// <summary>
		/// The event is raised before the LED turns red. Exceptions from the subscriber or the
		/// image helpers are logged so they do not escape the dispatcher's event.
		/// </summary>
		private void HandleCall(object sender, CallHandlerEventArgs e)
		{
			try
			{
				if (xtraTabControlCallAndMail.SelectedTabPage == null)
					return;
				xtraTabControlCallAndMail.SelectedTabPage = this.xtraTabPageCall;
				XtraTabControlCallAndMailSelectedPageChanging(this, new TabPageChangingEventArgs(this.xtraTabPageCall, this.xtraTabPageCall));
				xtraTabPageCall.Image = global::AgentClient.App.Properties.Resources.Led_Red_Embedded_17_noborders;
				if (IsMiniView)
				{
					xtraTabPageCall.Image = ImageHelper.MergeTwoImages(global::AgentClient.App.Properties.Resources.Led_Red_Embedded_17_noborders, ImageHelper.ResizeImage(global::AgentClient.App.Properties.Resources.talk_to_agent_24x24, 15, 15));
				}
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Only the LED image changes; the selected page stays as it is.
		/// </summary>
		private void HandleCallReleased(object sender, CallHandlerEventArgs args)
		{
			xtraTabPageCall.Image = global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17_noborders;
			if (IsMiniView)
			{
				xtraTabPageCall.Image = ImageHelper.MergeTwoImages(global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17_noborders, ImageHelper.ResizeImage(global::AgentClient.App.Properties.Resources.talk_to_agent_24x24, 15, 15));
			}
		}

		/// <summary>
		/// Entering CallProcessing brings the call page forward only when another page is showing;
		/// nothing happens when the call page or no page is selected. The event then reports true
		/// because its target page is the call page.
		/// </summary>
		private void HandleExtendedAgentStateChanged(object sender, ExtendedStateEventArgs e)
		{
			if (e.NewState.Value == ExtendedStateValues.CallProcessing)
			{
				var page = xtraTabControlCallAndMail.SelectedTabPage;
				if (page != null && page != xtraTabPageCall)
				{
					xtraTabControlCallAndMail.SelectedTabPage = this.xtraTabPageCall;
					XtraTabControlCallAndMailSelectedPageChanging(this, new TabPageChangingEventArgs(page, this.xtraTabPageCall));
				}
			}
		}

		#region Properties

		/// <summary>
		/// Shows or hides both slider panels together; the Softphone setter sets it.
		/// </summary>
		[Category("Appearance")]
		[UsedImplicitly]
		public bool VolumeControlVisible
		{
			get { return volumeControlVisible; }
			set
			{
				volumeControlVisible = value;
				panelMicrophone.Visible = volumeControlVisible;
				panelSpeaker.Visible = volumeControlVisible;
			}
		}

		/// <summary>
		/// When the control has no parent, for example after being removed from one, reading
		/// Parent.BackColor throws and the exception is only logged.
		/// </summary>
		private void HandleBackColorChanged(object sender, EventArgs args)
		{
			try
			{
				trackBarMicrophone.BackColor = this.Parent.BackColor;
				trackBarSpeaker.BackColor = this.Parent.BackColor;
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// The old softphone's handlers are removed first so it stops updating this control. A
		/// non-null softphone seeds both sliders from its current settings and shows the panels,
		/// while null hides them.
		/// </summary>
		private ISoftphone Softphone
		{
			set
			{
				if (softphone != null)
				{
					softphone.SpeakerVolumeChanged -= HandleSpeakerVolumeChanged;
					softphone.MicrophoneVolumeChanged -= HandleMicrophoneVolumeChanged;
					softphone.MicrophoneMuteStateChanged -= HandleMicrophoneMuteStateChanged;
				}

				softphone = value;
				if (softphone != null)
				{
					SetMicrophoneTrackBarValue(softphone.GetMicrophoneSettings().Volume);
					SetSpeakerTrackBarValue(softphone.GetSpeakerSettings().Volume);
					softphone.SpeakerVolumeChanged += HandleSpeakerVolumeChanged;
					softphone.MicrophoneVolumeChanged += HandleMicrophoneVolumeChanged;
					softphone.MicrophoneMuteStateChanged += HandleMicrophoneMuteStateChanged;
					VolumeControlVisible = true;
				}
				else
				{
					VolumeControlVisible = false;
				}
			}
		}

		/// <summary>
		/// Softphone events may arrive on another thread, so the handler re-enters itself on the UI
		/// thread through a synchronous Invoke. Mute true shows stumm_an, false shows stumm_aus.
		/// </summary>
		private void HandleMicrophoneMuteStateChanged(object sender, MutePressedEventArgs args)
		{
			if (this.InvokeRequired)
			{
				Invoke(new StandardAction<MutePressedEventArgs>(HandleMicrophoneMuteStateChanged),
					sender,
					args);
				return;
			}
			pictureBoxMicrophone.Image =
				args.Mute
				? global::AgentClient.App.Properties.Resources.stumm_an
				: global::AgentClient.App.Properties.Resources.stumm_aus;

		}
		
		/// <summary>
		/// Marshals straight to SetMicrophoneTrackBarValue on the UI thread.
		/// </summary>
		private void HandleMicrophoneVolumeChanged(object sender, AudioDeviceVolumeEventArgs args)
		{
			if (this.InvokeRequired)
			{
				Invoke(new StandardParameterAction<int>(SetMicrophoneTrackBarValue), args.Volume);
				return;
			}
			SetMicrophoneTrackBarValue(args.Volume);
		}

		/// <summary>
		/// Marshals straight to SetSpeakerTrackBarValue on the UI thread.
		/// </summary>
		private void HandleSpeakerVolumeChanged(object sender, AudioDeviceVolumeEventArgs args)
		{
			if (this.InvokeRequired)
			{
				Invoke(new StandardParameterAction<int>(SetSpeakerTrackBarValue), args.Volume);
				return;
			}
			SetSpeakerTrackBarValue(args.Volume);
		}

		/// <summary>
		/// A volume outside 0..100, for example 120, makes the assignment throw. The exception is
		/// logged and the slider keeps its previous value.
		/// </summary>
		private void SetSpeakerTrackBarValue(int value)
		{
			try
			{
				trackBarSpeaker.Value = value;
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Same rule as the speaker setter: values outside the slider range are logged and ignored.
		/// </summary>
		private void SetMicrophoneTrackBarValue(int value)
		{
			try
			{
				trackBarMicrophone.Value = value;
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Scroll is raised only by user movement, not by setting Value in code, so updates coming
		/// from the softphone are not sent back to it. Any exception from the softphone call is
		/// logged.
		/// </summary>
		private void HandleTrackBarSpeakerChanged(object sender, EventArgs args)
		{
			try
			{
				softphone.ChangeSpeakerVolume(trackBarSpeaker.Value);
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}
		
		/// <summary>
		/// Pushes the microphone slider position (0..100) to the softphone; exceptions are logged.
		/// </summary>
		private void HandleTrackBarMicrophoneChanged(object sender, EventArgs args)
		{
			try
			{
				softphone.ChangeMicrophoneVolume(trackBarMicrophone.Value);
			}
			catch (Exception ex)
			{
				Logger.ErrorException(ex);
			}
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			// Session, slider and softphone handlers are removed whatever the value of disposing,
			// so neither the session nor the softphone keeps calling into a disposed control.
			Logger.DebugM("");
			DeregisterEventHandler();
			this.trackBarMicrophone.Scroll -= this.HandleTrackBarMicrophoneChanged;
			this.trackBarSpeaker.Scroll -= this.HandleTrackBarSpeakerChanged;
			if (softphone != null)
			{
				softphone.SpeakerVolumeChanged -= HandleSpeakerVolumeChanged;
				softphone.MicrophoneVolumeChanged -= HandleMicrophoneVolumeChanged;
				softphone.MicrophoneMuteStateChanged -= HandleMicrophoneMuteStateChanged;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Serves both the tab control's SelectedPageChanging and the manual refresh calls above,
		/// which pass the target page as both arguments. Only e.Page is read, and it is compared
		/// with the call page.
		/// </summary>
		private void XtraTabControlCallAndMailSelectedPageChanging(object sender, TabPageChangingEventArgs e)
		{
			TabCallMailSelectedPageChanging?.Invoke(this, new BoolEventArgs(e.Page == xtraTabPageCall));
		}
		#endregion

		public void SetMiniView()
		{
			// The flag must be set before SetImages, which returns immediately outside mini view.
			xtraTabPageCall.Text = "";
			xtraTabPageMail.Text = "";
			IsMiniView = true;
			SetImages();
			if (acdSession.CallDispatcher.CurrentCall != null)
			{
				xtraTabPageCall.Image = ImageHelper.MergeTwoImages(global::AgentClient.App.Properties.Resources.Led_Red_Embedded_17_noborders, ImageHelper.ResizeImage(global::AgentClient.App.Properties.Resources.talk_to_agent_24x24, 15, 15));
			}
			else
			{
				xtraTabPageCall.Image = ImageHelper.MergeTwoImages(global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17_noborders, ImageHelper.ResizeImage(global::AgentClient.App.Properties.Resources.talk_to_agent_24x24, 15, 15));
			}
		}

		private void HandleCallDisplaySizeChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Outside mini view this does nothing. On release it shows a green LED with the e-mail
		/// icon. Otherwise the LED turns red only if a current message exists, and the icon follows
		/// CurrentEmsTransactionType. For example, a chat transaction with no current message gives
		/// a green LED with the chat icon. The icon is shrunk to 15x15 before merging.
		/// </summary>
		private void SetImages(bool isrelease = false)
		{
			if (!IsMiniView)
				return;
			System.Drawing.Image imgLed = global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17_noborders;
			System.Drawing.Image imgType = global::AgentClient.App.Properties.Resources.eMail_24x24;
			//Led Wird Roteingefärbt
			if (!isrelease)
			{
				if (acdSession.EmsController.CurrentMessage != null)
					imgLed = global::AgentClient.App.Properties.Resources.Led_Red_Embedded_17_noborders;

				switch (acdSession.EmsController.CurrentEmsTransactionType)
				{
					case (EmsChannelSimpleType.chat): imgType = global::AgentClient.App.Properties.Resources.chat_24x24; break;
					// Case and FTP share the same icon.
					case (EmsChannelSimpleType.Case): imgType = global::AgentClient.App.Properties.Resources.vorgang; break;
					case (EmsChannelSimpleType.facebook): imgType = global::AgentClient.App.Properties.Resources.facebook_24x24; break;
					case (EmsChannelSimpleType.fax): imgType = global::AgentClient.App.Properties.Resources.fax_24x24; break;
					case (EmsChannelSimpleType.FTP): imgType = global::AgentClient.App.Properties.Resources.vorgang; break;
					case (EmsChannelSimpleType.letter): imgType = global::AgentClient.App.Properties.Resources.document_24x24; break;
					case (EmsChannelSimpleType.sms): imgType = global::AgentClient.App.Properties.Resources.sms_24x24; break;
					case (EmsChannelSimpleType.twitter): imgType = global::AgentClient.App.Properties.Resources.twitter_24x24; break;
						case(EmsChannelSimpleType.whatsapp): imgType = global::AgentClient.App.Properties.Resources.whatsapp_24x24; break;
                     case(EmsChannelSimpleType.mail):
					case (EmsChannelSimpleType.none): imgType = global::AgentClient.App.Properties.Resources.eMail_24x24; break;
					default: imgType = global::AgentClient.App.Properties.Resources.eMail_24x24; break;
				}
			}
			xtraTabPageMail.Image = ImageHelper.MergeTwoImages(imgLed, ImageHelper.ResizeImage(imgType, 15, 15) );
		}

		/// <summary>
		/// Only updates callDisplay: it copies the state time and, if a call is active, replays it
		/// with its group. Tabs and LEDs are left unchanged.
		/// </summary>
		protected internal void ReInit(IAcdCallDispatcher callDispatcher, DateTime stateTime)
		{
			callDisplay.StateTimeSpan = stateTime;
			if (callDispatcher.CurrentCall != null)
			{
				callDisplay.HandleCall(callDispatcher.CurrentCall, callDispatcher.CurrentGroup);
			}
		}

		/// <summary>
		/// Read back from callDisplay, so it reflects the last value ReInit or the designer set.
		/// </summary>
		public DateTime CallStateTime
		{
			get => callDisplay.StateTimeSpan;
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.xtraTabControlCallAndMail = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPageCall = new DevExpress.XtraTab.XtraTabPage();
			this.callDisplay = new AgentClient.App.Controls.AcdCallInformation();
			this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.xtraTabPageMail = new DevExpress.XtraTab.XtraTabPage();
			this.panelMicrophone = new System.Windows.Forms.Panel();
			this.umsDisplay = new AgentClient.App.Controls.AcdMailInformation();
			this.trackBarMicrophone = new System.Windows.Forms.TrackBar();
			this.pictureBoxMicrophone = new System.Windows.Forms.PictureBox();
			this.panelSpeaker = new System.Windows.Forms.Panel();
			this.pictureBoxSpeaker = new System.Windows.Forms.PictureBox();
			this.trackBarSpeaker = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControlCallAndMail)).BeginInit();
			this.xtraTabControlCallAndMail.SuspendLayout();
			this.xtraTabPageCall.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
			this.popupControlContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
			this.xtraTabPageMail.SuspendLayout();
			this.panelMicrophone.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMicrophone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMicrophone)).BeginInit();
			this.panelSpeaker.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpeaker)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSpeaker)).BeginInit();
			this.SuspendLayout();
			// 
			// xtraTabControlCallAndMail
			// 
			this.xtraTabControlCallAndMail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControlCallAndMail.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
			this.xtraTabControlCallAndMail.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Vertical;
			this.xtraTabControlCallAndMail.Location = new System.Drawing.Point(25, 0);
			this.xtraTabControlCallAndMail.Margin = new System.Windows.Forms.Padding(0);
			this.xtraTabControlCallAndMail.MultiLine = DevExpress.Utils.DefaultBoolean.False;
			this.xtraTabControlCallAndMail.Name = "xtraTabControlCallAndMail";
			this.xtraTabControlCallAndMail.SelectedTabPage = this.xtraTabPageCall;
			this.xtraTabControlCallAndMail.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
			this.xtraTabControlCallAndMail.Size = new System.Drawing.Size(441, 138);
			this.xtraTabControlCallAndMail.TabIndex = 41;
			this.xtraTabControlCallAndMail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageCall,
            this.xtraTabPageMail});
			this.xtraTabControlCallAndMail.SelectedPageChanging += XtraTabControlCallAndMailSelectedPageChanging;

			// 
			// xtraTabPageCall
			// 
			this.xtraTabPageCall.Controls.Add(this.callDisplay);
			this.xtraTabPageCall.Controls.Add(this.popupControlContainer1);
			this.xtraTabPageCall.Image = global::AgentClient.App.Properties.Resources.Led_Red_Embedded_17_noborders;
			this.xtraTabPageCall.Name = "xtraTabPageCall";
			this.xtraTabPageCall.Padding = new System.Windows.Forms.Padding(3);
			this.xtraTabPageCall.Size = new System.Drawing.Size(377, 132);
			this.xtraTabPageCall.Text = "Anruf";
			// 
			// callDisplay
			// 
			this.callDisplay.AhtVisible = false;
			this.callDisplay.AllowDrop = true;
			this.callDisplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
			this.callDisplay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.callDisplay.BackLightColor = AgentClient.App.Controls.AcdDisplayBase.BackLightColors.Grey;
			this.callDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.callDisplay.ExtendedStateVisible = false;
			this.callDisplay.ForeColor = System.Drawing.Color.White;
			this.callDisplay.Location = new System.Drawing.Point(3, 3);
			this.callDisplay.Name = "callDisplay";
			this.callDisplay.Size = new System.Drawing.Size(371, 126);
			this.callDisplay.StateTimeSpan = new System.DateTime(0L, System.DateTimeKind.Unspecified);
			this.callDisplay.TabIndex = 0;
			this.callDisplay.WaitingTimeVisible = false;
			this.callDisplay.WrapUpTimeBarVisible = false;
			this.callDisplay.SizeChanged += HandleCallDisplaySizeChanged;

			// 
			// popupControlContainer1
			// 
			this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.popupControlContainer1.Controls.Add(this.layoutControl1);
			this.popupControlContainer1.Location = new System.Drawing.Point(147, 33);
			this.popupControlContainer1.Name = "popupControlContainer1";
			this.popupControlContainer1.Size = new System.Drawing.Size(144, 68);
			this.popupControlContainer1.TabIndex = 35;
			this.popupControlContainer1.Visible = false;
			// 
			// layoutControl1
			// 
			this.layoutControl1.AllowCustomization = false;
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup;
			this.layoutControl1.Size = new System.Drawing.Size(144, 68);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// layoutControlGroup
			// 
			this.layoutControlGroup.CustomizationFormText = "layoutControlGroup";
			this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.layoutControlGroup.GroupBordersVisible = false;
			this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup.Name = "layoutControlGroup";
			this.layoutControlGroup.Size = new System.Drawing.Size(144, 68);
			this.layoutControlGroup.TextVisible = false;
			// 
			// xtraTabPageMail
			// 
			this.xtraTabPageMail.Controls.Add(this.umsDisplay);
			this.xtraTabPageMail.Image = global::AgentClient.App.Properties.Resources.Led_Green_Embedded_17_noborders;
			this.xtraTabPageMail.Name = "xtraTabPageMail";
			this.xtraTabPageMail.Padding = new System.Windows.Forms.Padding(3);
			this.xtraTabPageMail.Size = new System.Drawing.Size(377, 132);
			this.xtraTabPageMail.Text = "E-Mail";
			// 
			// umsDisplay
			// 
			this.umsDisplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
			this.umsDisplay.BackLightColor = AgentClient.App.Controls.AcdDisplayBase.BackLightColors.Grey;
			this.umsDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.umsDisplay.ForeColor = System.Drawing.Color.Black;
			this.umsDisplay.Location = new System.Drawing.Point(3, 3);
			this.umsDisplay.Margin = new System.Windows.Forms.Padding(4);
			this.umsDisplay.Name = "umsDisplay";
			this.umsDisplay.Size = new System.Drawing.Size(371, 126);
			this.umsDisplay.StateTimeSpan = new System.DateTime(0L, System.DateTimeKind.Unspecified);
			this.umsDisplay.TabIndex = 0;
			// 
			// panelMicrophone
			// 
			this.panelMicrophone.Controls.Add(this.trackBarMicrophone);
			this.panelMicrophone.Controls.Add(this.pictureBoxMicrophone);
			this.panelMicrophone.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelMicrophone.Location = new System.Drawing.Point(466, 0);
			this.panelMicrophone.Margin = new System.Windows.Forms.Padding(0);
			this.panelMicrophone.Name = "panelMicrophone";
			this.panelMicrophone.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.panelMicrophone.Size = new System.Drawing.Size(25, 138);
			this.panelMicrophone.TabIndex = 2;
			this.panelMicrophone.Visible = false;
			// 
			// trackBarMicrophone
			// 
			this.trackBarMicrophone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.trackBarMicrophone.AutoSize = false;
			this.trackBarMicrophone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(243)))), ((int)(((byte)(240)))));
			this.trackBarMicrophone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.trackBarMicrophone.Location = new System.Drawing.Point(2, 23);
			this.trackBarMicrophone.Maximum = 100;
			this.trackBarMicrophone.Name = "trackBarMicrophone";
			this.trackBarMicrophone.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBarMicrophone.Size = new System.Drawing.Size(25, 115);
			this.trackBarMicrophone.TabIndex = 36;
			this.trackBarMicrophone.TickStyle = System.Windows.Forms.TickStyle.None;
			// 
			// pictureBoxMicrophone
			// 
			this.pictureBoxMicrophone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBoxMicrophone.Image = global::AgentClient.App.Properties.Resources.stumm_aus;
			this.pictureBoxMicrophone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBoxMicrophone.Location = new System.Drawing.Point(2, 0);
			this.pictureBoxMicrophone.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxMicrophone.Name = "pictureBoxMicrophone";
			this.pictureBoxMicrophone.Padding = new System.Windows.Forms.Padding(2, 6, 0, 0);
			this.pictureBoxMicrophone.Size = new System.Drawing.Size(18, 22);
			this.pictureBoxMicrophone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxMicrophone.TabIndex = 35;
			this.pictureBoxMicrophone.TabStop = false;
			// 
			// panelSpeaker
			// 
			this.panelSpeaker.Controls.Add(this.pictureBoxSpeaker);
			this.panelSpeaker.Controls.Add(this.trackBarSpeaker);
			this.panelSpeaker.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelSpeaker.Location = new System.Drawing.Point(0, 0);
			this.panelSpeaker.Margin = new System.Windows.Forms.Padding(0);
			this.panelSpeaker.Name = "panelSpeaker";
			this.panelSpeaker.Size = new System.Drawing.Size(25, 138);
			this.panelSpeaker.TabIndex = 3;
			this.panelSpeaker.Visible = false;
			// 
			// pictureBoxSpeaker
			// 
			this.pictureBoxSpeaker.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBoxSpeaker.Image = global::AgentClient.App.Properties.Resources.lautsprecher_25x25;
			this.pictureBoxSpeaker.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBoxSpeaker.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxSpeaker.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxSpeaker.Name = "pictureBoxSpeaker";
			this.pictureBoxSpeaker.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.pictureBoxSpeaker.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxSpeaker.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxSpeaker.TabIndex = 38;
			this.pictureBoxSpeaker.TabStop = false;
			// 
			// trackBarSpeaker
			// 
			this.trackBarSpeaker.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.trackBarSpeaker.AutoSize = false;
			this.trackBarSpeaker.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(243)))), ((int)(((byte)(240)))));
			this.trackBarSpeaker.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.trackBarSpeaker.Location = new System.Drawing.Point(0, 23);
			this.trackBarSpeaker.Maximum = 100;
			this.trackBarSpeaker.Name = "trackBarSpeaker";
			this.trackBarSpeaker.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBarSpeaker.Size = new System.Drawing.Size(24, 115);
			this.trackBarSpeaker.TabIndex = 37;
			this.trackBarSpeaker.TickStyle = System.Windows.Forms.TickStyle.None;
			// 
			// AcdCombinedDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraTabControlCallAndMail);
			this.Controls.Add(this.panelSpeaker);
			this.Controls.Add(this.panelMicrophone);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "AcdCombinedDisplay";
			this.Size = new System.Drawing.Size(491, 138);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControlCallAndMail)).EndInit();
			this.xtraTabControlCallAndMail.ResumeLayout(false);
			this.xtraTabPageCall.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
			this.popupControlContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
			this.xtraTabPageMail.ResumeLayout(false);
			this.panelMicrophone.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarMicrophone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMicrophone)).EndInit();
			this.panelSpeaker.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpeaker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSpeaker)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
