/*
 * Declares the few Excel COM dispatch interfaces the program needs to reach worksheet cells and
 * form controls. A _Worksheet hands out its Shapes collection and its cells as Range objects.
 * Shapes.Item or _Default picks one Shape, whose ControlFormat exposes a list-fill range and a
 * selected value, while Range indexers read and write cell contents as VARIANTs. Every member is
 * called through IDispatch, so the runtime binds each one by its DispId rather than by name or
 * declaration order. Each Guid, together with TypeIdentifier, lets these embedded types stand in
 * for the matching Excel interop types.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Only the members declared here can be called through this type, and each DispId must match
    /// Excel's, because a changed id would invoke a different Excel member or none at all.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("000208D8-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _Worksheet
    {
        /// <summary>
        /// Entry to the worksheet's shape collection, from which form controls are reached through
        /// Shape.ControlFormat.
        /// </summary>
        [DispId(1377)]
        Shapes Shapes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1377)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(238)]
        Range Cells
        {
            // 0xee is 238, the same id as on the property, written in hex.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xee)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes one or two cell references as VARIANTs, with Cell2 optional, and IndexerName names
        /// the indexer Range in metadata. The getter's 0xc5 equals the property's 197.
        /// </summary>
        [DispId(197), IndexerName("Range")]
        Range this[[In, MarshalAs(UnmanagedType.Struct)] object Cell1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Cell2]
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("0002088B-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface DropDown
    {
        [DispId(0)]
        int _Default
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
            set;
        }

        /// <summary>
        /// Indexer named Selected in metadata; the optional Index goes in as a VARIANT and the
        /// result comes back as one.
        /// </summary>
        [IndexerName("Selected"), DispId(0x463)]
        object this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x463)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x463)]
            [param: In, Optional, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Shares id 6 with Value on ControlFormat and Range, but is typed as a VARIANT here.
        /// </summary>
        [DispId(6)]
        object Value
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    [ComImport, Guid("00024440-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("_Default"), TypeIdentifier]
    public interface ControlFormat
    {
        /// <summary>
        /// Marshalled as a BSTR in both directions; in Excel this is the worksheet range reference
        /// whose cells fill the control's list.
        /// </summary>
        [DispId(0x34f)]
        string ListFillRange
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x34f)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x34f)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0)]
        int _Default
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
            set;
        }

        /// <summary>
        /// Typed int here, so the value crosses as a 32-bit integer rather than as a VARIANT.
        /// </summary>
        [DispId(6)]
        int Value
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
            set;
        }
    }

    /// <summary>
    /// Also IEnumerable, so a range can be walked with foreach.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020846-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Range : IEnumerable
    {
        /// <summary>
        /// Default member (id 0), named _Default in metadata; both indexes are optional VARIANTs.
        /// </summary>
        [IndexerName("_Default"), DispId(0)]
        object this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex]
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
            [param: In, Optional, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Explicit accessor pair sharing id 170, marked SpecialName; unlike in the indexer above,
        /// RowIndex is required here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(170), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Item([In, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex);
        /// <summary>
        /// p2 carries the value to store, after the two index arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(170), SpecialName]
        void set_Item([In, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object p2);

        [DispId(6)]
        object Value
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00024439-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Shape
    {
        [DispId(0x6ad)]
        ControlFormat ControlFormat
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x6ad)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("_Default"), Guid("0002443A-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Shapes : IEnumerable
    {
        /// <summary>
        /// Item and _Default take the same VARIANT index and each returns one Shape; _Default uses
        /// id 0, the collection's default member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(170)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Shape Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Shape _Default([In, MarshalAs(UnmanagedType.Struct)] object Index);
    }
}
