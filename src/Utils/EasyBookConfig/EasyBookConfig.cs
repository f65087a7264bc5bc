/*
 * Byte-packed structs laying out a configuration record: three readers, each with a type byte, a
 * read-type byte and a 32-bit connection value, then two single bytes; plus a password with AFI
 * off/on values.
 */
using System;
using System.Runtime.InteropServices;

namespace Service.Utils.EasyBookConfig
{
    /// <summary>
    /// Pack = 1 drops padding, so this struct is exactly 3×6+2 = 20 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EasyBookConfig
    {
        public byte Main_ReaderPrim_TypeID;     
        public byte Main_ReaderPrim_ReadTypeID; 
        public UInt32 Main_ReaderPrim_Connect;   

        public byte  Main_ReaderSec_TypeID;     
        public byte Main_ReaderSec_ReadTypeID; 
        public UInt32 Main_ReaderSec_Connect;    

        public byte Add_ReaderPrim_TypeID;      
        public byte Add_ReaderPrim_ReadTypeID;   
        public UInt32 Add_ReaderPrim_Connect;    

        public byte Radel_BSA_Value;    
        public byte Reserve;             
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EasyBookEASConfig
    {
        public string EASorAFIPassword;
        public byte Value_AFI_OFF;   
        public byte Value_AFI_ON;
    }
}
