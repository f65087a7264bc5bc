using System.Buffers.Binary;
using Service.Models.AppDbContext;

namespace Service.Utils.StampGenerator
{
    /// <summary>
    /// Штамп версии записи логина (как rowversion): 8 байт big-endian, на единицу больше последнего выданного
    /// </summary>
    public static class StampGenerator
    {
        public static byte[] NextStamp(AppDbContext db)
        {
            long last = db.AuthLogins.Select(x => x.Stamp).AsEnumerable()
                .Where(s => s != null && s.Length == 8)
                .Select(s => BinaryPrimitives.ReadInt64BigEndian(s))
                .DefaultIfEmpty(0).Max();
            var stamp = new byte[8];
            BinaryPrimitives.WriteInt64BigEndian(stamp, last + 1);
            return stamp;
        }
    }
}
