/*
 * Stores one reader's rating of a book, with nullable Rate and VolumeComplete values, both ids
 * required, and references to the book and the reader.
 */
using System;

namespace Service.Models.AppDbContext;

public class LibBookUserRating
{
    public int Id { get; set; }

    public int BookId { get; set; }

    public int ReaderId { get; set; }

    public int? Rate { get; set; }

    public int? VolumeComplete { get; set; }

    public DateTime DateCreated { get; set; }

    public virtual LibBook Book { get; set; }

    public virtual RdrReader Reader { get; set; }
}
