using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Lormezo.Core.Search.IFilter
{
    /// <summary>
    /// Bit values match the native Windows IFilter constants; don't renumber them.
    /// </summary>
    [Flags]
    public enum CHUNKSTATE
    {
        CHUNK_TEXT = 0x1,
        CHUNK_VALUE = 0x2,
        CHUNK_FILTER_OWNED_VALUE = 0x4
    }

    /// <summary>
    /// Ordinals 0 to 4 must match the native break types, so member order matters.
    /// </summary>
    public enum CHUNK_BREAKTYPE
    {
        CHUNK_NO_BREAK,
        CHUNK_EOW,
        CHUNK_EOS,
        CHUNK_EOP,
        CHUNK_EOC
    }

    /// <summary>
    /// Field order and UInt32 widths define the native layout.
    /// </summary>
    public struct FILTERREGION
    {
        public UInt32 idChunk;
        public UInt32 cwcStart;
        public UInt32 cwcExtent;
    }

    public struct FULLPROPSPEC
    {
        public Guid guidPropSet;
        public PROPSPEC psProperty;
    }

    /// <summary>
    /// Values are the native ones and don't follow a sequence: APPLY_CRAWL_ATTRIBUTES is 0x100
    /// while APPLY_OTHER_ATTRIBUTES is 0x20.
    /// </summary>
    [Flags]
    public enum IFILTER_INIT : uint
    {
        NONE = 0x00,
        CANON_PARAGRAPHS = 0x00000001,
        HARD_LINE_BREAKS = 0x00000002,
        CANON_HYPHENS = 0x00000004,
        CANON_SPACES = 0x00000008,

        APPLY_INDEX_ATTRIBUTES = 0x00000010,
        APPLY_CRAWL_ATTRIBUTES = 0x00000100,
        APPLY_OTHER_ATTRIBUTES = 0x00000020,

        INDEXING_ONLY = 0x00000040,
        SEARCH_LINKS = 0x00000080,

        FILTER_OWNED_VALUE_OK = 0x00000200,
    }

    /// <summary>
    /// The fixed IID and IUnknown base mean method order is the vtable order, so never reorder or
    /// insert methods. PreserveSig members return raw HRESULTs that callers must check; GetValue
    /// and BindRegion lack it, so their failures become exceptions.
    /// </summary>
    [ComImport]
    [Guid("89BCB740-6119-101A-BCB7-00DD010655AF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFilter
    {
        /// <summary>
        /// Initializes the IFilter interface. 
        /// IFilter::Init can also be used to set linguistic grouping instructions. (Annotation from IFilter.h)
        /// </summary>
        /// <param name="grfFlags"></param>
        /// <param name="cAttributes"></param>
        /// <param name="aAttributes"></param>
        /// <param name="pdwFlags"></param>
        /// <returns>HRESULT like value</returns>
        [PreserveSig]
        int Init([MarshalAs(UnmanagedType.U4)]IFILTER_INIT grfFlags,
                 UInt32 cAttributes,
                 [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] FULLPROPSPEC[] aAttributes,
                 ref UInt32 pdwFlags);

        /// <summary>
        /// Locates the next chunk of text and/or a property value in the source document.
        /// When GetChunk is first called, it returns information about the first chunk in the document. 
        /// </summary>
        /// <param name="pStat"></param>
        /// <returns>HRESULT like result</returns>
        [PreserveSig]
        int GetChunk(out STAT_CHUNK pStat);

        /// <summary>
        /// Returns a chunk of the text in the current chunk.
        /// </summary>
        /// <param name="pcwcBuffer"></param>
        /// <param name="buffer">Size of the buffer is given by double (multibyte) value in cwcBuffer</param>
        /// <returns></returns>
        [PreserveSig]
        int GetText(ref UInt32 pcwcBuffer,
                    [MarshalAs(UnmanagedType.LPWStr)]StringBuilder
                        buffer);

        /// <summary>
        /// Returns the value of the current property.
        /// </summary>
        /// <param name="ppPropValue"></param>
        void GetValue(ref UIntPtr ppPropValue);

        /// <summary>
        /// The BindRegion method requests an object that encapsulates a region of text.
        /// </summary>
        /// <param name="origPos"></param>
        /// <param name="riid"></param>
        /// <param name="ppUnk"></param>
        void BindRegion([MarshalAs(UnmanagedType.Struct)]FILTERREGION origPos,
                        ref Guid riid,
                        ref UIntPtr ppunk);
    }

    /// <summary>
    /// IFilter results (from IFilter.cs, which stays out of the build)
    /// </summary>
    internal enum IFilterReturnCodes : uint
    {
        S_OK = 0,
        FILTER_S_LAST_TEXT = 0x41709
    }

    /// <summary>
    /// lpwstr stays a raw pointer; marshalling does not turn it into a string.
    /// </summary>
    public struct PROPSPEC
    {
        public UInt32 ulKind;
        public UInt32 propid;
        public IntPtr lpwstr;
    }

    /// <summary>
    /// The U4 attributes keep the enums four bytes wide; field order mirrors the native struct.
    /// </summary>
    public struct STAT_CHUNK
    {
        public UInt32 idChunk;
        [MarshalAs(UnmanagedType.U4)]
        public CHUNK_BREAKTYPE breakType;
        [MarshalAs(UnmanagedType.U4)]
        public CHUNKSTATE flags;
        public UInt32 locale;

        [MarshalAs(UnmanagedType.Struct)]
        public FULLPROPSPEC attribute;

        public UInt32 idChunkSource;
        public UInt32 cwcStartSource;
        public UInt32 cwcLenSource;
    }
}
