using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Фото читателей
/// </summary>
public class RdrReaderPhoto
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    /// <summary>
    /// Идентификатор читателя
    /// </summary>
    public int ReaderId { get; set; }

    /// <summary>
    /// Фото в двоичном виде
    /// </summary>
    public byte[]? Photo { get; set; }

    /// <summary>
    /// Указывает на то, что фото было помечено как удалённое
    /// </summary>
    public bool? IsDeleted { get; set; }

    /// <summary>
    /// Фото в двоичном виде
    /// </summary>
    public byte[]? Photo2 { get; set; }

    public virtual RdrReader Reader { get; set; } = null!;
}
