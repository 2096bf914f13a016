/*
 * Provides the managed side of a mixed native and managed module. It has three parts: native
 * entry-point declarations, fixed-address static state for loading and unloading the module, and
 * an XML certificate-chain checker built over small native blocks. CreateVerifier builds a tree of
 * blocks (certificate → data and signature → their parts) whose 4-byte slots hold pointers.
 * VerifyCertificate walks one XML certificate node through that tree per level, and
 * DestroyVerifier frees the tree. On the load side, CreateModuleLoader, LoadModule and SetMessage
 * record which stage failed, and LoadModule, OnDomainUnload and CleanupOnFailure share the counter
 * bj. A reference-counted lock guards the exit lists that InitializeDomainExitList and
 * InitializeProcessExitList allocate.
 */
#define DEBUG
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

[assembly: ComCompatibleVersion(1, 0, 3705, 0)]
[assembly: ComVisible(false)]
[assembly: CLSCompliant(false)]
[assembly: AssemblyFileVersion("2.0.0.0")]
[assembly: NeutralResourcesLanguage("en-US")]
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyTitle("mosmiqzd")]
[assembly: AssemblyTrademark("")]
[assembly: SatelliteContractVersion("2.0.0.0")]
[assembly: AllowPartiallyTrustedCallers]

internal partial class Module1
{
	/// <summary>
	/// These are the CRT pointer-encoding helpers. A value stored with _encode_pointer must go back
	/// through _decode_pointer before use, and _encoded_null gives the encoded form of null for
	/// comparisons.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encode_pointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _encode_pointer(void* p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_decode_pointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _decode_pointer(void* p0);

	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// Every verifier block below is obtained here and handed back through Free by the matching
	/// Release method.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* Allocate(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void Free(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ReleaseNative(ixtevik_aoh* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void SetExceptionFilter(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ixtevik_a5v* InitContext(ixtevik_a5v* p0, byte* p1, uint p2, byte* p3, uint p4, int* p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ContextUpdate(ixtevik_a5v* p0, byte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ContextProcess(ixtevik_a5v* p0, byte* p1, uint p2, byte* p3, uint p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ContextTransform(ixtevik_a5v* p0, byte* p1, uint p2, byte* p3, uint p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ContextFinish(ixtevik_a5v* p0, byte* p1, uint p2);

	/// <summary>
	/// FindSection treats a zero return as "tag not found".
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* FindString(sbyte* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* AllocateBlock(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ProcessBuffers(byte* p0, uint p1, byte* p2, uint p3, ixtevik_i3* p4, uint p5, int p6, int p7);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* CurrentContext();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void FatalError(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void TerminateNative();

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Pause(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowLoadError(string p0, Exception p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowLoadError(string p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void StartNative();

	/// <summary>
	/// CleanupOnFailure passes the original load error first and the error raised during cleanup
	/// second.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedError(Exception p0, Exception p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RegisterUnloadHandler(EventHandler p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RunTerminators();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int QueryNative(ixtevik_a3x* p0);

	/// <summary>
	/// FixedAddressValueType keeps each of these statics at one address that the collector never
	/// moves, so native code may hold pointers to them. This field is set to 1 by the first
	/// OnDomainUnload through Interlocked.Exchange, so the unload work runs at most once until
	/// ResetUninitialized clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	[FixedAddressValueType]
	internal static ixtevik_atr.a vtableProgress;

	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	[FixedAddressValueType]
	internal static ixtevik_atr.a nativeProgress;

	/// <summary>
	/// While this is 0, OnDomainUnload returns without doing anything.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	[FixedAddressValueType]
	internal static ixtevik_atr.a perProcessProgress;

	[FixedAddressValueType]
	internal static ixtevik_atr.a perDomainProgress;

	/// <summary>
	/// Capacity of the process exit list in slots; InitializeProcessExitList sets it to 32 for its
	/// 128-byte block.
	/// </summary>
	[FixedAddressValueType]
	internal static uint processExitListSize;

	/// <summary>
	/// Begin and end are stored in _encode_pointer form; right after InitializeProcessExitList both
	/// hold the same value, meaning an empty list.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* processExitListBegin;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* processExitListEnd;

	/// <summary>
	/// Raw GCHandle value read by GetLockHandle; AddLockReference clears it before handing a new
	/// lock object to a.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Number of outstanding AddLockReference calls; ReleaseLockReference calls p when it returns
	/// to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockCount;

	/// <summary>
	/// Returns 1 only when all 16 bytes match, and 0 as soon as any pair of signed bytes differs in
	/// either direction. For example, two blocks that differ only in their last byte pass 15 rounds
	/// and then return 0.
	/// </summary>
	internal unsafe static int AreBytesEqual(ixtevik_m0* left, ixtevik_m0* right)
	{
		uint remaining = 16u;
		ixtevik_m0* current = right;
		sbyte leftByte = *(sbyte*)left;
		sbyte rightByte = *(sbyte*)right;
		if (leftByte >= rightByte)
		{
			// The left block is read at a fixed distance from the right-side cursor, so only one
			// pointer has to advance.
			int offset = (int)((nint)left - (nint)right);
			while (true)
			{
				if (leftByte <= rightByte)
				{
					if (remaining == 1)
					{
						break;
					}
					remaining--;
					current = (ixtevik_m0*)((nint)current + 1);
					leftByte = *(sbyte*)(offset + (nint)current);
					rightByte = *(sbyte*)current;
					if (leftByte >= rightByte)
					{
						continue;
					}
				}
				return 0;
			}
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Hands the address of the static method ag to the native SetExceptionFilter.
	/// </summary>
	internal unsafe static void RegisterExceptionFilter()
	{
		SetExceptionFilter((void*)(delegate*<void>)(&ag));
	}

	/// <summary>
	/// Maps a standard Base64 alphabet character to its 6-bit value, or -1 for anything else,
	/// including '=' and whitespace. Unsigned subtraction wraps characters below each range to huge
	/// values, so one comparison per range is enough. 'a' (97) gives 97 - 71 = 26, and '0' (48)
	/// gives 48 + 4 = 52.
	/// </summary>
	internal static int Base64CharValue(uint character)
	{
		if (character - 65 <= 25)
		{
			return (int)character - 65;
		}
		if (character - 97 <= 25)
		{
			return (int)character - 71;
		}
		if (character - 48 <= 9)
		{
			return (int)character + 4;
		}
		if (character == 43)
		{
			return 62;
		}
		if (character != 47)
		{
			return -1;
		}
		return 63;
	}

	/// <summary>
	/// Decodes at most length characters into output and always reports the byte count in
	/// *outputLength. It returns 1 only when every byte fit. A null output makes it a sizing call:
	/// nothing is written, the needed count is reported, and the result is 0.
	/// </summary>
	internal unsafe static int Base64Decode(sbyte* text, int length, byte* output, int* outputLength)
	{
		// Without text or a place to report the length, it returns 0 and writes nothing.
		if (text == null || outputLength == null)
		{
			return 0;
		}
		int written = 0;
		int overflow = (output == null) ? 1 : 0;
		sbyte* end = text + length;
		if (text < end)
		{
			// Decoding also stops at a NUL character, but that is only checked at the start of
			// each group of four.
			while (*text != 0)
			{
				uint bits = 0u;
				int bitCount = 0;
				int charCount = 0;
				// Collects up to four valid characters. An invalid one is skipped because the
				// decrement cancels the increment that follows, so the group still waits for four
				// valid characters.
				while (text < end)
				{
					int value = Base64CharValue((uint)(*text));
					text++;
					if (value == -1)
					{
						charCount--;
					}
					else
					{
						bits = (bits << 6) | (uint)value;
						bitCount += 6;
					}
					if (++charCount >= 4)
					{
						break;
					}
				}
				// Once capacity is exceeded, writing stops for the rest of the call, but written
				// keeps counting so the caller learns the size it needs.
				if (overflow == 0 && bitCount / 8 + written > *outputLength)
				{
					overflow = 1;
				}
				// Left-aligns the group in 24 bits. For "TWE=", three valid characters give 18
				// bits, a shift of 6, and 18 / 8 = 2 bytes taken from bits 23..16 and 15..8; the
				// last 2 bits are dropped.
				bits <<= 24 - bitCount;
				int byteCount = bitCount / 8;
				if (0 < byteCount)
				{
					uint remaining = (uint)byteCount;
					written += byteCount;
					do
					{
						if (overflow == 0)
						{
							*output = (byte)(bits >> 16);
							output++;
						}
						bits <<= 8;
					}
					while (--remaining > 0);
				}
				if (text >= end)
				{
					break;
				}
			}
		}
		*outputLength = written;
		// Here 1 means every decoded byte was written; 0 means output was null or too small.
		return (overflow == 0) ? 1 : 0;
	}

	/// <summary>
	/// Zeroes the three 4-byte fields of the section block and returns the same pointer.
	/// </summary>
	internal unsafe static ixtevik_z3* ClearSection(ixtevik_z3* section)
	{
		*(int*)section = 0;
		*(int*)((nint)section + 4) = 0;
		*(int*)((nint)section + 8) = 0;
		return section;
	}

	/// <summary>
	/// Returns 0 on success and 1 when an argument is null or a tag is missing. Both tags are
	/// searched from the start of text. result points just past the begin tag, and length counts
	/// the bytes up to the start of the end tag. For text "&lt;a&gt;xy&lt;/a&gt;" with tags
	/// "&lt;a&gt;" and "&lt;/a&gt;", result points at 'x' and length is 2. Pointers are stored as
	/// 32-bit ints.
	/// </summary>
	internal unsafe static int FindSection(ixtevik_z3* section, sbyte* text, sbyte* beginTag, sbyte* endTag, sbyte** result, uint* length)
	{
		if (!((nint)0 == (nint)text) && !((nint)0 == (nint)beginTag) && !((nint)0 == (nint)endTag) && !((nint)0 == (nint)result) && !((nint)0 == (nint)length))
		{
			*(int*)result = 0;
			*(int*)length = 0;
			sbyte* begin = FindString(text, beginTag);
			if (!((nint)0 == (nint)begin))
			{
				sbyte* end = FindString(text, endTag);
				if (!((nint)0 == (nint)end))
				{
					// Walks to the begin tag's terminator so its length can be added to the match
					// position.
					sbyte* tagEnd = beginTag;
					if (*beginTag != 0)
					{
						do
						{
							tagEnd++;
						}
						while (*tagEnd != 0);
					}
					begin = (sbyte*)((nint)tagEnd - (nint)beginTag + (nint)begin);
					*(int*)result = (int)begin;
					*(int*)length = (int)((nint)end - (nint)begin);
					return 0;
				}
			}
		}
		return 1;
	}

	/// <summary>
	/// Allocates the 12-byte certificate block and stores its pointer in the verifier's first slot.
	/// The finally block frees the memory only if InitCertificate threw, in which case the
	/// exception still propagates. The final success value depends only on whether the certificate
	/// pointer is non-null, and replaces what InitCertificate wrote.
	/// </summary>
	internal unsafe static ixtevik_bz1* CreateVerifier(ixtevik_bz1* verifier, bool* success)
	{
		*(int*)verifier = 0;
		ixtevik_nt* certificate = null;
		ixtevik_nt* memory = (ixtevik_nt*)Allocate(12u);
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				certificate = InitCertificate(memory, success);
				constructed = true;
			}
			else
			{
				certificate = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Free(memory);
			}
		}
		*(int*)verifier = (int)(nint)certificate;
		if (!((nint)0 == (nint)certificate))
		{
			*(sbyte*)success = 1;
		}
		else
		{
			*(sbyte*)success = 0;
		}
		return verifier;
	}

	/// <summary>
	/// Releases the certificate's nested blocks, frees it, and zeroes the slot, so a second call
	/// finds 0 and does nothing.
	/// </summary>
	internal unsafe static void DestroyVerifier(ixtevik_bz1* verifier)
	{
		ixtevik_nt* certificate = (ixtevik_nt*)*(int*)verifier;
		if ((nint)certificate != 0)
		{
			ReleaseCertificate(certificate);
			Free(certificate);
		}
		*(int*)verifier = 0;
	}

	/// <summary>
	/// Layout is: offset 0, the 16-byte data block; offset 4, the 8-byte signature block; offset 8,
	/// a CoTaskMem copy of the last signer key, 0 until VerifyCertificate first succeeds. The
	/// signature block is built only after the data block exists and its success flag is set.
	/// success ends at 1 only when both parts and their own flags succeeded.
	/// </summary>
	internal unsafe static ixtevik_nt* InitCertificate(ixtevik_nt* certificate, bool* success)
	{
		*(int*)certificate = 0;
		*(int*)((nint)certificate + 4) = 0;
		*(int*)((nint)certificate + 8) = 0;
		ixtevik_h5* data = null;
		ixtevik_h5* dataMemory = (ixtevik_h5*)Allocate(16u);
		bool dataConstructed = false;
		try
		{
			if (dataMemory != null)
			{
				data = InitData(dataMemory, success);
				dataConstructed = true;
			}
			else
			{
				data = null;
				dataConstructed = true;
			}
		}
		finally
		{
			if (!dataConstructed)
			{
				Free(dataMemory);
			}
		}
		*(int*)certificate = (int)(nint)data;
		if (!((nint)0 == (nint)data) && *(byte*)success != 0)
		{
			ixtevik_lr* signature = null;
			ixtevik_lr* signatureMemory = (ixtevik_lr*)Allocate(8u);
			bool signatureConstructed = false;
			try
			{
				if (signatureMemory != null)
				{
					signature = InitSignature(signatureMemory, success);
					signatureConstructed = true;
				}
				else
				{
					signature = null;
					signatureConstructed = true;
				}
			}
			finally
			{
				if (!signatureConstructed)
				{
					Free(signatureMemory);
				}
			}
			*(int*)((nint)certificate + 4) = (int)(nint)signature;
			if (!((nint)0 == (nint)signature) && *(byte*)success != 0)
			{
				*(sbyte*)success = 1;
			}
			else
			{
				*(sbyte*)success = 0;
			}
		}
		else
		{
			*(sbyte*)success = 0;
		}
		return certificate;
	}

	/// <summary>
	/// Frees both nested blocks and then the saved key string; FreeCoTaskMem ignores a zero
	/// pointer, so a never-verified certificate is handled. The slots are not cleared because
	/// DestroyVerifier frees the block next.
	/// </summary>
	internal unsafe static void ReleaseCertificate(ixtevik_nt* certificate)
	{
		ixtevik_h5* data = (ixtevik_h5*)*(int*)certificate;
		if ((nint)data != 0)
		{
			ReleaseData(data);
			Free(data);
		}
		ixtevik_lr* signature = (ixtevik_lr*)*(int*)((nint)certificate + 4);
		if ((nint)signature != 0)
		{
			ReleaseSignature(signature);
			Free(signature);
		}
		IntPtr keyValue = new IntPtr(*(int*)((nint)certificate + 8));
		Marshal.FreeCoTaskMem(keyValue);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VerifyCertificate(ixtevik_nt* certificate, System.Xml.XmlNode node, int level)
	{
		if (null == node)
		{
			return false;
		}
		// Both the data and signature blocks must have been built by InitCertificate.
		if (0 != *(int*)certificate && 0 != *(int*)((nint)certificate + 4))
		{
			try
			{
				if (!VerifyData((ixtevik_h5*)*(int*)certificate, node["c:Data"], level))
				{
					return false;
				}
				if (!VerifySignature((ixtevik_lr*)*(int*)((nint)certificate + 4), node["Signature"], level, node["c:Data"].OuterXml))
				{
					return false;
				}
				string text = GetDataKey((ixtevik_h5*)*(int*)certificate, node["c:Data"]);
				if (null == text)
				{
					System.Diagnostics.Debug.WriteLine("could not get RsaKeyValue from Data");
					return false;
				}
				// If no earlier call saved a key, the pointer is 0 and PtrToStringAuto yields
				// null; CompareTo(null) is then nonzero and the level fails.
				if (0 != level)
				{
					IntPtr previousKeyPointer = new IntPtr(*(int*)((nint)certificate + 8));
					string previousKey = Marshal.PtrToStringAuto(previousKeyPointer);
					if (0 != text.CompareTo(previousKey))
					{
						System.Diagnostics.Debug.WriteLine("current RsaKeyValue isn't identical to previous one.");
						return false;
					}
				}
				string signerKey = GetSignatureKey((ixtevik_lr*)*(int*)((nint)certificate + 4), node["Signature"]);
				// The old copy is freed before the new one is stored, so the slot owns exactly one
				// allocation.
				IntPtr oldKeyPointer = new IntPtr(*(int*)((nint)certificate + 8));
				Marshal.FreeCoTaskMem(oldKeyPointer);
				IntPtr source = Marshal.StringToCoTaskMemAuto(signerKey);
				*(int*)((nint)certificate + 8) = (int)source.ToPointer();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Layout is: offset 0, the 4-byte signed-info block; offset 4, the 1-byte key-info block. The
	/// key-info block is built only after signed info succeeds.
	/// </summary>
	internal unsafe static ixtevik_lr* InitSignature(ixtevik_lr* signature, bool* success)
	{
		*(int*)signature = 0;
		*(int*)((nint)signature + 4) = 0;
		ixtevik_uk* signedInfo = null;
		ixtevik_uk* signedInfoMemory = (ixtevik_uk*)Allocate(4u);
		bool signedInfoConstructed = false;
		try
		{
			if (signedInfoMemory != null)
			{
				signedInfo = InitSignedInfo(signedInfoMemory, success);
				signedInfoConstructed = true;
			}
			else
			{
				signedInfo = null;
				signedInfoConstructed = true;
			}
		}
		finally
		{
			if (!signedInfoConstructed)
			{
				Free(signedInfoMemory);
			}
		}
		*(int*)signature = (int)(nint)signedInfo;
		if (!((nint)0 == (nint)signedInfo) && *(byte*)success != 0)
		{
			ixtevik_bhg* keyInfo = null;
			ixtevik_bhg* keyInfoMemory = (ixtevik_bhg*)Allocate(1u);
			bool keyInfoConstructed = false;
			try
			{
				if (keyInfoMemory != null)
				{
					keyInfo = InitKeyInfo(keyInfoMemory);
					keyInfoConstructed = true;
				}
				else
				{
					keyInfo = null;
					keyInfoConstructed = true;
				}
			}
			finally
			{
				if (!keyInfoConstructed)
				{
					Free(keyInfoMemory);
				}
			}
			*(int*)((nint)signature + 4) = (int)(nint)keyInfo;
			*(sbyte*)success = (((nint)0 == (nint)keyInfo) ? ((sbyte)0) : ((sbyte)1));
		}
		else
		{
			*(sbyte*)success = 0;
		}
		return signature;
	}

	/// <summary>
	/// Releases and frees each nested block whose slot is non-zero.
	/// </summary>
	internal unsafe static void ReleaseSignature(ixtevik_lr* signature)
	{
		ixtevik_uk* signedInfo = (ixtevik_uk*)*(int*)signature;
		if ((nint)signedInfo != 0)
		{
			ReleaseSignedInfo(signedInfo);
			Free(signedInfo);
		}
		ixtevik_bhg* keyInfo = (ixtevik_bhg*)*(int*)((nint)signature + 4);
		if ((nint)keyInfo != 0)
		{
			ReleaseKeyInfo(keyInfo);
			Free(keyInfo);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VerifySignature(ixtevik_lr* signature, System.Xml.XmlNode node, int level, string signedData)
	{
		if (null != node && null != signedData)
		{
			try
			{
				if (!VerifySignedInfo((ixtevik_uk*)*(int*)signature, node["SignedInfo"], signedData))
				{
					return false;
				}
				if (!CheckKeyInfo((ixtevik_bhg*)*(int*)((nint)signature + 4), node["KeyInfo"]))
				{
					return false;
				}
				if (2 == level && !dj((ixtevik_bhg*)*(int*)((nint)signature + 4), node["KeyInfo"]))
				{
					return false;
				}
				System.Xml.XmlNode digestNode = node["SignedInfo"]["Reference"]["DigestValue"];
				System.Xml.XmlNode signatureValueNode = node["SignatureValue"];
				System.Xml.XmlNode rsaKeyNode = node["KeyInfo"]["KeyValue"]["RSAKeyValue"];
				System.Xml.XmlNode modulusNode = rsaKeyNode["Modulus"];
				System.Xml.XmlNode exponentNode = rsaKeyNode["Exponent"];
				if (!a(signature, Convert.FromBase64String(digestNode.InnerText), Convert.FromBase64String(signatureValueNode.InnerText), Convert.FromBase64String(modulusNode.InnerText), Convert.FromBase64String(exponentNode.InnerText)))
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns null unless both the signed-info and key-info slots were built and the node is
	/// present.
	/// </summary>
	internal unsafe static string GetSignatureKey(ixtevik_lr* signature, System.Xml.XmlNode node)
	{
		if (null == node)
		{
			return null;
		}
		if (0 != *(int*)((nint)signature + 4) && 0 != *(int*)signature)
		{
			try
			{
				return GetKeyInfoValue((ixtevik_bhg*)*(int*)((nint)signature + 4), node["KeyInfo"]);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
				return null;
			}
		}
		return null;
	}

	/// <summary>
	/// Layout is: offset 0, public key; 4, features; 8, key usage; 12, the last accepted security
	/// level, starting at 0. Each part is allocated only if the one before it is non-null, and
	/// success comes from the last part attempted.
	/// </summary>
	internal unsafe static ixtevik_h5* InitData(ixtevik_h5* data, bool* success)
	{
		*(int*)data = 0;
		*(int*)((nint)data + 4) = 0;
		*(int*)((nint)data + 8) = 0;
		*(int*)((nint)data + 12) = 0;
		ixtevik_aoy* publicKey = null;
		ixtevik_aoy* publicKeyMemory = (ixtevik_aoy*)Allocate(1u);
		bool publicKeyConstructed = false;
		try
		{
			if (publicKeyMemory != null)
			{
				publicKey = InitPublicKey(publicKeyMemory);
				publicKeyConstructed = true;
			}
			else
			{
				publicKey = null;
				publicKeyConstructed = true;
			}
		}
		finally
		{
			if (!publicKeyConstructed)
			{
				Free(publicKeyMemory);
			}
		}
		*(int*)data = (int)(nint)publicKey;
		if ((nint)0 == (nint)publicKey)
		{
			*(sbyte*)success = 0;
		}
		else
		{
			ixtevik_eb* features = null;
			ixtevik_eb* featuresMemory = (ixtevik_eb*)Allocate(1u);
			bool featuresConstructed = false;
			try
			{
				if (featuresMemory != null)
				{
					features = InitFeatures(featuresMemory);
					featuresConstructed = true;
				}
				else
				{
					features = null;
					featuresConstructed = true;
				}
			}
			finally
			{
				if (!featuresConstructed)
				{
					Free(featuresMemory);
				}
			}
			*(int*)((nint)data + 4) = (int)(nint)features;
			if ((nint)0 == (nint)features)
			{
				*(sbyte*)success = 0;
			}
			else
			{
				ixtevik_a9z* keyUsage = null;
				ixtevik_a9z* keyUsageMemory = (ixtevik_a9z*)Allocate(1u);
				bool keyUsageConstructed = false;
				try
				{
					if (keyUsageMemory != null)
					{
						keyUsage = InitKeyUsage(keyUsageMemory);
						keyUsageConstructed = true;
					}
					else
					{
						keyUsage = null;
						keyUsageConstructed = true;
					}
				}
				finally
				{
					if (!keyUsageConstructed)
					{
						Free(keyUsageMemory);
					}
				}
				*(int*)((nint)data + 8) = (int)(nint)keyUsage;
				*(sbyte*)success = (((nint)0 == (nint)keyUsage) ? ((sbyte)0) : ((sbyte)1));
			}
		}
		return data;
	}

	/// <summary>
	/// The security level at offset 12 is a plain int, so only the three pointer slots are
	/// released.
	/// </summary>
	internal unsafe static void ReleaseData(ixtevik_h5* data)
	{
		ixtevik_aoy* publicKey = (ixtevik_aoy*)*(int*)data;
		if ((nint)publicKey != 0)
		{
			ReleasePublicKey(publicKey);
			Free(publicKey);
		}
		ixtevik_eb* features = (ixtevik_eb*)*(int*)((nint)data + 4);
		if ((nint)features != 0)
		{
			ReleaseFeatures(features);
			Free(features);
		}
		ixtevik_a9z* keyUsage = (ixtevik_a9z*)*(int*)((nint)data + 8);
		if ((nint)keyUsage != 0)
		{
			ReleaseKeyUsage(keyUsage);
			Free(keyUsage);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VerifyData(ixtevik_h5* data, System.Xml.XmlNode node, int level)
	{
		if (null == node)
		{
			return false;
		}
		if (0 != *(int*)data && 0 != *(int*)((nint)data + 4) && 0 != *(int*)((nint)data + 8))
		{
			System.Collections.Specialized.StringCollection names = null;
			try
			{
				if (node.HasChildNodes)
				{
					names = new System.Collections.Specialized.StringCollection();
					names.Clear();
					for (int i = 0; i < node.ChildNodes.Count; i++)
					{
						string name = node.ChildNodes[i].Name;
						if (names.Contains(name))
						{
							return false;
						}
						names.Add(name);
					}
				}
				if (!VerifyPublicKey((ixtevik_aoy*)*(int*)data, node["c:PublicKey"], level))
				{
					return false;
				}
				if (0 == level && !VerifyFeatures((ixtevik_eb*)*(int*)((nint)data + 4), node["c:Features"], 0))
				{
					return false;
				}
				if (!VerifyKeyUsage((ixtevik_a9z*)*(int*)((nint)data + 8), node["c:KeyUsage"], level))
				{
					return false;
				}
				int securityLevel = int.Parse(node["c:SecurityLevel"].InnerText);
				if (0 != level && *(int*)((nint)data + 12) > securityLevel)
				{
					return false;
				}
				*(int*)((nint)data + 12) = securityLevel;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the RSAKeyValue text of c:PublicKey, or null when the node or public-key slot is
	/// missing.
	/// </summary>
	internal unsafe static string GetDataKey(ixtevik_h5* data, System.Xml.XmlNode node)
	{
		if (null == node)
		{
			return null;
		}
		if (0 == *(int*)data)
		{
			return null;
		}
		return GetPublicKeyValue((ixtevik_aoy*)*(int*)data, node["c:PublicKey"]);
	}

	/// <summary>
	/// Key info, key usage, features, public key and reference blocks are 1-byte placeholders. Init
	/// returns the pointer unchanged and Release does nothing; a non-null slot is what marks the
	/// part as built.
	/// </summary>
	internal unsafe static ixtevik_bhg* InitKeyInfo(ixtevik_bhg* keyInfo)
	{
		return keyInfo;
	}

	internal unsafe static void ReleaseKeyInfo(ixtevik_bhg* keyInfo)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckKeyInfo(ixtevik_bhg* keyInfo, System.Xml.XmlNode node)
	{
		return null != node;
	}

	/// <summary>
	/// Copies the text of KeyValue/RSAKeyValue, which is the concatenated text of its children,
	/// such as Modulus and Exponent. It returns null when any step is missing.
	/// </summary>
	internal unsafe static string GetKeyInfoValue(ixtevik_bhg* keyInfo, System.Xml.XmlNode node)
	{
		try
		{
			return string.Copy(node["KeyValue"]["RSAKeyValue"].InnerText);
		}
		catch (Exception ex)
		{
			System.Diagnostics.Debug.WriteLine(ex.Message);
			return null;
		}
	}

	/// <summary>
	/// Stores the reference block in the single slot and sets success from whether it is non-null.
	/// </summary>
	internal unsafe static ixtevik_uk* InitSignedInfo(ixtevik_uk* signedInfo, bool* success)
	{
		*(int*)signedInfo = 0;
		ixtevik_byi* reference = null;
		ixtevik_byi* referenceMemory = (ixtevik_byi*)Allocate(1u);
		bool referenceConstructed = false;
		try
		{
			if (referenceMemory != null)
			{
				reference = InitReference(referenceMemory);
				referenceConstructed = true;
			}
			else
			{
				reference = null;
				referenceConstructed = true;
			}
		}
		finally
		{
			if (!referenceConstructed)
			{
				Free(referenceMemory);
			}
		}
		*(int*)signedInfo = (int)(nint)reference;
		*(sbyte*)success = (((nint)0 == (nint)reference) ? ((sbyte)0) : ((sbyte)1));
		return signedInfo;
	}

	internal unsafe static void ReleaseSignedInfo(ixtevik_uk* signedInfo)
	{
		ixtevik_byi* reference = (ixtevik_byi*)*(int*)signedInfo;
		if ((nint)reference != 0)
		{
			ReleaseReference(reference);
			Free(reference);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VerifySignedInfo(ixtevik_uk* signedInfo, System.Xml.XmlNode node, string signedData)
	{
		if (null == node)
		{
			return false;
		}
		if (0 == *(int*)signedInfo)
		{
			return false;
		}
		try
		{
			System.Xml.XmlNodeList childNodes = node.ChildNodes;
			bool hasCanonicalization = false;
			for (int i = 0; i < childNodes.Count; i++)
			{
				if (0 == childNodes[i].Name.CompareTo("CanonicalizationMethod"))
				{
					hasCanonicalization = true;
				}
			}
			if (!hasCanonicalization)
			{
				return false;
			}
			bool hasSignatureMethod = false;
			for (int j = 0; j < childNodes.Count; j++)
			{
				if (0 == childNodes[j].Name.CompareTo("SignatureMethod"))
				{
					hasSignatureMethod = true;
				}
			}
			if (!hasSignatureMethod)
			{
				return false;
			}
			return VerifyReference((ixtevik_byi*)*(int*)signedInfo, node["Reference"], signedData);
		}
		catch (Exception ex)
		{
			System.Diagnostics.Debug.WriteLine(ex.Message);
			return false;
		}
	}

	internal unsafe static ixtevik_a9z* InitKeyUsage(ixtevik_a9z* keyUsage)
	{
		return keyUsage;
	}

	internal unsafe static void ReleaseKeyUsage(ixtevik_a9z* keyUsage)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VerifyKeyUsage(ixtevik_a9z* keyUsage, System.Xml.XmlNode node, int level)
	{
		if (null == node)
		{
			return false;
		}
		try
		{
			if (0 == level)
			{
				System.Xml.XmlNode encryptKeyNode = node["c:EncryptKey"];
				if (null == encryptKeyNode)
				{
					return false;
				}
				if (0 != encryptKeyNode.InnerText.CompareTo("1"))
				{
					return false;
				}
			}
			else
			{
				System.Xml.XmlNode signCertificateNode = node["c:SignCertificate"];
				if (null == signCertificateNode)
				{
					return false;
				}
				if (0 != signCertificateNode.InnerText.CompareTo("1"))
				{
					return false;
				}
			}
		}
		catch (Exception ex)
		{
			System.Diagnostics.Debug.WriteLine(ex.Message);
			return false;
		}
		return true;
	}

	internal unsafe static ixtevik_eb* InitFeatures(ixtevik_eb* features)
	{
		return features;
	}

	internal unsafe static void ReleaseFeatures(ixtevik_eb* features)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VerifyFeatures(ixtevik_eb* features, System.Xml.XmlNode node, int level)
	{
		if (null == node)
		{
			return false;
		}
		try
		{
			if (0 == level)
			{
				System.Xml.XmlNode coppNode = node["c:COPPCertificate"];
				if (null == coppNode)
				{
					return false;
				}
				if (0 != coppNode.InnerText.CompareTo("1"))
				{
					return false;
				}
			}
		}
		catch (Exception ex)
		{
			System.Diagnostics.Debug.WriteLine(ex.Message);
			return false;
		}
		return true;
	}

	internal unsafe static ixtevik_aoy* InitPublicKey(ixtevik_aoy* publicKey)
	{
		return publicKey;
	}

	internal unsafe static void ReleasePublicKey(ixtevik_aoy* publicKey)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VerifyPublicKey(ixtevik_aoy* publicKey, System.Xml.XmlNode node, int level)
	{
		if (null == node)
		{
			return false;
		}
		try
		{
			System.Xml.XmlNode rsaKeyNode = node["KeyValue"]["RSAKeyValue"];
			System.Xml.XmlNode modulusNode = rsaKeyNode["Modulus"];
			System.Xml.XmlNode exponentNode = rsaKeyNode["Exponent"];
			string modulus = modulusNode.InnerText;
			string exponent = exponentNode.InnerText;
			if (level < 2)
			{
				if (256 != Convert.FromBase64String(modulus).Length)
				{
					return false;
				}
			}
			else if (128 != Convert.FromBase64String(modulus).Length)
			{
				return false;
			}
			byte[] exponentBytes = Convert.FromBase64String(exponent);
			if (exponentBytes.Length > 4)
			{
				return false;
			}
		}
		catch (Exception ex)
		{
			System.Diagnostics.Debug.WriteLine(ex.Message);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same extraction as GetKeyInfoValue, applied to the c:PublicKey node.
	/// </summary>
	internal unsafe static string GetPublicKeyValue(ixtevik_aoy* publicKey, System.Xml.XmlNode node)
	{
		if (null == node)
		{
			return null;
		}
		try
		{
			return string.Copy(node["KeyValue"]["RSAKeyValue"].InnerText);
		}
		catch (Exception ex)
		{
			System.Diagnostics.Debug.WriteLine(ex.Message);
			return null;
		}
	}

	internal unsafe static ixtevik_byi* InitReference(ixtevik_byi* reference)
	{
		return reference;
	}

	internal unsafe static void ReleaseReference(ixtevik_byi* reference)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool VerifyReference(ixtevik_byi* reference, System.Xml.XmlNode node, string signedData)
	{
		if (null != node && null != signedData)
		{
			try
			{
				System.Xml.XmlNode transformsNode = node["Transforms"];
				if (null == transformsNode)
				{
					return false;
				}
				int transformCount = 0;
				for (int i = 0; i < transformsNode.ChildNodes.Count; i++)
				{
					if (0 == transformsNode.ChildNodes[i].Name.CompareTo("Transform"))
					{
						transformCount++;
					}
				}
				if (2 != transformCount)
				{
					return false;
				}
				System.Xml.XmlNode digestNode = node["DigestValue"];
				if (null == digestNode)
				{
					return false;
				}
				string digest = digestNode.InnerText;
				byte[] hash = new System.Security.Cryptography.SHA1CryptoServiceProvider().ComputeHash(System.Text.Encoding.UTF8.GetBytes(signedData));
				if (0 != digest.CompareTo(Convert.ToBase64String(hash)))
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
				return false;
			}
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CheckNativeState()
	{
		if (uint.MaxValue == b9)
		{
			return true;
		}
		if (uint.MaxValue != b3)
		{
			return true;
		}
		return 1 != b9 && 0 != b9;
	}

	/// <summary>
	/// Ignores loader and returns 0; boxing int.MaxValue for KeepAlive has no other effect.
	/// </summary>
	internal unsafe static int InitializeCore(void* loader)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldInitialize()
	{
		return (ae() && !bg) || (ad() && !bi && b6.Equals(default(ixtevik_hv)));
	}

	/// <summary>
	/// Clearing initialized makes OnDomainUnload skip its work until the flag is set again.
	/// </summary>
	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void ResetPerProcessProgress()
	{
		perProcessProgress = default(ixtevik_atr.a);
	}

	internal static void ResetNativeProgress()
	{
		nativeProgress = default(ixtevik_atr.a);
	}

	internal static void ResetPerDomainProgress()
	{
		perDomainProgress = default(ixtevik_atr.a);
	}

	internal static void ResetVtableProgress()
	{
		vtableProgress = default(ixtevik_atr.a);
	}

	/// <summary>
	/// The message is set before ab runs, so a failure reported from the holder names the
	/// default-domain stage.
	/// </summary>
	internal unsafe static void InitializeDefaultDomain(ixtevik_ya* loader)
	{
		SetMessage((ixtevik_avz*)loader, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ab();
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(ixtevik_ya* loader)
	{
		SetMessage((ixtevik_avz*)loader, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUnloadHandler(new EventHandler(OnDomainUnload));
	}

	internal static void UninitializeDomain()
	{
		f();
	}

	/// <summary>
	/// After i runs, the flags bg and bi are cleared. Native terminators run, and b6 is reset, only
	/// when bm was set, and bm is cleared afterward so that step is not repeated.
	/// </summary>
	internal unsafe static int ResetNativeState(void* state)
	{
		i();
		bg = false;
		if (bm)
		{
			RunTerminators();
			b6 = default(ixtevik_hv);
			bm = false;
		}
		bi = false;
		return 0;
	}

	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object sender, EventArgs e)
	{
		if (initialized != 0 && 0 == Interlocked.Exchange(ref uninitialized, 1))
		{
			bool lastDomain = 0 == Interlocked.Decrement(ref bj);
			f();
			if (lastDomain)
			{
				s();
			}
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void CleanupOnFailure(ixtevik_ya* loader, Exception error)
	{
		try
		{
			bool lastDomain = 0 == Interlocked.Decrement(ref bj);
			UninitializeDomain();
			if (lastDomain)
			{
				s();
			}
		}
		catch (Exception ex)
		{
			ThrowNestedError(error, ex);
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void LoadModule(ixtevik_ya* loader)
	{
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetMessage((ixtevik_avz*)loader, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref bj);
				counted = true;
			}
			InitializeCore(loader);
		}
		catch (Exception ex)
		{
			if (counted)
			{
				CleanupOnFailure(loader, ex);
			}
			ThrowLoadError(GetMessage((ixtevik_avz*)loader), ex);
		}
	}

	/// <summary>
	/// Creates the message holder in the loader's first field; DestroyModuleLoader must be called
	/// later to free its handle.
	/// </summary>
	internal unsafe static ixtevik_ya* CreateModuleLoader(ixtevik_ya* loader)
	{
		CreateMessageHolder((ixtevik_avz*)loader);
		return loader;
	}

	internal unsafe static void DestroyModuleLoader(ixtevik_ya* loader)
	{
		DestroyMessageHolder((ixtevik_avz*)loader);
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal unsafe static ixtevik_avz* CreateMessageHolder(ixtevik_avz* holder)
	{
		IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(int*)holder = (int)handle.ToPointer();
		return holder;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void DestroyMessageHolder(ixtevik_avz* holder)
	{
		IntPtr handlePointer = new IntPtr(*(int*)holder);
		GCHandle gCHandle = GCHandle.FromIntPtr(handlePointer);
		gCHandle.Free();
		*(int*)holder = 0;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal unsafe static ixtevik_avz* SetMessage(ixtevik_avz* holder, string message)
	{
		IntPtr handlePointer = new IntPtr(*(int*)holder);
		GCHandle gCHandle = GCHandle.FromIntPtr(handlePointer);
		gCHandle.Target = message;
		return holder;
	}

	/// <summary>
	/// Returns the last string passed to SetMessage, or null if none was set.
	/// </summary>
	internal unsafe static string GetMessage(ixtevik_avz* holder)
	{
		IntPtr handlePointer = new IntPtr(*(int*)holder);
		GCHandle gCHandle = GCHandle.FromIntPtr(handlePointer);
		return (string)gCHandle.Target;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			IntPtr handlePointer = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(handlePointer);
		}
		return null;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasLockObject()
	{
		return null != q();
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void AddLockReference()
	{
		if (!HasLockObject())
		{
			object lockObject = new object();
			lockHandle = null;
			a(lockObject);
			lockCount = 0;
		}
		lockCount++;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnterLock()
	{
		bool result = false;
		if (HasLockObject())
		{
			Monitor.Enter(q());
			result = true;
		}
		return result;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ExitLock()
	{
		bool result = false;
		if (HasLockObject())
		{
			Monitor.Exit(q());
			result = true;
		}
		return result;
	}

	[System.Diagnostics.DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return HasLockObject();
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static void ReleaseLockReference()
	{
		lockCount--;
		if (0 == lockCount)
		{
			p();
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal unsafe static int InitializeDomainExitList()
	{
		int result = 0;
		if (InitializeLock())
		{
			IntPtr block = Marshal.AllocHGlobal(128);
			bu = (delegate*<void>*)_encode_pointer(block.ToPointer());
			bv = bu;
			bs = 32u;
			result = 1;
		}
		return result;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal unsafe static int InitializeProcessExitList()
	{
		if (InitializeLock())
		{
			IntPtr block = Marshal.AllocHGlobal(128);
			processExitListBegin = (delegate*<void>*)_encode_pointer(block.ToPointer());
			processExitListEnd = processExitListBegin;
			processExitListSize = 32u;
		}
		return 1;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ixtevik_br1).Module.ModuleHandle;
	}

	[System.Diagnostics.DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> function)
	{
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)function).GetFunctionPointer().ToPointer();
	}
}
