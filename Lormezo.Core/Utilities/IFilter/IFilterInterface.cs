/*
 * Managed declarations for the Windows IFilter COM interface and the structures it exchanges. They
 * are used to get text out of documents chunk by chunk. The struct field order and the enum sizes
 * have to match the native layout for marshaling to work.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Lormezo.Core.Utilities.IFilter
{
	/// <summary>
	/// Two named HRESULT values. The PreserveSig methods return HRESULTs as int, so compare against
	/// these after a cast.
	/// </summary>
	public enum IFilterReturnCodes : uint {
		S_OK = 0,
		FILTER_S_LAST_TEXT = 0x41709
	}

	public struct PROPSPEC {
		public uint ulKind;
		public uint propid;
		public IntPtr lpwstr;
	}

	/// <summary>
	/// C# structs use sequential layout by default, so the field order here is the native layout.
	/// The U4 attributes marshal both enums as 4-byte values.
	/// </summary>
	public struct STAT_CHUNK {
		public uint idChunk;
		[MarshalAs(UnmanagedType.U4)]
		public CHUNK_BREAKTYPE breakType;
		[MarshalAs(UnmanagedType.U4)]
		public CHUNKSTATE flags;
		public uint locale;
		public FULLPROPSPEC attribute;
		public uint idChunkSource;
		public uint cwcStartSource;
		public uint cwcLenSource;
	}

	// Method order is the native vtable order.
	[ComImport, Guid("89BCB740-6119-101A-BCB7-00DD010655AF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IFilter {
		/// <summary>
		/// PreserveSig hands back the HRESULT as an int instead of throwing.
		/// </summary>
		[PreserveSig]
		int Init([MarshalAs(UnmanagedType.U4)] IFILTER_INIT grfFlags, uint cAttributes,
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] FULLPROPSPEC[] aAttributes, ref uint pdwFlags);

		[PreserveSig]
		int GetChunk(out STAT_CHUNK pStat);

		/// <summary>
		/// pcwcBuffer goes in as the buffer size in characters and comes back as the number of
		/// characters written.
		/// </summary>
		[PreserveSig]
		int GetText(ref uint pcwcBuffer, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder buffer);

		/// <summary>
		/// Without PreserveSig, a failing HRESULT from these two methods is thrown as an exception.
		/// </summary>
		void GetValue(ref UIntPtr ppPropValue);

		void BindRegion(FILTERREGION origPos, ref Guid riid, ref UIntPtr ppunk);
	}
}
