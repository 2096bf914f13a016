using System;

/// <summary>
/// A play range as the native digest detector writes it.
/// </summary>
public struct DigestPlayRange
{
	public uint begin;

	public uint end;
}

namespace Ixtevik.TotalTV.Logic.Digest.BelviZa
{
	public partial class SetOutputFileMessage
	{
		public unsafe int SendMessage(global::IAnalyzerFilter* analyzer, Guid plugInGuid)
		{
			fixed (char* outputFileName = outputFileName_)
			{
				return ((delegate* unmanaged[Stdcall]<global::IAnalyzerFilter*, Guid*, char*, int>)analyzer->lpVtbl[3])(analyzer, &plugInGuid, outputFileName);
			}
		}
	}
}
