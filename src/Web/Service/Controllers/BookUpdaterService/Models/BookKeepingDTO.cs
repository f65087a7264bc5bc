namespace Service.Controllers.Services.BookUpdaterService.Models
/// <summary>
/// DTO-модель хранения фонда книги
/// </summary>
{
    public class BookKeepingDTO
    {

        public Guid? LibraryID { get; set; }

        public string BookCode { get; set; }

        public int? StateID { get; set; }
    }
}
