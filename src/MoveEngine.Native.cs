/*
 * Frees the engine's four unmanaged blocks with Marshal.FreeHGlobal and sets each pointer to null,
 * so calling ReleaseNative again frees nothing twice.
 */
using System;
using System.Runtime.InteropServices;

public delegate void DeletedHandler(MoveItem item, int index, double value, out int result);

public class MoveItem
{
}

public struct NativeEngine
{
}

public struct NativeSource
{
}

public struct NativeTarget
{
}

public struct NativeProgress
{
}

public unsafe partial class MoveEngine
{
    private void ReleaseNative()
    {
        Free(ref engine);
        Free(ref source);
        Free(ref target);
        Free(ref progress);
    }

    /// <summary>
    /// Each pointer must come from Marshal.AllocHGlobal, and a null pointer is skipped.
    /// </summary>
    private static void Free<T>(ref T* native) where T : unmanaged
    {
        if (native != null)
        {
            Marshal.FreeHGlobal((IntPtr)native);
            native = null;
        }
    }
}
