using System;
using System.Runtime.InteropServices;
using System.IO;

namespace Config
{
    /// <summary>
    /// Moves marshalled structs to and from raw bytes. The byte form is the type's marshalled
    /// layout, which is 37 bytes for UserSettings.
    /// </summary>
    public static class StructGetter
    {
        public static void WriteBlock( Stream Output, object structure )
        {
            byte[] buf = new byte[SizeOf( structure )];

            WriteBlock( Output, structure, buf );
        }

        /// <summary>
        /// buf must hold at least SizeOf(structure) bytes, since that many are written from it.
        /// Bytes past that are neither filled nor written.
        /// </summary>
        public static void WriteBlock( Stream Output, object structure, byte[] buf )
        {
            GetBytes( structure, buf, 0, buf.Length );
            Output.Write( buf, 0, SizeOf( structure ) );
        }

        public static object ReadBlock( Stream Input, Type structure_type )
        {
            byte[] buf = new byte[Marshal.SizeOf( structure_type )];

            return ReadBlock( Input, structure_type, buf );
        }

        public static object ReadBlock( Stream Input, Type structure_type, byte[] buf )
        {
            // Any read shorter than the struct throws rather than returning a partly filled
            // struct, and this includes a partial result from one Read call.
            if( Input.Read( buf, 0, Marshal.SizeOf( structure_type ) ) <
                Marshal.SizeOf( structure_type ) )
            {
                throw new InvalidDataException( "Stream too short" );
            }

            return GetStruct( buf, 0, Marshal.SizeOf( structure_type ), structure_type );
        }

        public static int SizeOf( object structure )
        {
            return Marshal.SizeOf( structure );
        }

        /// <summary>
        /// Serialize the structure 'val' into the array 'buffer', starting at 
        /// position 'offset' in the array.  The entire structure is serialized
        /// if 'bufsize' is greater than or equal to the structure size.
        /// 
        /// Note: If the variable Marshal.SystemMaxDBCSCharSize is greater than 
        /// 1, the array type 'char[]' is not blittable and will cause problems
        /// with garbage collector's attempt to pin it down in memory.
        /// </summary>
        public static void GetBytes( object val, [In, Out] byte[] buffer, int offset, int bufsize )
        {

            if( val == null )
                throw new ArgumentNullException( "val" );

            int totalsize = SizeOf( val );

            // alloc total size instead of bufsize to avoid crashes
            // if offset is non-zero and bufsize is less than struct size.
            IntPtr ptr = Marshal.AllocHGlobal( totalsize );
            try
            {
                // Set the bytes of unmanaged memory pointed to by ptr to the
                // value of structure 'val'.
                Marshal.StructureToPtr( val, ptr, true );

                // Copies 'bufsize' bytes from the unmanaged object pointed to
                // by ptr to the byte array 'buffer', starting at 
                // position 'offset' in the array.
                Marshal.Copy( ptr, buffer, offset, Math.Min( bufsize, totalsize ) );
            }
            finally
            {
                // Runs even when marshalling or copying throws, so the unmanaged block is freed on
                // every path.
                Marshal.FreeHGlobal( ptr );
            }
        }

        public static object GetStruct( byte[] buffer, int offset, int count, Type struct_type )
        {
            // ReadBlock passes exactly Marshal.SizeOf(struct_type) as count, matching what
            // PtrToStructure reads.
            IntPtr ptr = Marshal.AllocHGlobal( count );
            object ret_val = null;
            try
            {
                Marshal.Copy( buffer, offset, ptr, count );
                ret_val = Marshal.PtrToStructure( ptr, struct_type );
            }
            finally
            {
                Marshal.FreeHGlobal( ptr );
            }
            return ret_val;
        }
    }
}
