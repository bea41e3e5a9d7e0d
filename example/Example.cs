/*
 * Prints the camera state CameraExt exposes, then assigns a one-plane array to camPlanes and
 * prints each plane read back through it.
 */
#:project ../src/CameraExt.csproj
using FluffyUnderware.DevTools.Extensions;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using UnityEngine;

// Vector3 overrides no ToString, so its components are formatted here.
static string Show(Vector3 v) => $"({v.x}, {v.y}, {v.z})";

Console.WriteLine($"camPos {Show(CameraExt.camPos)}, fov {CameraExt.fov}, screen {CameraExt.screenW}x{CameraExt.screenH}");
Console.WriteLine($"planes: {CameraExt.camPlanes?.Length.ToString() ?? "none"}");
CameraExt.camPlanes = new Il2CppStructArray<Plane>([new Plane(new Vector3(0, 0, 1), 5)]);
var planes = CameraExt.camPlanes;
for (int i = 0; i < planes.Length; i++)
    Console.WriteLine($"plane {i}: normal {Show(planes[i].normal)}, distance {planes[i].distance}");
