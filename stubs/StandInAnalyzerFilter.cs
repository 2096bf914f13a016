// Stand-in for the host's native analyzer filter, the TV application's own filter, which is not
// here. It is a native COM object built in unmanaged memory from delegates, for the tests and the
// example only: QueryInterface answers IUnknown alone, AddRef and Release keep a real count, and
// slot 3 records the plug-in GUID and output file name it is handed and returns S_OK.
using System;
using System.Runtime.InteropServices;

public unsafe class StandInAnalyzerFilter
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int QueryInterfaceSlot(IntPtr self, Guid* iid, IntPtr* result);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate uint CountSlot(IntPtr self);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int SendMessageSlot(IntPtr self, Guid* plugInGuid, char* outputFileName);

    private static readonly Guid IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

    private readonly Delegate[] slots;

    public readonly IAnalyzerFilter* Native;

    public uint RefCount = 1;

    public Guid PlugInGuid;

    public string OutputFileName;

    public StandInAnalyzerFilter()
    {
        slots = new Delegate[]
        {
            new QueryInterfaceSlot((self, iid, result) =>
            {
                if (*iid != IUnknown)
                {
                    *result = IntPtr.Zero;
                    return unchecked((int)0x80004002);
                }
                *result = self;
                RefCount++;
                return 0;
            }),
            new CountSlot(self => ++RefCount),
            new CountSlot(self => --RefCount),
            new SendMessageSlot((self, plugInGuid, outputFileName) =>
            {
                PlugInGuid = *plugInGuid;
                OutputFileName = new string(outputFileName);
                return 0;
            }),
        };
        void** vtbl = (void**)Marshal.AllocHGlobal(slots.Length * IntPtr.Size);
        for (int i = 0; i < slots.Length; i++)
        {
            vtbl[i] = (void*)Marshal.GetFunctionPointerForDelegate(slots[i]);
        }
        Native = (IAnalyzerFilter*)Marshal.AllocHGlobal(sizeof(IAnalyzerFilter));
        Native->lpVtbl = vtbl;
    }
}
