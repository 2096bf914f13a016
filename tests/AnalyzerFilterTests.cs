/*
 * Tests the IAnalyzerFilter wrapper against the native COM object from StandInAnalyzerFilter,
 * which counts references and records what vtable slot 3 receives. xUnit creates a new instance of
 * the test class for each test, so each test starts with a fresh native filter holding one
 * reference.
 */
using System;
using System.Runtime.InteropServices;
using Ixtevik.TotalTV.Logic.Digest.BelviZa;
using Xunit;

namespace Ixtevik.TotalTV.Logic.Digest.Tests;

public unsafe class AnalyzerFilterTests
{
    /// <summary>
    /// The tests expect this HRESULT when no message is given or the filter is already disposed.
    /// </summary>
    private const int E_POINTER = -2147467261;

    private static readonly Guid PlugIn = new Guid("6d1f6c9a-2b7e-4c1d-9a55-0f3e8b2c4d71");

    private readonly StandInAnalyzerFilter native = new StandInAnalyzerFilter();

    [Fact]
    public void SendsTheMessageToTheNativeFilter()
    {
        var filter = new IAnalyzerFilter(native.Native, AnalyzerPosition.DecodedAudio);

        Assert.Equal(0, filter.SendMessageToPlugIn(PlugIn, new SetOutputFileMessage("digest.ts")));
        Assert.Equal(PlugIn, native.PlugInGuid);
        Assert.Equal("digest.ts", native.OutputFileName);
    }

    [Fact]
    public void NullMessageSendsNothing()
    {
        var filter = new IAnalyzerFilter(native.Native, AnalyzerPosition.DecodedAudio);

        // The type argument has to be written out, because a bare null gives nothing to infer it
        // from.
        Assert.Equal(E_POINTER, filter.SendMessageToPlugIn<SetOutputFileMessage>(PlugIn, null));
        Assert.Null(native.OutputFileName);
    }

    [Fact]
    public void GivesItsPositionAndAComObject()
    {
        var filter = new IAnalyzerFilter(native.Native, AnalyzerPosition.EncodedVideo);

        Assert.Equal(AnalyzerPosition.EncodedVideo, filter.GetPosition());
        object pointer = filter.GetPointer();
        Assert.True(Marshal.IsComObject(pointer));
        Marshal.ReleaseComObject(pointer);
    }

    [Fact]
    public void DisposeReleasesTheReferenceOnceAndStopsSending()
    {
        uint before = native.RefCount;
        var filter = new IAnalyzerFilter(native.Native, AnalyzerPosition.DecodedVideo);
        // The constructor calls AddRef through vtable slot 1.
        Assert.Equal(before + 1, native.RefCount);

        filter.Dispose();
        // The second call finds the pointer already null, so it does not call Release again.
        filter.Dispose();

        Assert.Equal(before, native.RefCount);
        Assert.Equal(E_POINTER, filter.SendMessageToPlugIn(PlugIn, new SetOutputFileMessage("late.ts")));
        Assert.Null(native.OutputFileName);
    }
}
