/*
 * Describes a book in a library by code, name, authors, place, description and state, with single
 * references to a BkBook, a cover and the library. Its three collections of history, ratings and
 * shelf statistics start empty.
 */
using System;
using System.Collections.Generic;

namespace Service.Models.AppDbContext;

public class LibBook
{
    public int Id { get; set; }

    public DateTime DateCreated { get; set; }

    public string BookCode { get; set; }

    public string BookName { get; set; }

    public string AuthorsName { get; set; }

    public DateTime? DateUpdated { get; set; }

    /// <summary>
    /// IsBook is an int, not a bool, so it can hold values other than 0 and 1, and code testing it
    /// cannot assume a two-value range.
    /// </summary>
    public int IsBook { get; set; }

    public string BookPlace { get; set; }

    public Guid LibraryId { get; set; }

    public string Description { get; set; }

    public bool IsSpecial { get; set; }

    public int? StateId { get; set; }

    public virtual BkBook BkBook { get; set; }

    public virtual LibBooksCover LibBooksCover { get; set; }

    public virtual LibLibrary Library { get; set; }

    public virtual ICollection<BkHistory> BkHistories { get; set; } = new List<BkHistory>();

    public virtual ICollection<LibBookUserRating> LibBookUserRatings { get; set; } = new List<LibBookUserRating>();

    public virtual ICollection<MonBookShelvesStat> MonBookShelvesStats { get; set; } = new List<MonBookShelvesStat>();
}
