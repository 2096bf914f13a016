using System;

/// <summary>
/// The host's native analyzer filter, a COM object: slots 0-2 of its vtable are IUnknown's,
/// slot 3 sends a message to a plug-in.
/// </summary>
public unsafe struct IAnalyzerFilter
{
	public void** lpVtbl;
}

namespace Ixtevik.TotalTV.Logic.Digest
{
	public partial class IAnalyzerFilter
	{
		public unsafe IAnalyzerFilter(global::IAnalyzerFilter* iAnalyzer, AnalyzerPosition position)
		{
			iAnalyzer_ = iAnalyzer;
			position_ = position;
			((delegate* unmanaged[Stdcall]<global::IAnalyzerFilter*, uint>)iAnalyzer->lpVtbl[1])(iAnalyzer);
		}

		protected unsafe virtual void Dispose(bool disposing)
		{
			global::IAnalyzerFilter* ptr = iAnalyzer_;
			if (ptr != null)
			{
				iAnalyzer_ = null;
				((delegate* unmanaged[Stdcall]<global::IAnalyzerFilter*, uint>)ptr->lpVtbl[2])(ptr);
			}
		}
	}
}
