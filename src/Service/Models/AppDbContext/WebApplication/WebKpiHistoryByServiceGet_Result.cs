/*
 * Holds a login ID, first, second and last names, and a creation date. FullName is stored as its
 * own field and is not built from the name parts here.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebKpiHistoryByServiceGet_Result
    {
        public int? LoginID { get; set; }

        public string FirstName { get; set; }

        public string SecondName { get; set; }

        public string LastName { get; set; }

        public string FullName { get; set; }

        public DateTime? DateCreated { get; set; }

    }
}
