// Stand-in for Il2CppInterop.Runtime and the game's native IL2CPP runtime: it knows the one class
// CameraExt wraps and keeps its static fields in zeroed native memory.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Il2CppInterop.Runtime.InteropTypes;

namespace Il2CppInterop.Runtime
{
    public static unsafe class IL2CPP
    {
        private static readonly nint CameraExtClass = (nint)NativeMemory.AllocZeroed(1);
        private static readonly Dictionary<string, nint> Fields = new();
        private static readonly Dictionary<nint, int> FieldSizes = new();

        static IL2CPP()
        {
            foreach (var (name, size) in new[] { ("camPlanes", sizeof(nint)), ("camPos", 12), ("camForward", 12), ("fov", 4), ("screenW", 4), ("screenH", 4) })
            {
                Fields[name] = (nint)NativeMemory.AllocZeroed((nuint)size);
                FieldSizes[Fields[name]] = size;
            }
        }

        public static nint GetIl2CppClass(string assemblyName, string namespaceName, string className) =>
            (assemblyName, namespaceName, className) == ("Assembly-CSharp.dll", "FluffyUnderware.DevTools.Extensions", "CameraExt") ? CameraExtClass : 0;

        public static nint GetIl2CppField(nint clazz, string fieldName) =>
            clazz == CameraExtClass && Fields.TryGetValue(fieldName, out nint field) ? field : 0;

        public static void il2cpp_field_static_get_value(nint field, void* value) =>
            Buffer.MemoryCopy((void*)field, value, FieldSizes[field], FieldSizes[field]);

        public static void il2cpp_field_static_set_value(nint field, void* value)
        {
            // The reference field camPlanes stores the pointer itself.
            if (field == Fields["camPlanes"])
                *(nint*)field = (nint)value;
            else
                Buffer.MemoryCopy(value, (void*)field, FieldSizes[field], FieldSizes[field]);
        }

        public static nint Il2CppObjectBaseToPtr(Il2CppObjectBase obj) => obj?.Pointer ?? 0;
    }
}

namespace Il2CppInterop.Runtime.InteropTypes
{
    public class Il2CppObjectBase(nint pointer)
    {
        public nint Pointer { get; } = pointer;
    }
}

namespace Il2CppInterop.Runtime.InteropTypes.Arrays
{
    // A native array holds its length, pointer-sized, then its elements.
    public unsafe class Il2CppStructArray<T>(nint pointer) : Il2CppObjectBase(pointer) where T : unmanaged
    {
        public Il2CppStructArray(T[] elements) : this((nint)NativeMemory.Alloc((nuint)(sizeof(nint) + elements.Length * sizeof(T))))
        {
            *(nint*)Pointer = elements.Length;
            elements.CopyTo(new Span<T>((T*)(Pointer + sizeof(nint)), elements.Length));
        }

        /// <summary>
        /// Real IL2CPP arrays keep an object header and a bounds pointer ahead of the length, so
        /// the length sits at the start of the array only in this stub.
        /// </summary>
        public int Length => (int)*(nint*)Pointer;

        /// <summary>
        /// This stub has no bounds check, unlike Il2CppInterop, whose indexer throws for an index
        /// outside the array.
        /// </summary>
        public T this[int index] => ((T*)(Pointer + sizeof(nint)))[index];
    }
}
