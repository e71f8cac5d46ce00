// Stand-in for the agent server: the dialer's (OM service) campaigns, result codes and data sets,
// read from a small file shipped beside it (campaigns.txt), and the calls, results and
// appointments of this run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgentClient.Core.Enums;

namespace AcdServer
{
    public class DialerResultCode
    {
        public string Code;
        public string Description;
        public bool Appointment;
        public bool Quota;
    }

    public class DialerCampaign
    {
        public int Id;
        public int GroupId;
        public string Name;
        public int DialingMode;
        public bool Active;
        public string From;
        public string To;
        public bool AllowInsert;
        public int QuotaTarget;
        public bool JoinedAtLogin;
        public readonly List<DialerResultCode> Results = new List<DialerResultCode>();
        /// <summary>When appointments may be set: day (1 Monday .. 7 Sunday), from and to (HH:mm).</summary>
        public readonly List<string[]> WorkingTimes = new List<string[]>();
        public readonly List<OptionalField> Fields = new List<OptionalField>();
        /// <summary>The fixed fields (by the client's names) a data set of this campaign may not leave empty.</summary>
        public readonly HashSet<FixFieldDataBaseId> Required = new HashSet<FixFieldDataBaseId>();
    }

    /// <summary>An optional data field of a campaign; its number is both its place on the call form and its id.</summary>
    public class OptionalField
    {
        public int Number;
        public string Caption;
        public bool Editable;
        public int MaxLength;
        public bool Required;
    }

    /// <summary>A data set (to-go record): one customer to call in a campaign.</summary>
    public class DataSet
    {
        public int Id;
        public int CampaignId;
        public string CustomerNumber = string.Empty;
        public string[] Phones = { string.Empty, string.Empty, string.Empty };
        /// <summary>Salutation, title, last name, first name, company, street, number, city, zip (the client's fixed fields 0-8).</summary>
        public string[] Fields = Enumerable.Repeat(string.Empty, 22).ToArray();
        /// <summary>The optional data by field number.</summary>
        public readonly Dictionary<int, string> Optional = new Dictionary<int, string>();
        public string Result = string.Empty;
        public string Comment = string.Empty;
        public DateTime LastCall = DateTime.MinValue;
        /// <summary>The appointment a wrap-up set; MinValue when none.</summary>
        public DateTime NextCall = DateTime.MinValue;
        public DateTime OriginalAppointment = DateTime.MinValue;
        /// <summary>The agent a personal appointment belongs to; 0 for the campaign's agents.</summary>
        public int PersonalAgentId;
        /// <summary>The login a personal appointment from the file is for, until that agent is known.</summary>
        public string PersonalLogin = string.Empty;
        /// <summary>The agent working this data set now; 0 when free.</summary>
        public int InUseBy;

        public string LastName => this.Fields[2];
        public string FirstName => this.Fields[3];

        public bool Finished => this.Result.Length > 0 && this.NextCall == DateTime.MinValue;

        /// <summary>Free and never called, or its appointment is due.</summary>
        public bool Open(DateTime now) => this.InUseBy == 0 && !this.Finished && this.NextCall <= now;

        public ToGoState State => this.InUseBy != 0 ? ToGoState.InUse : this.NextCall != DateTime.MinValue ? ToGoState.FollowUp
            : this.Result.Length == 0 ? ToGoState.New : ToGoState.Closed;
    }

    /// <summary>One call of this run, as the agent's statistics and call overview count it.</summary>
    public class DialerCall
    {
        public int AgentId;
        public DataSet DataSet;
        public DateTime Start;
        public DateTime Connected;
        public DateTime End;
        public DateTime WrappedUp;
        public string Phone = string.Empty;
        public string Result = string.Empty;
        public string Comment = string.Empty;
        public bool Appointment;

        public int ConnectedSeconds => this.Connected == DateTime.MinValue ? 0 : (int)((this.End == DateTime.MinValue ? DateTime.Now : this.End) - this.Connected).TotalSeconds;
        public int WrapUpSeconds => this.End == DateTime.MinValue || this.WrappedUp == DateTime.MinValue ? 0 : (int)(this.WrappedUp - this.End).TotalSeconds;
    }

    public class DialerData
    {
        public bool StatisticsShown;
        public bool ReminderShown;
        public int ReminderMinutes = 10;
        public bool DataEditable;
        public readonly List<DialerCampaign> All = new List<DialerCampaign>();
        public readonly List<DataSet> DataSets = new List<DataSet>();
        public readonly List<DialerCall> Calls = new List<DialerCall>();
        /// <summary>Each agent's (login's) blending partner: the customer id and name of the client's server entry for the other service.</summary>
        public readonly Dictionary<string, string[]> Partners = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Reads the file's "dialer", "campaign", "worktime", "field", "required", "result", "togo", "value" and "blending" lines; no file, no campaigns.</summary>
        public static DialerData Load(string path)
        {
            var campaigns = new DialerData();
            if (!File.Exists(path))
                return campaigns;
            foreach (var line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                var f = line.Split(';');
                switch (f[0])
                {
                    case "dialer":
                        campaigns.StatisticsShown = f[1] == "1";
                        campaigns.ReminderShown = f[2] == "1";
                        campaigns.ReminderMinutes = int.Parse(f[3]);
                        campaigns.DataEditable = f[4] == "1";
                        break;
                    case "campaign":
                        campaigns.All.Add(new DialerCampaign
                        {
                            Id = int.Parse(f[1]), GroupId = int.Parse(f[2]), Name = f[3], DialingMode = int.Parse(f[4]), Active = f[5] == "1",
                            From = f[6], To = f[7], AllowInsert = f[8] == "1", QuotaTarget = int.Parse(f[9]), JoinedAtLogin = f[10] == "1",
                        });
                        break;
                    case "worktime":
                        campaigns.Find(int.Parse(f[1])).WorkingTimes.AddRange(f[2].Split(',').Select(day => new[] { day, f[3], f[4] }));
                        break;
                    case "field":
                        campaigns.Find(int.Parse(f[1])).Fields.Add(new OptionalField { Number = int.Parse(f[2]), Caption = f[3], Editable = f[4] == "1", MaxLength = int.Parse(f[5]), Required = f[6] == "1" });
                        break;
                    case "required":
                        campaigns.Find(int.Parse(f[1])).Required.UnionWith(f[2].Split(',').Select(name => (FixFieldDataBaseId)Enum.Parse(typeof(FixFieldDataBaseId), name.Trim())));
                        break;
                    case "value":
                        campaigns.FindDataSet(int.Parse(f[1])).Optional[int.Parse(f[2])] = f[3];
                        break;
                    case "result":
                        campaigns.Find(int.Parse(f[1])).Results.Add(new DialerResultCode { Code = f[2], Appointment = f[3] == "1", Quota = f[4] == "1", Description = f[5] });
                        break;
                    case "togo":
                        var toGo = new DataSet { Id = int.Parse(f[1]), CampaignId = int.Parse(f[2]), CustomerNumber = f[3], Phones = new[] { f[4], f[5], f[6] }, Result = f[16] };
                        // The file's order of the names and address is the client's fixed-field order: salutation, title, last, first, company, street, number, city, zip.
                        new[] { f[7], f[8], f[10], f[9], f[11], f[12], f[13], f[15], f[14] }.CopyTo(toGo.Fields, 0);
                        // An appointment of an earlier call: minutes after the start, for one agent (login) or for all.
                        if (f.Length > 17 && f[17].Length > 0)
                        {
                            toGo.NextCall = toGo.OriginalAppointment = DateTime.Now.AddMinutes(int.Parse(f[17]));
                            toGo.PersonalLogin = f.Length > 18 ? f[18] : string.Empty;
                        }
                        campaigns.DataSets.Add(toGo);
                        break;
                    case "blending":
                        campaigns.Partners[f[1]] = new[] { f[2], f[3] };
                        break;
                }
            }
            return campaigns;
        }

        public DialerCampaign Find(int id)
        {
            return this.All.FirstOrDefault(c => c.Id == id);
        }

        public DataSet FindDataSet(int id)
        {
            return this.DataSets.FirstOrDefault(t => t.Id == id);
        }

        /// <summary>A new data set in a campaign with one phone number; its id follows the highest one.</summary>
        public DataSet Add(int campaignId, string phone)
        {
            var toGo = new DataSet { Id = this.DataSets.Select(t => t.Id).DefaultIfEmpty(0).Max() + 1, CampaignId = campaignId };
            toGo.Phones[0] = phone;
            this.DataSets.Add(toGo);
            return toGo;
        }
    }
}
