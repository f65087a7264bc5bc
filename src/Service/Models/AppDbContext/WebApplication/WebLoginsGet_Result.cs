/*
 * A plain data holder for one login row: ID, login, three name parts, expiry and creation dates,
 * deleted flag, role type and RowsCount.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebLoginsGet_Result
    {
        public int? ID { get; set; }

        public string Login { get; set; }

        public string FirstName { get; set; }

        public string SecondName { get; set; }

        public string LastName { get; set; }

        public DateTime? Expired { get; set; }

        public DateTime? DateCreated { get; set; }

        /// <summary>
        /// A nullable bool that is only carried here, not acted on.
        /// </summary>
        public bool? IsDeleted { get; set; }

        public int? RoleTypeId { get; set; }

        public string RoleTypeName { get; set; }

        public long? RowsCount { get; set; }

    }
}
