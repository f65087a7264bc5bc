/*
 * Holds one numbered cell of a book shelf, keyed by a Guid, with its parent shelf and the books
 * and history entries that refer to it.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  using System.Collections.Generic;
  
public class BkBookCell 
{

    /// <summary>
    /// Both collections start empty, so callers can add to them without a null check.
    /// </summary>
    public BkBookCell()
    {

        this.BkBooks = new List<BkBook>();

        this.BkHistories = new List<BkHistory>();

    }


    public System.Guid Id { get; set; }

    public int Number { get; set; }

    public int BookShelfId { get; set; }

    public System.DateTime DateCreated { get; set; }


    public virtual BkBookShelf BookShelf { get; set; }

    public virtual ICollection<BkBook> BkBooks { get; set; }

    public virtual ICollection<BkHistory> BkHistories { get; set; }

}
}
