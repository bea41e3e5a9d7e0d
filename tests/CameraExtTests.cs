/*
 * Tests CameraExt against the IL2CPP static fields it wraps. One test writes raw values into the
 * fields and checks that the properties read them back. The other assigns a plane array, checks
 * that the field holds the array's native pointer, and checks that null goes through unchanged.
 */
using FluffyUnderware.DevTools.Extensions;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using UnityEngine;
using Xunit;

public unsafe class CameraExtTests
{
    private static nint Field(string name) =>
        IL2CPP.GetIl2CppField(IL2CPP.GetIl2CppClass("Assembly-CSharp.dll", "FluffyUnderware.DevTools.Extensions", "CameraExt"), name);

    /// <summary>
    /// The set call copies from the address of this by-value parameter, and taking that address
    /// needs T to be unmanaged.
    /// </summary>
    private static void Store<T>(string name, T value) where T : unmanaged =>
        IL2CPP.il2cpp_field_static_set_value(Field(name), &value);

    [Fact]
    public void ReadsWhatTheGameStored()
    {
        Store("camPos", new Vector3(1, 2, 3));
        Store("camForward", new Vector3(0, 0, 1));
        Store("fov", 60f);
        Store("screenW", 800f);
        Store("screenH", 600f);
        Assert.Equal(new Vector3(1, 2, 3), CameraExt.camPos);
        Assert.Equal(new Vector3(0, 0, 1), CameraExt.camForward);
        Assert.Equal((60f, 800f, 600f), (CameraExt.fov, CameraExt.screenW, CameraExt.screenH));
    }

    [Fact]
    public void ReplacesThePlanes()
    {
        var planes = new Il2CppStructArray<Plane>([new Plane(new Vector3(0, 1, 0), 2), new Plane(new Vector3(1, 0, 0), -3)]);
        CameraExt.camPlanes = planes;
        nint stored;
        IL2CPP.il2cpp_field_static_get_value(Field("camPlanes"), &stored);
        // The field must hold the array's own pointer, not a copy of its elements.
        Assert.Equal(planes.Pointer, stored);
        Assert.Equal(2, CameraExt.camPlanes.Length);
        Assert.Equal(planes[1], CameraExt.camPlanes[1]);
        CameraExt.camPlanes = null;
        Assert.Null(CameraExt.camPlanes);
    }
}
