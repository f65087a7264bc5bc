/*
 * Holds an administrator as settable properties: a nullable int ID and four strings.
 */
namespace Service.Controllers.Web.Safekeepers.Models
{
    public class SafeKeeperAdministratorDTO
    {
        /// <summary>
        /// An int, the same type as AdministratorID in SafekeeperAndAdministratorDTO.
        /// </summary>
        public int? ID { get; set; }
        public string Rfid { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string SecondName { get; set; }
    }
}
