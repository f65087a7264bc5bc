/*
 * A plain data holder for one login's profile: ID, creation date, login, names, expiry, owner
 * Guid, name and address, version, TS1, role, IsUseEKP and several further dates.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebLoginInfoGet_Result
    {
        public int? ID { get; set; }

        public DateTime? DateCreated { get; set; }

        public string Login { get; set; }

        public string FirstName { get; set; }

        public string SecondName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// This is nullable, so a missing expiry arrives as null. Nothing in the class compares it
        /// with any other date.
        /// </summary>
        public DateTime? Expired { get; set; }

        public Guid? OwnerID { get; set; }

        public string OwnerName { get; set; }

        public string OwnerAddress { get; set; }

        public int? Version { get; set; }

        public string TS1 { get; set; }

        public int? RoleId { get; set; }

        public string RoleName { get; set; }

        public bool? IsUseEKP { get; set; }

        public DateTime? DateBP { get; set; }

        public DateTime? InternalDate { get; set; }

        public DateTime? PaymentDate { get; set; }

    }
}
