using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.CustomEventArgs;
using AgentClient.Core.Enums;
using AgentClient.Core.Resources;
using AgentClient.CrossCutting.Logger;
using DevExpress.XtraEditors;

namespace AgentClient.App.Forms
{
    /// <summary>
    /// Login dialog: picks the server configuration (customer) and the kind of login, connects the
    /// agent to its server and logs it in with agent, password and, for ACD agents, the phone
    /// extension. A logged-in agent is handed on through AgentLoggedIn.
    /// </summary>
    public partial class FormLogin : XtraForm
    {
        private static readonly CultureInfo[] Languages = { new CultureInfo("de"), new CultureInfo("en"), new CultureInfo("fr") };

        private readonly AgentClientApplicationInfo applicationInfo;
        private readonly LicenseType licenseType;
        private AgentServerConfiguration agentServerConfiguration;
        private Agent agent;

        public event EventHandler<AgentEventArgs> AgentLoggedIn;
        public event EventHandler<ClientLanguageEventArgs> ClientLanguageChanged;
        public event EventHandler<AgentServerConfigurationEventArgs> ServerConfigurationChanged;

        public FormLogin(AgentServerConfiguration agentServerConfiguration, AgentClientApplicationInfo applicationInfo, LicenseType licenseType)
        {
            InitializeComponent();

            this.applicationInfo = applicationInfo;
            this.licenseType = licenseType;

            // assign localized texts
            Text = Captions.Login;
            labelControlCustomer.Text = Captions.Kunde;
            labelControlLoginAs.Text = Captions.Anmelden_als;
            labelControlUser.Text = Captions.Benutzername;
            labelControlPhone.Text = Captions.Durchwahl;
            labelControlLanguage.Text = Captions.Sprache;
            simpleButtonConfigure.Text = Captions.Konfigurieren;
            simpleButtonLogin.Text = Captions.Login;

            comboBoxEditLanguage.Properties.Items.AddRange(Languages.Select(l => l.NativeName).ToArray());
            var language = Array.FindIndex(Languages, l => l.TwoLetterISOLanguageName == CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            comboBoxEditLanguage.SelectedIndex = language < 0 ? 1 : language;
            comboBoxEditLanguage.EditValueChanged += HandleLanguageEditValueChanged;

            // Credentials given on the command line fill the fields; they are used for one login only.
            var loginInfo = applicationInfo.StartInfo.LoginInfo;
            if (loginInfo != null && !loginInfo.HasUsed)
            {
                textEditUser.Text = loginInfo.UserName;
                textEditPassword.Text = string.IsNullOrEmpty(loginInfo.Password) ? loginInfo.Pin : loginInfo.Password;
                if (loginInfo.ConfigId != 0)
                    agentServerConfiguration.LastUsedConfigId = loginInfo.ConfigId;
            }

            ChangeAgentServerConfiguration(agentServerConfiguration);
        }

        public string LastLoggedInUser
        {
            get { return textEditUser.Text; }
            set { textEditUser.Text = value; }
        }

        private ClientInitData SelectedInitData
        {
            get { return lookUpEditCustomer.GetSelectedDataRow() as ClientInitData; }
        }

        private LoginRule SelectedLoginRule
        {
            get { return comboBoxEditLoginAs.SelectedItem as LoginRule; }
        }

        /// <summary>
        /// Shows the given configuration and selects the entry that was used last.
        /// </summary>
        public void ChangeAgentServerConfiguration(AgentServerConfiguration configuration)
        {
            agentServerConfiguration = configuration;
            lookUpEditCustomer.Properties.DataSource = configuration.ClientInitDataList;
            lookUpEditCustomer.EditValue = null;
            lookUpEditCustomer.EditValue = configuration.LastUsedConfig;
        }

        private void HandleCustomerEditValueChanged(object sender, EventArgs e)
        {
            var initData = SelectedInitData;
            comboBoxEditLoginAs.Properties.Items.Clear();
            if (initData != null)
            {
                comboBoxEditLoginAs.Properties.Items.Add(new AgentLoginRule(UserType.Agent.ToString()));
                comboBoxEditLoginAs.Properties.Items.Add(new SupervisorLoginRule(UserType.Supervisor.ToString()));
                if (initData.Service == Service.OM)
                    comboBoxEditLoginAs.Properties.Items.Add(new DemonstrationLoginRule(UserType.Demo.ToString()));
            }

            comboBoxEditLoginAs.EditValue = null;
            comboBoxEditLoginAs.SelectedIndex = initData != null ? 0 : -1;
        }

        private void HandleLoginAsEditValueChanged(object sender, EventArgs e)
        {
            var rule = SelectedLoginRule;
            textEditPhone.Visible = labelControlPhone.Visible = rule is AgentLoginRule && SelectedInitData?.Service == Service.ACD;
            Connect();
        }

        /// <summary>
        /// Connects a new agent of the picked kind to the picked server; the server's answer to the
        /// connection tells whether a password or a PIN is asked for.
        /// </summary>
        private void Connect()
        {
            DisposeAgent();
            simpleButtonLogin.Enabled = false;
            labelControlPassword.Text = Captions.Kennwort;

            var initData = SelectedInitData;
            var rule = SelectedLoginRule;
            if (initData == null || rule == null || !IsHandleCreated)
                return;

            agent = Agent.CreateAgent(initData.Service, rule.UserType);
            agent.AgentOnlineStateChanged += HandleAgentOnlineStateChanged;
            agent.LoginConfirmed += HandleAgentLoginConfirmed;
            agent.LoginDenied += HandleAgentLoginDenied;
            agent.Init(initData);
        }

        private void HandleAgentOnlineStateChanged(object sender, AgentOnlineStatesEventArgs args)
        {
            RunOnUiThread(() =>
            {
                if (sender != agent || args.CurrentState == args.LastState)
                    return;

                switch (args.CurrentState)
                {
                    case AgentOnlineStates.ServerAuthentication:
                        SelectedLoginRule.AssumeInitResponse(agent.InitResponse);
                        labelControlPassword.Text = SelectedLoginRule.PinRequired ? Captions.PIN : Captions.Kennwort;
                        labelControlMessage.Text = string.Empty;
                        simpleButtonLogin.Enabled = true;

                        var loginInfo = applicationInfo.StartInfo.LoginInfo;
                        if (loginInfo != null && !loginInfo.HasUsed)
                        {
                            loginInfo.HasUsed = true;
                            Login(false);
                        }
                        break;
                    case AgentOnlineStates.Connecting:
                        simpleButtonLogin.Enabled = false;
                        labelControlMessage.Text = Captions.Verbindungsaufbau;
                        break;
                    case AgentOnlineStates.Offline:
                    case AgentOnlineStates.Unknown:
                        simpleButtonLogin.Enabled = false;
                        labelControlMessage.Text = Captions.Keine_Verbindung_zum_Server;
                        break;
                }
            });
        }

        private void HandleLoginClick(object sender, EventArgs e)
        {
            Login(false);
        }

        private void Login(bool unblockCampaigns)
        {
            var rule = SelectedLoginRule;
            var secret = textEditPassword.Text;
            if (textEditUser.Text.Trim().Length == 0 || secret.Length == 0)
            {
                labelControlMessage.Text = rule.PinRequired ? Captions.Id_und_Pin_werden_für_den_Login_benötigt : Captions.Id_und_Passwort_werden_für_den_Login_benötigt;
                return;
            }

            var initData = SelectedInitData;
            agentServerConfiguration.LastUsedConfigId = initData.ClientDownloadConfigId;
            simpleButtonLogin.Enabled = false;
            labelControlMessage.Text = string.Empty;
            agent.Login(new LoginData(initData.CustomerId, rule.PinRequired ? secret : string.Empty, textEditUser.Text.Trim(),
                rule.PasswordRequired ? secret : string.Empty, rule, licenseType, unblockCampaigns));
        }

        private void HandleAgentLoginConfirmed(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (sender != agent)
                    return;

                var loggedInAgent = agent;
                DetachAgent();
                if (textEditPhone.Visible && textEditPhone.Text.Trim().Length > 0)
                    loggedInAgent.SetAgentNumberExtension(textEditPhone.Text.Trim());

                labelControlMessage.Text = string.Empty;
                AgentLoggedIn?.Invoke(this, new AgentEventArgs(loggedInAgent));
            });
        }

        private void HandleAgentLoginDenied(object sender, ILoginResponse response)
        {
            RunOnUiThread(() =>
            {
                if (sender != agent)
                    return;

                var result = ((LoginConfirm)response).Result;
                Logger.Warn("Login denied: {0}", result);
                simpleButtonLogin.Enabled = true;
                if (result == LoginResult.AllCampaignsBlocked &&
                    XtraMessageBox.Show(this, Captions.Sie_haben_alle_aktiven_Kampagnen_geblockt__Möchten_Sie_die_Blockierungen_aufheben_, Captions.Login,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Login(true);
                    return;
                }

                labelControlMessage.Text = GetLoginResultMessage(result);
            });
        }

        /// <summary>
        /// The client's message for a login the server refused.
        /// </summary>
        internal static string GetLoginResultMessage(LoginResult result)
        {
            switch (result)
            {
                case LoginResult.DataInvalid:
                case LoginResult.WrongSupervisorPassword:
                case LoginResult.AsLrInvalidCredentials:
                    return Captions.Die_von_Ihnen_eingegebenen_Anmeldedaten_sind_ungültig_;
                case LoginResult.AlreadyLoggedIn:
                    return Captions.Ein_anderer_User_ist_bereits_mit_dieser_PIN_angemeldet;
                case LoginResult.MsgVersionTooLow:
                    return Captions.Die_Programmversion_dieses_Professional_Clients_ist_nicht_mehr_aktuell_;
                case LoginResult.AgentHaveNoGroup:
                case LoginResult.WrongAcdGruppe:
                    return Captions.Sie_sind_keiner_Gruppe_zugeordnet;
                case LoginResult.NoFreeLicence:
                    return Captions.Momentan_werden_alle_Lizenzen_in_Anspruch_genommen_;
                case LoginResult.SupervisorNotActive:
                    return Captions.Die_Coach_Funktion_ist_eine_Zusatzfunktion;
                case LoginResult.NoSupervisorPrivileges:
                    return Captions.Sie_haben_keine_Coach_Berechtigung;
                case LoginResult.DatabaseFailure:
                case LoginResult.UnknownCustomerSession:
                    return Captions.Sie_konnten_nicht_angemeldet_werden_;
                case LoginResult.ServiceNotAvailable:
                    return Captions.Die_ACD_ist_zurzeit_nicht_erreichbar__Bitte_wenden_Sie_sich_an_Ihren_Serviceprovider;
                case LoginResult.WrongUserId:
                    return Captions.Die_von_Ihnen_eingegebene_Benutzerkennung_ist_ungültig;
                case LoginResult.AllCampaignsBlocked:
                    return Captions.Sie_haben_alle_aktiven_Kampagnen_geblockt;
                case LoginResult.AsLrPasswordExpired:
                    return Captions.Das_Passwort_ist_abgelaufen;
                case LoginResult.AsLrUserLockedOut:
                    return Captions.Das_Passwort_ist_gesperrt;
                case LoginResult.SystemFailure:
                    return Captions.Es_ist_ein_Systemfehler_aufgetreten_;
                default:
                    return Captions.Ihr_Login_Vorgang_wurde_vom_Server_mit_einem_unbekannten_Fehlercode_abgelehnt;
            }
        }

        private void HandleLanguageEditValueChanged(object sender, EventArgs e)
        {
            if (comboBoxEditLanguage.SelectedIndex >= 0)
                ClientLanguageChanged?.Invoke(this, new ClientLanguageEventArgs(Languages[comboBoxEditLanguage.SelectedIndex]));
        }

        private void HandleConfigureClick(object sender, EventArgs e)
        {
            using (var formConnectionConfiguration = new FormConnectionConfiguration())
            {
                if (formConnectionConfiguration.ShowDialog(this) == DialogResult.OK)
                {
                    ServerConfigurationChanged?.Invoke(this, new AgentServerConfigurationEventArgs(formConnectionConfiguration.AgentServerConfiguration,
                        formConnectionConfiguration.WriteToFile, formConnectionConfiguration.ReplaceConfigs));
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Connect();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            DisposeAgent();
            base.OnFormClosed(e);
        }

        private void RunOnUiThread(Action action)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        private void DetachAgent()
        {
            if (agent == null)
                return;

            agent.AgentOnlineStateChanged -= HandleAgentOnlineStateChanged;
            agent.LoginConfirmed -= HandleAgentLoginConfirmed;
            agent.LoginDenied -= HandleAgentLoginDenied;
            agent = null;
        }

        private void DisposeAgent()
        {
            var oldAgent = agent;
            DetachAgent();
            oldAgent?.Dispose();
        }
    }
}
