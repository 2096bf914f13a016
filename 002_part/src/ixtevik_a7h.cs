/*
 * Wraps a native ixtevik_z3 pointer in a disposable managed object. The constructor gets a pointer
 * from Module1.b(12U), passes it to another Module1.b overload and keeps that result.
 * Dispose(true) hands the stored pointer to Module1.a and then Module1.b, and clears it.
 */
using System;
using System.Runtime.InteropServices;

public class ixtevik_a7h : IDisposable
{
    /// <summary>
    /// Null when the constructor's calls yield null or after Dispose(true), so each release path
    /// checks it first.
    /// </summary>
    private unsafe ixtevik_z3* nativeObject;
    
    // Constructor
    public unsafe ixtevik_a7h()
    {
        ixtevik_z3* allocated = (ixtevik_z3*)Module1.b(12U);
        bool success = false;
        ixtevik_z3* result;
        try
        {
            if (allocated != null)
            {
                result = Module1.b(allocated);
            }
            else
            {
                result = null;
            }
            success = true;
        }
        finally
        {
            if (!success)
            {
                Module1.b((void*)allocated);
            }
        }
        
        nativeObject = result;
    }
    
    private unsafe void Release()
    {
        ixtevik_z3* field = nativeObject;
        if (field != null)
        {
            Module1.a(field);
            Module1.b((void*)field);
        }
    }
    
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            ixtevik_z3* field = nativeObject;
            if (field != null)
            {
                Module1.a(field);
                Module1.b((void*)field);
                // Clearing the field makes any later Dispose call skip both native calls.
                nativeObject = null;
            }
        }
    }
    
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
