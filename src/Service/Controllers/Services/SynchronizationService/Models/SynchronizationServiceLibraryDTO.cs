using System;

namespace Service.Controllers.Services.SynchronizationService.Models
{
  /// <summary>
  /// Библиотека (диалог 311 DRADADOR), пришло из программы-библиотеки
  /// </summary>
  public class SynchronizationServiceLibraryDTO
  {
    /// <summary>
    /// Глобальный идентификатор сущности в БД программы-библиотеки
    /// </summary>
    public Guid? InternalGuid { get; set; }

    /// <summary>
    /// Идентификатор библиотеки (глобальный)
    /// </summary>
    public Guid? LibraryID { get; set; }

    /// <summary>
    /// NameOriginal
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Идентификатор собственника (ссылка)
    /// </summary>
    public Guid? OwnerID { get; set; }

    /// <summary>
    /// Полное наименвоание библиотеки
    /// </summary>
    public string FullName { get; set; }

    /// <summary>
    /// Руководитель библиотеки
    /// </summary>
    public string Manager { get; set; }

    /// <summary>
    /// Телефон
    /// </summary>
    public string Phone { get; set; }

    /// <summary>
    /// Адрес
    /// </summary>
    public string Address { get; set; }

    /// <summary>
    /// Количество меток лицензии
    /// </summary>
    public int? TagServiceCount { get; set; }

    /// <summary>
    /// Хэш количества меток лицензии
    /// </summary>
    public string TagServiceCountHash { get; set; }
  }
}
