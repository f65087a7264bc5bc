using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Операторы RFID ячеек списком
/// </summary>
public partial class WebSafeKeeperMastersGet_Result
{
    /// <summary>
    /// Id мастера
    /// </summary>
    public int? Id { get; set; }

    /// <summary>
    /// Дата регистрации
    /// </summary>
    public DateTime? DateCreated { get; set; }

    /// <summary>
    /// RFID
    /// </summary>
    public string? RFID { get; set; }

    /// <summary>
    /// Имя
    /// </summary>
    public string? FirstName { get; set; }

    /// <summary>
    /// Отчество
    /// </summary>
    public string? SecondName { get; set; }

    /// <summary>
    /// Фамилия
    /// </summary>
    public string? LastName { get; set; }

    /// <summary>
    /// Признак удаления
    /// </summary>
    public bool? IsDeleted { get; set; }

    /// <summary>
    /// Кол-во строк
    /// </summary>
    public long? RowsCount { get; set; }
}
