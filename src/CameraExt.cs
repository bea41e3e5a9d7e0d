/*
 * Reads static camera values held by the native runtime through IL2CPP field handles, copying each
 * value into a managed local on every access. The frustum plane array is returned as a managed
 * wrapper around the native array, and it can also be replaced. Position, forward direction, field
 * of view and screen size are read-only snapshots.
 */
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using UnityEngine;

namespace FluffyUnderware.DevTools.Extensions
{
    public static unsafe class CameraExt
    {
        /// <summary>
        /// Each handle identifies one static field on the native side and is passed to the IL2CPP
        /// static get or set calls below.
        /// </summary>
        private static readonly nint NativeFieldInfoPtr_camPlanes;
        private static readonly nint NativeFieldInfoPtr_camPos;
        private static readonly nint NativeFieldInfoPtr_camForward;
        private static readonly nint NativeFieldInfoPtr_fov;
        private static readonly nint NativeFieldInfoPtr_screenW;
        private static readonly nint NativeFieldInfoPtr_screenH;
        private static readonly nint NativeMethodInfoPtr_BoundsInView_Public_Static_Boolean_Camera_Bounds_0;
        private static readonly nint NativeMethodInfoPtr_BoundsPartiallyInView_Public_Static_Boolean_Camera_Bounds_0;

        static CameraExt()
        {
            nint classPtr = IL2CPP.GetIl2CppClass("Assembly-CSharp.dll", "FluffyUnderware.DevTools.Extensions", "CameraExt");
            NativeFieldInfoPtr_camPlanes = IL2CPP.GetIl2CppField(classPtr, "camPlanes");
            NativeFieldInfoPtr_camPos = IL2CPP.GetIl2CppField(classPtr, "camPos");
            NativeFieldInfoPtr_camForward = IL2CPP.GetIl2CppField(classPtr, "camForward");
            NativeFieldInfoPtr_fov = IL2CPP.GetIl2CppField(classPtr, "fov");
            NativeFieldInfoPtr_screenW = IL2CPP.GetIl2CppField(classPtr, "screenW");
            NativeFieldInfoPtr_screenH = IL2CPP.GetIl2CppField(classPtr, "screenH");
        }

        public static Il2CppStructArray<Plane> camPlanes
        {
            get
            {
                nint pointer;
                // The native field holds a reference, so a pointer-sized value is read; zero means
                // no array is stored, and null is returned rather than wrapping an empty pointer.
                IL2CPP.il2cpp_field_static_get_value(NativeFieldInfoPtr_camPlanes, &pointer);
                return pointer == 0 ? null : new Il2CppStructArray<Plane>(pointer);
            }
            set
            {
                // Writes the wrapped object's native pointer into the field, so native code sees
                // the same array instance.
                IL2CPP.il2cpp_field_static_set_value(NativeFieldInfoPtr_camPlanes, (void*)IL2CPP.Il2CppObjectBaseToPtr(value));
            }
        }

        public static Vector3 camPos
        {
            get
            {
                Vector3 position;
                // The struct bytes are copied into the local, so each read is a separate snapshot
                // and two reads may differ if native code updates the field in between.
                IL2CPP.il2cpp_field_static_get_value(NativeFieldInfoPtr_camPos, &position);
                return position;
            }
        }

        public static Vector3 camForward
        {
            get
            {
                Vector3 forward;
                IL2CPP.il2cpp_field_static_get_value(NativeFieldInfoPtr_camForward, &forward);
                return forward;
            }
        }

        public static float fov
        {
            get
            {
                float fieldOfView;
                IL2CPP.il2cpp_field_static_get_value(NativeFieldInfoPtr_fov, &fieldOfView);
                return fieldOfView;
            }
        }

        public static float screenW
        {
            get
            {
                float width;
                // Screen size is stored as floats.
                IL2CPP.il2cpp_field_static_get_value(NativeFieldInfoPtr_screenW, &width);
                return width;
            }
        }

        public static float screenH
        {
            get
            {
                float height;
                IL2CPP.il2cpp_field_static_get_value(NativeFieldInfoPtr_screenH, &height);
                return height;
            }
        }
    }
}
