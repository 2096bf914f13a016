/// <summary>
/// Owns one native pointer set up in the constructor; Dispose passes it to Module1.a, then to
/// Module1.b, and clears the field.
/// </summary>
public class ixtevik_arq : System.IDisposable {
  private unsafe ixtevik_al8* nativeObject;

  public unsafe ixtevik_arq() {
    var value = ((ixtevik_al8*)Module1.b(12u));
    var isolatedCompletion = false;
    ixtevik_al8* result;
    // If Module1.b(value) throws, isolatedCompletion stays false and the finally passes value to
    // Module1.b; a null first result skips this call and leaves nativeObject null.
    try
    {
        if (((System.IntPtr)value == (System.IntPtr)0) == false)
        {
            result = Module1.b(value);
        }
        else
        {
            result = null;
        }
        isolatedCompletion = true;
    }
    finally
    {
        if (isolatedCompletion == false)
        {
            Module1.b((void*)value);
        }
    }
    nativeObject = result;
  }

  private unsafe void ReleaseNative() {
    // Makes the same two calls as Dispose but leaves nativeObject set.
    var offset_0 = nativeObject;
    if (((System.IntPtr)offset_0 == (System.IntPtr)0) == true)
    {
        return;
    }
    Module1.a(offset_0);
    Module1.b((void*)offset_0);
  }

  protected virtual unsafe void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
    if (disposing == false)
    {
        return;
    }
    var offset_1 = nativeObject;
    if (((System.IntPtr)offset_1 == (System.IntPtr)0) == true)
    {
        return;
    }
    Module1.a(offset_1);
    Module1.b((void*)offset_1);
    // Clearing the field makes any later Dispose call return early.
    nativeObject = null;
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize((object)this);
  }
}
