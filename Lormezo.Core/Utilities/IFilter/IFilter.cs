/*
 * Managed mirrors of the Windows IFilter text-extraction types used through interop. Their numeric
 * values and field order must match the native definitions.
 */
using System;
using System.Runtime.InteropServices;

namespace Lormezo.Core.Utilities.IFilter
{
	#region CHUNKSTATE
	//http://msdn.microsoft.com/en-us/library/ms645699.aspx
	[Flags]
	public enum CHUNKSTATE : int {
		CHUNK_TEXT = 0x1,
		CHUNK_VALUE = 0x2,
		CHUNK_FILTER_OWNED_VALUE = 0x4
	}
	#endregion

	#region enums
	//http://msdn.microsoft.com/en-us/library/ms645697.aspx
	public enum CHUNK_BREAKTYPE : int {
		/// <summary>
		/// These are single values, not flags; a chunk has exactly one break type.
		/// </summary>
		CHUNK_NO_BREAK = 0x0,
		CHUNK_EOW = 0x1,
		CHUNK_EOS = 0x2,
		CHUNK_EOP = 0x3,
		CHUNK_EOC = 0x4
	}

	//http://msdn.microsoft.com/en-us/library/ms646816.aspx
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct FILTERREGION {
		/// <summary>
		/// Sequential layout keeps these fields in native order for marshalling.
		/// </summary>
		public uint idChunk;
		public uint cwcStart;
		public uint cwcExtent;
	}
	//http://msdn.microsoft.com/en-us/library/ms640408.aspx
	public struct FULLPROPSPEC {
		public Guid guidPropSet;
		public PROPSPEC psProperty;
	}


	//http://msdn.microsoft.com/en-us/library/ms641340.aspx
	[Flags]
	public enum IFILTER_INIT : uint {
		NONE = 0x000,
		CANON_PARAGRAPHS = 0x1,
		HARD_LINE_BREAKS = 0x2,
		CANON_HYPHENS = 0x4,
		CANON_SPACES = 0x8,
		APPLY_INDEX_ATTRIBUTES = 0x00000010,
		/// <summary>
		/// The native values are kept even though they do not rise in member order.
		/// </summary>
		APPLY_CRAWL_ATTRIBUTES = 0x00000100,
		APPLY_OTHER_ATTRIBUTES = 0x00000020,
		INDEXING_ONLY = 0x00000040,
		SEARCH_LINKS = 0x00000080,
		FILTER_OWNED_VALUE_OK = 0x00000200
	}
	#endregion
}
