using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace BRARINIA.ZENRELIA.SSD
{
    /// <summary>
    /// Creates and serialises the marshalled image structs: Create allocates every fixed-size
    /// array (MarshalAs ByValArray) of a struct and its nested structs, ToBytes gives the struct's
    /// bytes in its marshalled layout (Pack = 2, little endian).
    /// </summary>
    public static class SSDImage
    {
        public static T Create<T>() where T : struct
        {
            return (T)Allocate(typeof(T));
        }

        private static object Allocate(Type t)
        {
            object o = Activator.CreateInstance(t);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.FieldType.IsArray)
                {
                    MarshalAsAttribute m = f.GetCustomAttribute<MarshalAsAttribute>();
                    Type e = f.FieldType.GetElementType();
                    Array a = Array.CreateInstance(e, m.SizeConst);
                    if (NeedsAllocation(e))
                        for (int i = 0; i < a.Length; i++)
                            a.SetValue(Allocate(e), i);
                    f.SetValue(o, a);
                }
                else if (NeedsAllocation(f.FieldType))
                {
                    f.SetValue(o, Allocate(f.FieldType));
                }
            }
            return o;
        }

        private static bool NeedsAllocation(Type t)
        {
            if (!t.IsValueType || t.IsPrimitive || t.IsEnum)
                return false;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.FieldType.IsArray || NeedsAllocation(f.FieldType))
                    return true;
            return false;
        }

        public static byte[] ToBytes(object image)
        {
            int size = Marshal.SizeOf(image.GetType());
            byte[] data = new byte[size];
            IntPtr p = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(data, 0, p, size);
                Marshal.StructureToPtr(image, p, false);
                Marshal.Copy(p, data, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
            return data;
        }
    }
}
