/*
 * Plain property bag whose ID and LibraryID are nullable Guids rather than ints.
 */
using System;

namespace Service.Controllers.Web.Safekeepers.Models
{
    public class SafeKeeperDTO
    {
        public Guid? ID { get; set; }
        public string Name { get; set; }
        public Guid? LibraryID { get; set; }
    }
}
