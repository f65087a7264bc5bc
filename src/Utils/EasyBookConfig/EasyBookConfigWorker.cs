/*
 * Converts desktop reader settings between DesktopReader objects and hex strings. Writing fills
 * the fixed-size EasyBookConfig struct and dumps its raw bytes; reading checks the byte count,
 * reinterprets the bytes and rebuilds master and slave readers. The EAS string is built and parsed
 * separately, with a zero byte ending the UTF-8 password. TypeByte/ReadType/PortNumber on the way
 * out mirror Reader/PortName on the way back, so the type-id offset, flag bits and COM naming stay
 * symmetric.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Service.Controllers.Web.DesktopDevices.Models;

namespace Service.Utils.EasyBookConfig
{
    /// <summary>
    /// Настройки рабочего места настольных считывателей (mon_devices.cfg / cfg2) и файл easybook_rfid.cfg3.
    /// cfg  — байты структуры EasyBookConfig (20 байт, Pack = 1) в hex: основной считыватель (мастер) = Main_ReaderPrim,
    ///        его дополнительный порт = Add_ReaderPrim, подчинённый считыватель (слейв) = Main_ReaderSec.
    ///        TypeID = TypeCFGID - 1 (0 — нет считывателя); ReadTypeID — флаги: 1 ISO15693 SN, 2 ISO15693 DM, 4 ISO14443 SN, 8 EAS, 16 AFI;
    ///        Connect — номер COM-порта (0 — искать автоматически).
    /// cfg2 — структура EasyBookEASConfig в hex: пароль EAS/AFI (UTF-8), байт 0, Value_AFI_OFF, Value_AFI_ON.
    /// </summary>
    public static class EasyBookConfigWorker
    {
        /// <summary>
        /// Bit values combined by ReadType and tested by Reader; a reader with 15693 SN and EAS
        /// gives 1 | 8 = 9.
        /// </summary>
        const byte Read15693SN = 1, Read15693DM = 2, Read14443SN = 4, ReadEAS = 8, ReadAFI = 16;

        public static string FromStructToString(List<DesktopReader> master, List<DesktopReader> slave)
        {
            // Only the first non-null entry of each list is used; a null or empty list leaves that
            // side's struct fields at their defaults.
            var prim = master?.FirstOrDefault(r => r != null);
            var sec = slave?.FirstOrDefault(r => r != null);
            var config = new EasyBookConfig();
            if (prim != null)
            {
                config.Main_ReaderPrim_TypeID = TypeByte(prim.TypeCFGID);
                config.Main_ReaderPrim_ReadTypeID = ReadType(prim);
                // Only an explicit false writes 0; otherwise the digits of Port are written, so
                // "COM5" gives 5.
                config.Main_ReaderPrim_Connect = prim.IsManualConnect == false ? 0 : PortNumber(prim.Port);
                config.Add_ReaderPrim_Connect = PortNumber(prim.PortAdditional);
                // The additional port copies the primary's type and read flags only when it has a
                // non-zero port number; with no digits all three Add_ fields stay at their
                // defaults.
                if (config.Add_ReaderPrim_Connect != 0)
                {
                    config.Add_ReaderPrim_TypeID = config.Main_ReaderPrim_TypeID;
                    config.Add_ReaderPrim_ReadTypeID = config.Main_ReaderPrim_ReadTypeID;
                }
            }
            if (sec != null)
            {
                config.Main_ReaderSec_TypeID = TypeByte(sec.TypeCFGID);
                config.Main_ReaderSec_ReadTypeID = ReadType(sec);
                config.Main_ReaderSec_Connect = sec.IsManualConnect == false ? 0 : PortNumber(sec.Port);
            }
            // Reinterprets the single struct in place as its raw bytes and hex-encodes them in
            // uppercase, so the uint Connect fields appear in the machine's byte order, and
            // TryRead reads them back the same way.
            return Convert.ToHexString(MemoryMarshal.AsBytes(MemoryMarshal.CreateSpan(ref config, 1)));
        }

        public static string FromEASStructToString(string afi, string afiOn, string afiOff)
        {
            // A null password becomes empty. HexByte throws on non-hex text or values above FF, so
            // a bad afiOn or afiOff fails the whole call.
            var eas = new EasyBookEASConfig { EASorAFIPassword = afi ?? "", Value_AFI_ON = HexByte(afiOn), Value_AFI_OFF = HexByte(afiOff) };
            // Layout is password bytes, zero, OFF, then ON: password "pw" with afiOn "C2" and
            // afiOff "07" gives bytes 70 77 00 07 C2, returned as "70770007C2".
            var bytes = Encoding.UTF8.GetBytes(eas.EASorAFIPassword).Concat(new byte[] { 0, eas.Value_AFI_OFF, eas.Value_AFI_ON });
            return Convert.ToHexString(bytes.ToArray());
        }

        /// <summary>
        /// Структура из строки cfg; пустая структура, если строка не читается
        /// </summary>
        public static EasyBookConfig FromStringToStruct(string cfg)
        {
            TryRead(cfg, out var config);
            return config;
        }

        public static EasyBookEASConfig FromStringToEASStruct(string cfg2)
        {
            var eas = new EasyBookEASConfig { EASorAFIPassword = "" };
            byte[] bytes;
            // Non-hex input, including an odd number of characters, returns the empty struct
            // rather than throwing.
            try { bytes = Convert.FromHexString(cfg2 ?? ""); } catch (FormatException) { return eas; }
            var end = Array.IndexOf(bytes, (byte)0);
            // The first zero byte ends the password, and two bytes must follow it. For
            // "70770007C2", end is 2 and the length 5 equals end + 3, so OFF is 07 and ON is C2.
            if (end < 0 || bytes.Length < end + 3)
                return eas;
            eas.EASorAFIPassword = Encoding.UTF8.GetString(bytes, 0, end);
            eas.Value_AFI_OFF = bytes[end + 1];
            eas.Value_AFI_ON = bytes[end + 2];
            return eas;
        }

        /// <summary>
        /// Рабочее место из строк cfg и cfg2; null, если cfg не читается
        /// </summary>
        public static Workplace FromStringToClass(string cfg, string cfg2)
        {
            // Null when cfg is not hex or its byte count differs from the struct size.
            if (!TryRead(cfg, out var config))
                return null;
            // The master is always built, even when its type byte is 0, in which case its
            // TypeCFGID is 0.
            var master = Reader(config.Main_ReaderPrim_TypeID, config.Main_ReaderPrim_ReadTypeID, config.Main_ReaderPrim_Connect);
            master.IsMaster = true;
            master.IsSlave = false;
            master.PortAdditional = PortName(config.Add_ReaderPrim_Connect);
            // Without cfg2 the master's AFI fields stay unset. With it, the values come back as
            // two uppercase hex digits, for example 194 becomes "C2", which HexByte accepts when
            // writing again.
            if (!string.IsNullOrEmpty(cfg2))
            {
                var eas = FromStringToEASStruct(cfg2);
                master.AFI = eas.EASorAFIPassword;
                master.AFION = eas.Value_AFI_ON.ToString("X2");
                master.AFIOFF = eas.Value_AFI_OFF.ToString("X2");
            }
            DesktopReader slave = null;
            // The slave is built only for a non-zero type byte; otherwise DesktopReaderSlave is
            // null.
            if (config.Main_ReaderSec_TypeID != 0)
            {
                slave = Reader(config.Main_ReaderSec_TypeID, config.Main_ReaderSec_ReadTypeID, config.Main_ReaderSec_Connect);
                slave.IsMaster = false;
                slave.IsSlave = true;
            }
            return new Workplace { DesktopReaderMaster = master, DesktopReaderSlave = slave };
        }

        /// <summary>
        /// Содержимое файла easybook_rfid.cfg3: ID рабочего места и строка подключения к серверу (UTF-8, строки key=value)
        /// </summary>
        public static byte[] CreateConfigData(Guid? deviceId, string connectionString)
        {
            // A null deviceId interpolates as empty text, giving a "DeviceID=" line with no value.
            return Encoding.UTF8.GetBytes($"DeviceID={deviceId}\r\nConnectionString={connectionString}\r\n");
        }

        static bool TryRead(string cfg, out EasyBookConfig config)
        {
            // Assigned before any check, so a failed read still hands a default struct to
            // FromStringToStruct.
            config = new EasyBookConfig();
            byte[] bytes;
            try { bytes = Convert.FromHexString(cfg ?? ""); } catch (FormatException) { return false; }
            // The decoded bytes must match the struct size exactly; one byte more or fewer is
            // rejected.
            if (bytes.Length != Marshal.SizeOf<EasyBookConfig>())
                return false;
            config = MemoryMarshal.Read<EasyBookConfig>(bytes);
            return true;
        }

        /// <summary>
        /// Reverses TypeByte and ReadType. Type byte 2 becomes TypeCFGID 3, read byte 9 sets
        /// Is15693SN and IsEAS, and connect 4 sets manual connection on "COM4". Connect 0 means no
        /// manual connection and a null Port.
        /// </summary>
        static DesktopReader Reader(byte typeId, byte readTypeId, uint connect) => new DesktopReader
        {
            TypeCFGID = typeId == 0 ? 0 : typeId + 1,
            Is15693SN = (readTypeId & Read15693SN) != 0,
            Is15693DM = (readTypeId & Read15693DM) != 0,
            Is14443SN = (readTypeId & Read14443SN) != 0,
            IsEAS = (readTypeId & ReadEAS) != 0,
            IsAFI = (readTypeId & ReadAFI) != 0,
            IsManualConnect = connect != 0,
            Port = PortName(connect)
        };

        /// <summary>
        /// TypeCFGID 3 gives byte 2; null, 0 or a negative value gives 0.
        /// </summary>
        static byte TypeByte(int? typeCfgId) => (byte)(typeCfgId > 0 ? typeCfgId.Value - 1 : 0);

        /// <summary>
        /// The three ISO flags are tested directly, while IsEAS and IsAFI count only when exactly
        /// true.
        /// </summary>
        static byte ReadType(DesktopReader r) => (byte)((r.Is15693SN ? Read15693SN : 0) | (r.Is15693DM ? Read15693DM : 0) | (r.Is14443SN ? Read14443SN : 0)
            | (r.IsEAS == true ? ReadEAS : 0) | (r.IsAFI == true ? ReadAFI : 0));

        // "COM3" / "3" -> 3; без цифр -> 0
        static uint PortNumber(string port)
        {
            // All digits anywhere in the text are joined, so "COM1-2" gives 12. An empty result,
            // or a number beyond uint range, gives 0.
            var digits = new string((port ?? "").Where(char.IsDigit).ToArray());
            return uint.TryParse(digits, out var n) ? n : 0;
        }

        static string PortName(uint connect) => connect == 0 ? null : "COM" + connect;

        // AFI в hex ("07", "C2", "0xC2"); пусто -> 0
        static byte HexByte(string value) => string.IsNullOrWhiteSpace(value) ? (byte)0 : Convert.ToByte(value.Trim(), 16);
    }
}
