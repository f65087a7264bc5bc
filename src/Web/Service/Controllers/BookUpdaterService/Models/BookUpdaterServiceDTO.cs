namespace Service.Controllers.Services.BookUpdaterService.Models
/// <summary>
/// DTO-модель для службы обновления книг
/// </summary>
{
    public class BookUpdaterServiceDTO
    {

        public Guid? LibraryID { get; set; }

        public string Version { get; set; }
    }
}
