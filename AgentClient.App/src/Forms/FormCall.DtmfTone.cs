using System;
using System.ComponentModel;
using System.Windows.Forms;
using AgentClient.Core;
using AgentClient.CrossCutting;
using AgentClient.CrossCutting.SoftphoneInterface;
using WeifenLuo.WinFormsUI.Docking;
namespace AgentClient.App.Forms
{
    public sealed partial class FormCall : Form4Com, INotifyPropertyChanged
    {
        //变量
        /// <summary>
        /// Static so the chosen history height is shared by all call forms in the process.
        /// </summary>
        private static int lastHistoryHeight = 104;
    }

    /// <summary>
    /// Dtmf点击参数
    /// </summary>
    public class DtmfToneEventArgs : EventArgs
    {
        //变量
        private DualToneMultiFrequencyTones tone;
        /// <summary>
        /// Dtmf点击参数
        /// </summary>
        public DtmfToneEventArgs(DualToneMultiFrequencyTones tone)
        {
            // Stored once at construction and exposed only through a getter, so every listener of
            // the same event sees the same key.
            this.tone = tone;
        }

        /// <summary>
        /// 按下的按键
        /// </summary>
        public DualToneMultiFrequencyTones Tone
        {
            // Read-only: no setter exists, so a handler cannot change the key that later handlers
            // receive.
            get { return tone; }
        }
    }

}
