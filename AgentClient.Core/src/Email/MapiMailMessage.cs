using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace AgentClient.Core.Email
{
  /// <summary>
  /// A mail handed to the system mail client through Simple MAPI, which shows it to the user for sending.
  /// </summary>
  public class MapiMailMessage
  {
    private readonly string subject;
    private readonly string body;
    private readonly RecipientCollection recipients = new RecipientCollection();
    private readonly List<string> files = new List<string>();

    public event EventHandler mapiErrorEventHandler;
    public event EventHandler FilesDeallocedEventHandler;

    public MapiMailMessage(string subject, string body)
    {
      this.subject = subject;
      this.body = body;
    }

    public RecipientCollection Recipients
    {
      get { return recipients; }
    }

    public List<string> Files
    {
      get { return files; }
    }

    /// <summary>
    /// Opens the mail client's send dialog on its own STA thread and returns at once.
    /// </summary>
    public void ShowDialog()
    {
      Thread thread = new Thread(ShowMail);
      thread.IsBackground = true;
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
    }

    private void ShowMail()
    {
      MapiHelperInterop.MapiMessage message = new MapiHelperInterop.MapiMessage();
      using (RecipientCollection.InteropRecipientCollection interopRecipients = recipients.GetInteropRepresentation())
      {
        message.Subject = subject;
        message.NoteText = body;
        message.Recipients = interopRecipients.Handle;
        message.RecipientCount = recipients.Count;
        message.Files = AllocAttachments(out message.FileCount);

        int error;
        try
        {
          error = MapiHelperInterop.MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MapiHelperInterop.MAPI_LOGON_UI | MapiHelperInterop.MAPI_DIALOG, 0);
        }
        catch (Exception)
        {
          error = -1;
        }

        DeallocAttachments(message);

        // 0 is success and 1 the user cancelling; anything else means no mail client could take it.
        if (error > 1 || error < 0)
        {
          mapiErrorEventHandler?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    private IntPtr AllocAttachments(out int fileCount)
    {
      fileCount = files.Count;
      if (fileCount == 0)
      {
        return IntPtr.Zero;
      }

      int size = Marshal.SizeOf(typeof(MapiHelperInterop.MapiFileDesc));
      IntPtr handle = Marshal.AllocHGlobal(fileCount * size);
      IntPtr runPtr = handle;
      foreach (string file in files)
      {
        MapiHelperInterop.MapiFileDesc fileDesc = new MapiHelperInterop.MapiFileDesc();
        fileDesc.Position = -1;
        fileDesc.Path = file;
        fileDesc.Name = System.IO.Path.GetFileName(file);
        Marshal.StructureToPtr(fileDesc, runPtr, false);
        runPtr = new IntPtr(runPtr.ToInt64() + size);
      }

      return handle;
    }

    private void DeallocAttachments(MapiHelperInterop.MapiMessage message)
    {
      if (message.Files == IntPtr.Zero)
      {
        return;
      }

      Type fileDescType = typeof(MapiHelperInterop.MapiFileDesc);
      int size = Marshal.SizeOf(fileDescType);
      IntPtr runPtr = message.Files;
      for (int i = 0; i < message.FileCount; i++)
      {
        Marshal.DestroyStructure(runPtr, fileDescType);
        runPtr = new IntPtr(runPtr.ToInt64() + size);
      }

      Marshal.FreeHGlobal(message.Files);
      FilesDeallocedEventHandler?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The Simple MAPI structures and call of the system's MAPI32.dll.
    /// </summary>
    internal static class MapiHelperInterop
    {
      public const int MAPI_LOGON_UI = 0x1;
      public const int MAPI_DIALOG = 0x8;

      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
      public class MapiMessage
      {
        public int Reserved;
        public string Subject;
        public string NoteText;
        public string MessageType;
        public string DateReceived;
        public string ConversationID;
        public int Flags;
        public IntPtr Originator;
        public int RecipientCount;
        public IntPtr Recipients;
        public int FileCount;
        public IntPtr Files;
      }

      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
      public struct MapiRecipDesc
      {
        public int Reserved;
        public int RecipientClass;
        public string Name;
        public string Address;
        public int EntryIdSize;
        public IntPtr EntryId;
      }

      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
      public struct MapiFileDesc
      {
        public int Reserved;
        public int Flags;
        public int Position;
        public string Path;
        public string Name;
        public IntPtr Type;
      }

      [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
      public static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);
    }
  }
}
