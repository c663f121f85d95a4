using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ADODB
{
    /// <summary>
    /// COM interop type declarations for ADO, embedded by type identifier; the GUIDs and dispatch
    /// ids must match the ADO type library.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("00000515-0000-0010-8000-00AA006D2EA4")]
    [DefaultMember("ConnectionString")]
    public interface Connection15 : _ADO
    {
        [DispId(0)]
        string ConnectionString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    [ComImport]
    [TypeIdentifier]
    [Guid("00000500-0000-0010-8000-00AA006D2EA4")]
    [DefaultMember("Description")]
    public interface Error
    {
        [DispId(0)]
        string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    [TypeIdentifier("ef53050b-882e-4776-b643-eda472e8e3f2", "ADODB.CursorTypeEnum")]
    [Guid("0000051B-0000-0010-8000-00AA006D2EA4")]
    public enum CursorTypeEnum
    {
        /// <summary>
        /// Unspecified is -1 in the ADO library.
        /// </summary>
        adOpenUnspecified = -1, // 0xFFFFFFFF
        adOpenForwardOnly = 0,
        adOpenKeyset = 1,
        adOpenDynamic = 2,
        adOpenStatic = 3,
    }
}
