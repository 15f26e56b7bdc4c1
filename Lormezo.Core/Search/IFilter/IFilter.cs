/*
 * Declares the managed view of the Windows IFilter COM interface, with the flag, chunk-state and
 * return-code values and the STAT_CHUNK record that DefaultParser passes through it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Lormezo.Core.Search.IFilter
{
    #region PInvoke Interop constants

    /// <summary>
    /// IFilter Init
    /// </summary>
    [Flags]
    internal enum IFILTER_INIT : uint
    {
        /// <summary>
        /// The values are single bits, so DefaultParser combines them with | for Init.
        /// </summary>
        NONE = 0,
        CANON_PARAGRAPHS = 1,
        HARD_LINE_BREAKS = 2,
        CANON_HYPHENS = 4,
        CANON_SPACES = 8,
        APPLY_INDEX_ATTRIBUTES = 16,
        APPLY_CRAWL_ATTRIBUTES = 256,
        APPLY_OTHER_ATTRIBUTES = 32,
        INDEXING_ONLY = 64,
        SEARCH_LINKS = 128,
        FILTER_OWNED_VALUE_OK = 512
    }

    /// <summary>
    /// IFilter chunk state flags
    /// </summary>
    internal enum CHUNKSTATE
    {
        CHUNK_TEXT = 0x1,
        CHUNK_VALUE = 0x2,
        CHUNK_FILTER_OWNED_VALUE = 0x4
    }

    /// <summary>
    /// IFilter results 
    /// </summary>
    internal enum IFilterReturnCodes : uint
    {
        S_OK = 0,
        FILTER_S_LAST_TEXT = 0x41709
    }

    /// <summary>
    /// Low-level chunk details
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
    internal struct STAT_CHUNK
    {
        /// <summary>
        /// Sequential layout with 4-byte packing lets GetChunk fill this struct directly.
        /// Reordering or retyping a field changes the layout the filter writes into.
        /// </summary>
        public uint idChunk;
        public CHUNKSTATE breakType;
        public CHUNKSTATE flags;
        public uint locale;
        public global::Lormezo.Core.Search.IFilter.FULLPROPSPEC attribute;
        public uint idChunkSource;
        public uint cwcStartSource;
        public uint cwcLenSource;
    }
    #endregion

    #region PInvoke IFilter interfaces

    /// <summary>
    /// The Guid is the interface identifier used to query the COM object. The methods must stay in
    /// this order because calls reach them by slot position.
    /// </summary>
    [ComImport, Guid("89BCB740-6119-101A-BCB7-00DD010655AF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IFilter
    {
        /// <summary>
        /// PreserveSig hands back the HRESULT as an int instead of throwing, so callers can test it
        /// against zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [PreserveSig]
        int Init(
            [In, MarshalAs(UnmanagedType.U4)] IFILTER_INIT grfFlags,
            [In, MarshalAs(UnmanagedType.U4)] uint cAttributes,
            [In, MarshalAs(UnmanagedType.LPArray,ArraySubType=UnmanagedType.Struct,SizeParamIndex=1)] FULLPROPSPEC[] aAttributes,
            [In, Out, MarshalAs(UnmanagedType.U4)] ref uint pdwFlags);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [PreserveSig]
        int GetChunk([Out]out STAT_CHUNK pStat);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [PreserveSig]
        int GetText(
            [In, Out, MarshalAs(UnmanagedType.U4)] ref uint pcwcBuffer,
            [In, Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder awcBuffer);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [PreserveSig]
        int GetValue(out IntPtr ppPropValue);

        /// <summary>
        /// Without PreserveSig, a failing HRESULT here is raised as an exception, and the int is
        /// the marshalled return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int BindRegion([In] ref FILTERREGION origPos, ref Guid riid, out IntPtr ppunk);
    }

    #endregion
}
