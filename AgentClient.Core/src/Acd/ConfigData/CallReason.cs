/*
 * Models a call reason code with id, code, description and deleted flag. It carries a mutable
 * usage count that drives the Led image and is preserved by Clone.
 */
using System.Drawing;
using AgentClient.Core.Annotations;
using AgentClient.Core.Communication;
using AgentClient.Core.Common;
using AgentClient.Core.Properties;

namespace AgentClient.Core.Acd.ConfigData
{
    using Resources = AgentClient.Core.Properties.Resources;

    public class CallReason : ICustodyItem
    {
        /// <summary>
        /// Shared images are loaded once for all instances.
        /// </summary>
        private static readonly Image greenLedImage = Resources.check_green_24x24;
        private static readonly Image offLedImage = Resources.Led_Grey_Embedded_17;

        private readonly int id;
        private readonly string code = string.Empty;
        private readonly string description = string.Empty;
        private readonly bool freeCode;
        private readonly bool deleted;
        private int saved;

        /// <summary>
        /// Fields are read by position: id, code, description and deleted flag, with 0, empty and
        /// false as fallbacks.
        /// </summary>
        public CallReason(DataItems dataItems)
        {
            id = dataItems[0].GetInt(0);
            code = dataItems[1].GetString(string.Empty);
            description = dataItems[2].GetString(string.Empty);
            deleted = dataItems[3].GetBool(false);
            freeCode = false;
            saved = 0;
        }

        public CallReason(int id, string code, string description)
        {
            this.id = id;
            this.code = code;
            this.description = description;
            freeCode = false;
            deleted = false;
            saved = 0;
        }

        /// <summary>
        /// A free code has no id (0) and no description; only this constructor sets FreeCode.
        /// </summary>
        public CallReason(string code)
        {
            id = 0;
            this.code = code;
            description = string.Empty;
            freeCode = true;
            deleted = false;
            saved = 0;
        }

        public string Description
        {
            get { return description; }
        }

        [UsedImplicitly]
        public string DisplayDescription
        {
            // Formats as description then code in brackets, for example "Callback (CB)"; ToString
            // produces the same text.
            get { return string.Format("{0} ({1})", description, code); }
        }

        public bool FreeCode
        {
            get { return freeCode; }
        }

        public int ItemId
        {
            get { return id; }
        }

        public string Name
        {
            get { return code; }
        }

        [UsedImplicitly]
        public Image Led
        {
            // A positive count shows the green image; otherwise a new empty 1x1 bitmap is created
            // on every read.
            get { return Count > 0 ? greenLedImage : new Bitmap(1,1); }
        }

        public bool Deleted
        {
            get { return deleted; }
        }

        [UsedImplicitly]
        public int Count
        {
            get { return saved; }
            set { saved = value; }
        }

        /// <summary>
        /// The copy is shallow, but the count is a value field, so a clone can be counted
        /// separately from the original.
        /// </summary>
        public CallReason Clone()
        {
            return (CallReason) MemberwiseClone();
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", description, code);
        }
    }
}
