/*
 * Holds three nullable 64-bit counts: readers, readers with a photo, and readers with an RFID
 * card.
 */
namespace Service.Models.AppDbContext
{
    public class WebReadersStatsGet_Result
    {
        public long? ReadersCount { get; set; }

        public long? ReadersWithPhotoCount { get; set; }

        public long? ReadersWithRFIDCardCount { get; set; }

    }
}
