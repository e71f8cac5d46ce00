using System;
using System.Reflection;
using System.Text;

namespace AgentClient.Core.TapiCore;

/// <summary>
/// Copies the fields of a TapiStruct between the object and its Data buffer in the order they are
/// declared, laid out as TAPI does without padding: int, uint and enum fields take 4 bytes, IntPtr
/// the pointer size, short 2, byte 1, arrays their elements, embedded structures their fields.
/// Fields marked [Internal] are no part of the layout. Strings of the variable part are UTF-16.
/// </summary>
internal static class ByteCopy
{
    public static int ByteArrayToStruct(byte[] data, object target, BindingFlags flags)
    {
        int offset = 0;
        Copy(data, ref offset, target, flags, false);
        return offset;
    }

    /// <summary>Returns the size of the fixed part written.</summary>
    public static int StructToByteArray(object source, byte[] data, BindingFlags flags)
    {
        int offset = 0;
        Copy(data, ref offset, source, flags, true);
        return offset;
    }

    public static string GetString(byte[] data, int offset, int size)
    {
        if (size <= 0 || offset < 0 || offset + size > data.Length) return string.Empty;
        return Encoding.Unicode.GetString(data, offset, size).TrimEnd('\0');
    }

    /// <summary>Writes text with its closing zero at offset and returns its size in bytes.</summary>
    public static int PutString(byte[] data, int offset, string text)
    {
        if (string.IsNullOrEmpty(text)) return 0;
        byte[] bytes = Encoding.Unicode.GetBytes(text + "\0");
        Buffer.BlockCopy(bytes, 0, data, offset, bytes.Length);
        return bytes.Length;
    }

    private static object Copy(byte[] data, ref int offset, object obj, BindingFlags flags, bool store)
    {
        foreach (FieldInfo info in obj.GetType().GetFields(flags))
        {
            if (info.IsDefined(typeof(InternalAttribute), true)) continue;
            object value = info.GetValue(obj);
            if (value is Array array)
            {
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(CopyValue(data, ref offset, array.GetValue(i), store), i);
            }
            else
            {
                info.SetValue(obj, CopyValue(data, ref offset, value, store));
            }
        }
        return obj;
    }

    private static object CopyValue(byte[] data, ref int offset, object value, bool store)
    {
        Type type = value.GetType();
        if (!type.IsPrimitive && !type.IsEnum)
            return Copy(data, ref offset, value, BindingFlags.Instance | BindingFlags.Public, store);

        Type plain = type.IsEnum ? Enum.GetUnderlyingType(type) : type;
        int size = plain == typeof(IntPtr) ? IntPtr.Size : Buffer.ByteLength(Array.CreateInstance(plain, 1));
        long number = 0;
        if (store)
        {
            number = plain == typeof(IntPtr) ? ((IntPtr)value).ToInt64() : Convert.ToInt64(value);
            for (int i = 0; i < size; i++) data[offset + i] = (byte)(number >> (8 * i));
            offset += size;
            return value;
        }
        for (int i = size - 1; i >= 0; i--) number = (number << 8) | data[offset + i];
        offset += size;
        if (plain == typeof(IntPtr)) return new IntPtr(number);
        if (plain == typeof(int)) return type.IsEnum ? Enum.ToObject(type, unchecked((int)number)) : unchecked((int)number);
        if (plain == typeof(short)) return unchecked((short)number);
        return type.IsEnum ? Enum.ToObject(type, number) : Convert.ChangeType(number, plain);
    }
}
