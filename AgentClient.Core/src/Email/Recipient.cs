/*
 * Builds an unmanaged array of MapiMailMessage recipient descriptors from a list of addresses.
 * Recipient turns one address and an optional display name into a MapiRecipDesc.
 * RecipientCollection stores Recipient objects through CollectionBase. Its
 * InteropRecipientCollection struct allocates one global-heap block, marshals each recipient into
 * the next slot in order and exposes the block through Handle. Dispose must be called afterwards
 * to destroy the marshalled structures and free the block.
 */
using System.Collections;
using System;
using System.Runtime.InteropServices;
using AgentClient.Core.Enums;

namespace AgentClient.Core.Email
{
  public class Recipient
  {
    public string DisplayName = string.Empty;
    public readonly string Address;
    /// <summary>
    /// Every recipient built here is a To recipient, and the enum is cast to int for
    /// RecipientClass.
    /// </summary>
    private const RecipientType TypeOfRecipient = RecipientType.To;

    public Recipient(string address)
    {
      Address = address;
    }
    internal MapiMailMessage.MapiHelperInterop.MapiRecipDesc GetInteropRepresentation()
    {
      MapiMailMessage.MapiHelperInterop.MapiRecipDesc MapiRecipient = new MapiMailMessage.MapiHelperInterop.MapiRecipDesc();
      // Without a display name the address goes into Name and Address is left unset; with one,
      // Name holds the display name and Address the address.
      if (String.IsNullOrEmpty(DisplayName))
      {
        MapiRecipient.Name = Address;
      }
      else
      {
        MapiRecipient.Name = DisplayName;
        MapiRecipient.Address = Address;
      }
      MapiRecipient.RecipientClass = (int)TypeOfRecipient;
      return MapiRecipient;
    }
  }


  public class RecipientCollection : CollectionBase
  {
    /// <summary>
    /// Private, so callers can add only through Add(string), and every stored item is a Recipient.
    /// </summary>
    void Add(Recipient value)
    {
      List.Add(value);
    }

    public void Add(string address)
    {
      Add(new Recipient(address));
    }

    internal InteropRecipientCollection GetInteropRepresentation()
    {
      return new InteropRecipientCollection(this);
    }

    #region InteropRecipientCollectionImplementation

    /// <summary>
    /// This is a struct, so any copy holds the same handle and count; only one copy should be
    /// disposed.
    /// </summary>
    internal struct InteropRecipientCollection : IDisposable
    {
      public InteropRecipientCollection(ICollection outer)
      {
        // The count is kept so that Dispose knows how many marshalled structures to destroy.
        count = outer.Count;
        if (count == 0)
        {
          this.handle = IntPtr.Zero;
        }
        else
        {
          int RecipSize = Marshal.SizeOf(typeof(MapiMailMessage.MapiHelperInterop.MapiRecipDesc));
          // The block holds count slots of RecipSize bytes each, one per recipient, in collection
          // order.
          this.handle = Marshal.AllocHGlobal(count * RecipSize);
          IntPtr runPtr = this.handle;
          foreach (Recipient r in outer)
          {
            MapiMailMessage.MapiHelperInterop.MapiRecipDesc RecipData = r.GetInteropRepresentation();
            // fDeleteOld is false because the freshly allocated slot holds no earlier structure to
            // release.
            Marshal.StructureToPtr(RecipData, runPtr, false);
            // Advances to the next slot with 64-bit arithmetic, so the address is not truncated on
            // 64-bit processes.
            runPtr = new IntPtr(runPtr.ToInt64() + RecipSize);
          }
        }
      }

      public IntPtr Handle
      {
        get
        {
          return this.handle;
        }
      }

      public void Dispose()
      {
        // The guard makes Dispose do nothing for an empty collection and on a second call, because
        // both fields are reset below.
        if (this.handle != IntPtr.Zero)
        {
          Type RecipientType = typeof(MapiMailMessage.MapiHelperInterop.MapiRecipDesc);
          int RecipSize = Marshal.SizeOf(RecipientType);
          IntPtr runPtr = this.handle;
          for (int i = 0; i < count; i++)
          {
            // Frees the memory the marshaller allocated for each structure's fields before the
            // block itself is released.
            Marshal.DestroyStructure(runPtr, RecipientType);
            runPtr = new IntPtr(runPtr.ToInt64() + RecipSize);
          }
          Marshal.FreeHGlobal(this.handle);
          this.handle = IntPtr.Zero;
          this.count = 0;
        }
      }

      IntPtr handle;
      private int count;
    }
    #endregion
  }
}
