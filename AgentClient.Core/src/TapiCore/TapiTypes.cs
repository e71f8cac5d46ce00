/*
 * Defines the TAPI data shapes used for native calls, the TAPI error exception and controller
 * messages for call and line actions. Lineinitializeexparams is a sequential struct that records
 * its own marshalled size for line initialization. TapiStruct subclasses own a byte buffer. Store
 * copies their public instance fields into it by reflection, and Load copies them back out.
 * TapiException turns a native LINEERR code into text looked up from an embedded resource. The
 * message classes are keyed by PowerMessage ids and parse the text after the first
 * PowerMessage.S[2] into TransitData.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using AgentClient.Core.Annotations;
using AgentClient.Core.Common;
using AgentClient.Core.Communication;
using AgentClient.Core.Enums;

// ReSharper disable InconsistentNaming

namespace AgentClient.Core.TapiCore
{
    #region structs

    /// <summary>
    /// Sequential layout keeps the fields in declared order so the struct matches the native
    /// parameter block when marshalled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Lineinitializeexparams
    {
        public readonly uint dwTotalSize; // Total size in bytes of Lineinitializeexparams
        public readonly uint dwNeededSize; // Size of Lineinitializeexparams needed to hold all returned data
        public readonly uint dwUsedSize; // Size of portion of Lineinitializeexparams used by TAPI

        public readonly uint dwOptions;
            // LINEINITIALIZEEXOPTION mask. If LINEINITIALIZEEXOPTION_USECOMPLETIONPORT, the hCompletionPort and dwCompletionKey members are valid.
        public IntPtr hEvent; // Specifies an event to be signaled when the application can read LINE_ messages; used only if dwOptions is LINEINITIALIZEEXOPTION_USEEVENT.
        public IntPtr hCompletionPort; // Specifies the I/O completion port to which TAPI posts the completed I/O notifications.
        public readonly uint dwCompletionKey;
            // Specifies an application-supplied key to be included in all of the I/O completion notifications associated with the completion port device handle.

        public Lineinitializeexparams(IntPtr hEvent, LINEINITIALIZEEXOPTIONS options)
        {
            this.hEvent = hEvent;
            dwOptions = (uint) options;
            // The size is measured at runtime, so it follows the pointer size of the process; the
            // two IntPtr members make the struct larger in a 64-bit process.
            dwTotalSize = (uint) Marshal.SizeOf(typeof (Lineinitializeexparams));
            dwNeededSize = 0;
            dwUsedSize = 0;
            // No completion port is set, so hCompletionPort and dwCompletionKey stay zero and only
            // the event handle and options are meaningful.
            hCompletionPort = IntPtr.Zero;
            dwCompletionKey = 0;
        }
    } ;

    #endregion

    /// <summary>
    /// The int fields mirror the fixed header of the translate caps block; dwTotalSize tells the
    /// receiver how large the buffer is.
    /// </summary>
    public class LINETRANSLATECAPS : TapiStruct
    {
        #region Public Fields

        public int dwTotalSize;
        public int dwNeededSize;
        public int dwUsedSize;
        public int dwNumLocations;
        public int dwLocationListSize;
        public int dwLocationListOffset;
        public int dwCurrentLocationID;
        public int dwNumCards;
        public int dwCardListSize;
        public int dwCardListOffset;
        public int dwCurrentPreferredCardID;

        #endregion

        #region ctor

        /// <summary>
        /// The size both allocates the byte buffer in the base constructor and is stored in
        /// dwTotalSize, so Store writes the capacity into the first four bytes of Data.
        /// </summary>
        public LINETRANSLATECAPS(int size)
            : base(size)
        {
            dwTotalSize = size;
        }

        #endregion
    }

    /// <summary>
    /// Derived classes declare public fields in buffer order; those fields are what Load and Store
    /// move to and from the private byte buffer.
    /// </summary>
    public abstract class TapiStruct
    {
        #region Private fields

        [Internal]
        private byte[] data;

        #endregion

        #region Constructor

        protected TapiStruct(int nSize)
        {
            data = new byte[nSize];
            // GetType inside InitStructs returns the runtime subclass, so the derived class's
            // array and struct fields are prepared before its constructor body runs.
            InitStructs(this);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Only public instance fields are bound here, so the private buffer itself is never part
        /// of the copy.
        /// </summary>
        public void Load()
        {
            ByteCopy.ByteArrayToStruct(data, this, BindingFlags.Instance | BindingFlags.Public);
        }

        public virtual void Store()
        {
            ByteCopy.StructToByteArray(this, data, BindingFlags.Instance | BindingFlags.Public);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Array fields must carry exactly one ArrayAttribute, or NotSupportedException is thrown;
        /// for example an int[] field marked with Size 4 receives a new int[4]. Non-primitive
        /// value-type fields are initialized recursively, and any other field keeps its default.
        /// </summary>
        private object InitStructs(object obj)
        {
            // Initialize struct fields

            FieldInfo[] fields = obj.GetType().GetFields(
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

            // Check every fields
            foreach (FieldInfo info in fields)
            {
                Type ft = info.FieldType;
                // Array
                if (ft.IsArray)
                {
                    // Need to allocate memory
                    object[] array = info.GetCustomAttributes(typeof (ArrayAttribute), true);
                    if (array.Length != 1)
                        throw new NotSupportedException(string.Format(
                            "Field {0}: Must have Array attribute with size specified", info.Name));

                    int nalloc = ((ArrayAttribute) array[0]).Size;
                    info.SetValue(obj, Array.CreateInstance(info.FieldType.GetElementType(), nalloc));
                }
                else if (ft.IsValueType && !ft.IsPrimitive)
                {
                    // Embedded structures
                    info.SetValue(obj, InitStructs(info.GetValue(obj)));
                }
            }
            return obj;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Replacing Data swaps the buffer that Load reads from and Store writes into.
        /// </summary>
        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        #endregion
    }

    /// <summary>
    /// Pairs a reply id with the LineReturn result reported for it; both are fixed at construction.
    /// </summary>
    public class LineReply
    {
        #region Private fields

        private readonly long replyId;
        private readonly LineReturn result;

        #endregion

        #region Constructors

        public LineReply(long replyId, LineReturn result)
        {
            this.replyId = replyId;
            this.result = result;
        }

        #endregion

        #region Public properties

        public LineReturn Result
        {
            get { return result; }
        }

        public long ReplyId
        {
            get { return replyId; }
        }

        #endregion

        #region Public methods

        public override string ToString()
        {
            return string.Format("ReplyId={0} Result={1}", replyId, result);
        }

        #endregion
    }

    /// <summary>
    /// TAPI connection exception
    /// </summary>
    public class TapiException : Exception
    {
        #region Private static fields
        /// <summary>
        /// Error descriptions come from the ErrorCodesDescriptions resource embedded in this
        /// assembly.
        /// </summary>
        private static readonly System.Resources.ResourceManager ResManager =
            new System.Resources.ResourceManager(
                "AgentClient.Core.TapiCore.ErrorCodesDescriptions", System.Reflection.Assembly
                                                                          .GetExecutingAssembly());
        #endregion
        #region Private fields

        private int nativeError;
        private readonly string message;

        #endregion
        #region Constructors

        public TapiException(int err)
        {
            NativeError = err;
            message = string.Empty;
        }

        public TapiException(LineReturn err)
        {
            NativeError = (int) err;
            message = string.Empty;
        }

        /// <summary>
        /// The message must not be null, because Trim is called on it.
        /// </summary>
        public TapiException(string message, int err)
        {
            NativeError = err;
            this.message = message.Trim();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The text is rebuilt on each read. With the message "Open failed", the result is "Open
        /// failed. Native TAPI error &lt;name&gt;: &lt;description&gt;". An empty message leaves
        /// only the native part.
        /// </summary>
        public override string Message
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                LineReturn e = (LineReturn) NativeError;

                if (message.Length > 0)
                    sb.Append(message).Append(". ");

                sb.AppendFormat("Native TAPI error {0}: {1}", e, GetNativeTapiErrorDescription(e));
                return sb.ToString();
            }
        }

        public int NativeError
        {
            get { return nativeError; }
            private set { nativeError = value; }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The lookup key is "LINEERR_" plus the enum text; an undefined code formats as its
        /// number. GetString gives null for a missing key, so the catch only covers lookup
        /// exceptions, such as a missing resource set.
        /// </summary>
        private static string GetNativeTapiErrorDescription(LineReturn lineReturn)
        {
            try
            {
                return ResManager.GetString(string.Format("LINEERR_{0}", lineReturn));
            }
            catch
            {
                return string.Format("Unknown error {0}", lineReturn);
            }
        }

        #endregion
    }
}

namespace AgentClient.Core.TapiController
{
    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitAnswerCall)]
    public class AnswerCall : TransitCallRelated
    {
        private readonly int permanentLineId;
        public AnswerCall(PowerHeader header, string data) : base(header, data)
        {
            // The permanent line id is read from the first transit item while the message is being
            // built.
            permanentLineId = TransitData[0].GetInt(0);
        }

        public int PermanentLineId
        {
            get { return permanentLineId; }
        }
    }

    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitCallDispose)]
    public class CallDispose : TransitCallRelated
    {
        public CallDispose(PowerHeader header, string data) : base(header, data)
        {
        }
    }

    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitDropCall)]
    public class DropCall : TransitCallRelated
    {
        public DropCall(PowerHeader header, string data) : base(header, data)
        {
        }
    }

    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitHoldCall)]
    public class HoldCall : TransitCallRelated
    {
        public HoldCall(PowerHeader header, string data) : base(header, data)
        {
        }
    }

    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitResetLine)]
    [UsedImplicitly]
    public class ResetLine : TransitCallUnrelated, ILineDeviceId
    {
        public ResetLine(PowerHeader header, string data) : base(header, data)
        {
            // The device id comes from the first transit item, and TransitDataString writes it
            // back in decimal, so 7 becomes "7".
            LineDeviceId = TransitData[0].GetInt();
        }

        public int LineDeviceId { get; private set; }

        public override string TransitDataString
        {
            get { return LineDeviceId.ToString("d"); }
        }
    }
    public abstract class TransitCallUnrelated : OutgoingMessage
    {
        private readonly GetId getAgentId;

        protected internal TransitCallUnrelated(PowerHeader header, string data)
            : base(header)
        {
            // The transit part starts just after the first PowerMessage.S[2]; if that character is
            // absent, IndexOf gives -1, the start becomes 0 and the whole data string is used.
            TransitData = new DataItems(data.Substring(data.IndexOf(PowerMessage.S[2], 0) + 1), 0, false);
        }

        public DataItems TransitData { get; private set; }

        public override string Data
        {
            // The outgoing text is the agent id in decimal, then PowerMessage.S[2], then the
            // subclass's transit text.
            get { return getAgentId().ToString("d") + PowerMessage.S[2] + TransitDataString; }
        }

        public abstract string TransitDataString { get; }
    }

    [UsedImplicitly]
    [PowerMessage(MessageId = PowerMessageId.TapiCtrlTransitUnholdCall)]
    public class UnholdCall : TransitCallRelated
    {
        public UnholdCall(PowerHeader header, string data) : base(header, data)
        {
        }
    }
}

namespace AgentClient.Core.TapiController
{
    public class AcdAgentLine : AcdLine
    {
        #region Constructors

        public AcdAgentLine(TapiCore.ITapiLine line, LineSetupInfo setupInfo)
            : base(line, setupInfo)
        {
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Marks lines wrapped by this class as agent-owned; everything else is inherited from
        /// AcdLine.
        /// </summary>
        public override LineOwnerType OwnerType
        {
            get { return LineOwnerType.Agent; }
        }

        #endregion
    }
}
