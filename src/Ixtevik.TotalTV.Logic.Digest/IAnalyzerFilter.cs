/*
 * Wraps a native analyzer filter pointer and its stream position, and forwards plug-in messages
 * through it: SendMessageToPlugIn checks the pointer and the message, then lets the message
 * marshal itself via SendMessage.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixtevik.TotalTV.Logic.Digest
{
	public enum AnalyzerPosition
	{
		DecodedVideo = 3,
		DecodedAudio = 2,
		EncodedVideo = 1,
		EncodedAudio = 0
	}

	public enum PlugInStreamMode
	{
		Record = 258,
		NotRecord = 256
	}

	public enum EventCode
	{
		HappenedError = -2147446879
	}

	public partial class IAnalyzerFilter : IDisposable
	{
		private unsafe global::IAnalyzerFilter* iAnalyzer_;

		private AnalyzerPosition position_;

		public unsafe object GetPointer()
		{
			return Marshal.GetObjectForIUnknown((IntPtr)iAnalyzer_);
		}

		public AnalyzerPosition GetPosition()
		{
			return position_;
		}

		public unsafe int SendMessageToPlugIn<T>(Guid plugInGuid, T param) where T : PlugInMessageBase
		{
			global::IAnalyzerFilter* ptr = iAnalyzer_;
			if (ptr == null)
			{
				// A missing filter and a null message both return the same ResultCode.Pointer
				// value, so callers cannot tell the two cases apart.
				return (int)ResultCode.Pointer;
			}
			if (param == null)
			{
				return (int)ResultCode.Pointer;
			}
			return param.SendMessage(ptr, plugInGuid);
		}

		/// <summary>
		/// Frees parameter memory from the COM task allocator, with the address passed in as a
		/// 32-bit int.
		/// </summary>
		public static unsafe void DeleteFilterMessageParams(int paramPointer)
		{
			Marshal.FreeCoTaskMem((IntPtr)paramPointer);
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}

	public interface PlugInMessageBase
	{
		unsafe int SendMessage(global::IAnalyzerFilter* analyzer, Guid plugInGuid);
	}
}
