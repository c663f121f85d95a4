/*
 * Declares the ADO COM interop types that C# code uses to open connections, run commands and read
 * or write recordset fields. The Connection and Recordset interfaces carry a CoClass attribute, so
 * `new Connection()` or `new Recordset()` creates the COM object whose CLSID is on ConnectionClass
 * or RecordsetClass. _Connection and _Recordset inherit _ADO, so both expose the dynamic
 * Properties collection. Fields and Properties are indexed through their dispatch-id 0 member.
 */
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
        /// <summary>
        /// Dispatch id 0 makes ConnectionString the default value of the object, matching the
        /// DefaultMember attribute above.
        /// </summary>
        [DispId(0)]
        string ConnectionString
        {
            // The string is marshalled as a BSTR in both directions, as ADO's automation interface
            // expects.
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

    /// <summary>
    /// Only Description is declared, so an ADO error can be read just as its text.
    /// </summary>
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
        /// <summary>
        /// These values are what _Recordset.Open receives as its CursorType argument.
        /// </summary>
        adOpenForwardOnly = 0,
        adOpenKeyset = 1,
        adOpenDynamic = 2,
        adOpenStatic = 3,
    }

    // The rest of the ADO interop types the SELNOTIX utilities call, bound late by name through
    // IDispatch (ADO is a Windows COM library: these work only where msado15 is registered).
    [ComImport]
    [Guid("00000534-0000-0010-8000-00AA006D2EA4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ADO
    {
        Properties Properties { get; }
    }

    [ComImport]
    [Guid("00000550-0000-0010-8000-00AA006D2EA4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Connection : Connection15
    {
        string Provider { get; set; }
        void Close();
        /// <summary>
        /// RecordsAffected is filled on return, and the result is a Recordset even for commands
        /// that return no rows.
        /// </summary>
        Recordset Execute(string CommandText, out object RecordsAffected, int Options);
        void Open(string ConnectionString, string UserID, string Password, int Options);
    }

    /// <summary>
    /// Connection has the same GUID as _Connection and adds only the CoClass link that C# needs to
    /// construct it.
    /// </summary>
    [ComImport]
    [Guid("00000550-0000-0010-8000-00AA006D2EA4")]
    [CoClass(typeof(ConnectionClass))]
    public interface Connection : _Connection
    {
    }

    /// <summary>
    /// The class body is empty; only its GUID matters, because it is used as the CLSID when a
    /// Connection is created.
    /// </summary>
    [ComImport]
    [Guid("00000514-0000-0010-8000-00AA006D2EA4")]
    public class ConnectionClass
    {
    }

    [ComImport]
    [Guid("00000556-0000-0010-8000-00AA006D2EA4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Recordset : _ADO
    {
        /// <summary>
        /// EOF turns true once the cursor has moved past the last record, which ends a read loop.
        /// </summary>
        bool EOF { get; }
        Fields Fields { get; }
        void AddNew(object FieldList, object Values);
        void Close();
        void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options);
        void Update(object Fields, object Values);
    }

    [ComImport]
    [Guid("00000556-0000-0010-8000-00AA006D2EA4")]
    [CoClass(typeof(RecordsetClass))]
    public interface Recordset : _Recordset
    {
    }

    [ComImport]
    [Guid("00000535-0000-0010-8000-00AA006D2EA4")]
    public class RecordsetClass
    {
    }

    [ComImport]
    [Guid("00000564-0000-0010-8000-00AA006D2EA4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Fields
    {
        /// <summary>
        /// Index is object, so a field can be looked up by name or by ordinal.
        /// </summary>
        [DispId(0)]
        Field this[object Index] { get; }
    }

    [ComImport]
    [Guid("00000569-0000-0010-8000-00AA006D2EA4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Field
    {
        /// <summary>
        /// ActualSize gives the length to pass to GetChunk when a long binary value is read, and
        /// AppendChunk adds data to such a value piece by piece.
        /// </summary>
        int ActualSize { get; }
        object Value { get; set; }
        void AppendChunk(object Data);
        object GetChunk(int Length);
    }

    [ComImport]
    [Guid("00000504-0000-0010-8000-00AA006D2EA4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Properties
    {
        /// <summary>
        /// Like Fields, this indexer takes either a property name or an ordinal.
        /// </summary>
        [DispId(0)]
        Property this[object Index] { get; }
    }

    [ComImport]
    [Guid("00000503-0000-0010-8000-00AA006D2EA4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Property
    {
        object Value { get; set; }
    }

    [Guid("0000051D-0000-0010-8000-00AA006D2EA4")]
    public enum LockTypeEnum
    {
        /// <summary>
        /// No member has the value 0, so default(LockTypeEnum) does not match a named lock type.
        /// </summary>
        adLockUnspecified = -1,
        adLockReadOnly = 1,
        adLockPessimistic = 2,
        adLockOptimistic = 3,
        adLockBatchOptimistic = 4,
    }
}
