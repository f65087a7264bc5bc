namespace Service.Controllers.Services.BookUpdaterService.Models
/// <summary>
/// DTO-модель библиотеки
/// </summary>
{
    public class LibraryDTO
    {

        public Guid? LibraryID { get; set; }
    }
}
