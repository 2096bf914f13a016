/*
 * Holds pointers to native engine, source, target and progress objects, which ReleaseNative frees;
 * Destroy and both Dispose paths call it. A Deleted event is raised through RaiseDeleted, which
 * leaves the caller's result unchanged when nobody subscribes, or through FireDeleted, which sets
 * result to 0 first.
 */
using System;
using System.Runtime.CompilerServices;

public unsafe partial class MoveEngine : IDisposable
{
    private DeletedHandler deleted;
    private NativeEngine* engine;
    private NativeSource* source;
    private NativeTarget* target;
    private NativeProgress* progress;

    private void Destroy()
    {
        ReleaseNative();
    }

    public event DeletedHandler _Deleted
    {
        // Locks on the instance so that concurrent add and remove calls cannot drop a subscriber.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            deleted = (DeletedHandler)Delegate.Combine(deleted, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            deleted = (DeletedHandler)Delegate.Remove(deleted, value);
        }
    }

    protected void RaiseDeleted(MoveItem item, int index, double value, ref int result)
    {
        // The local copy keeps a concurrent remove from nulling the delegate between the check and
        // the call.
        DeletedHandler handler = deleted;
        if (handler != null)
        {
            handler(item, index, value, out result);
        }
    }

    public void FireDeleted(MoveItem item, long index, long value, out int result)
    {
        result = 0;
        DeletedHandler handler = deleted;
        if (handler != null)
        {
            handler(item, (int)index, value, out result);
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseNative();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
