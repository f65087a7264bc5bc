/*
 * Carries one book's code, title, authors, place, book flag, library and state from the JSON body.
 * Nullable fields left out of the JSON arrive as null.
 */
namespace Service.Controllers.Services.BookUpdaterService.Models
/// <summary>
/// DTO-модель данных книги со списком авторов
/// </summary>
{
    public class BookFullInfoDTO
    {

        public string BookCode { get; set; }

        public string BookName { get; set; }

        public string AuthorsName { get; set; }

        public string BookPlace { get; set; }

        public int? IsBook { get; set; }

        public Guid? LibraryID { get; set; }

        public int? StateID { get; set; }
    }
}
