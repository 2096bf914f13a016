using System;
using Ixtevik.TotalTV.Logic.Digest.BelviZa;

namespace Ixtevik.TotalTV.Logic.Digest.Example;

// Plays the host's part: hands its analyzer filter (the stand-in) to the library, sends the
// output file name from the arguments to a plug-in, and fires MoveEngine's _Deleted.
public static unsafe class Program
{
    public static void Main(string[] args)
    {
        var native = new StandInAnalyzerFilter();
        using (var filter = new IAnalyzerFilter(native.Native, AnalyzerPosition.DecodedVideo))
        {
            int hr = filter.SendMessageToPlugIn(Guid.NewGuid(), new SetOutputFileMessage(args[0]));
            Console.WriteLine($"SendMessageToPlugIn: HRESULT {hr}; the filter received \"{native.OutputFileName}\" for plug-in {native.PlugInGuid}");
        }
        Console.WriteLine($"after Dispose the filter holds {native.RefCount} reference(s)");

        using (var engine = new MoveEngine())
        {
            engine._Deleted += (MoveItem item, int index, double value, out int result) => result = index * 10;
            engine.FireDeleted(new MoveItem(), 4, 1, out int deleted);
            Console.WriteLine($"_Deleted: the handler's result is {deleted}");
        }
    }
}
