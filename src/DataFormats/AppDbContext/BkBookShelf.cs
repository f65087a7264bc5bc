/*
 * A named shelf that belongs to a book case through BookCaseId and holds a collection of book
 * cells.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  using System.Collections.Generic;
  
public class BkBookShelf 
{

    /// <summary>
    /// BkBookCells starts as an empty list rather than null.
    /// </summary>
    public BkBookShelf()
    {

        this.BkBookCells = new List<BkBookCell>();

    }


    public int Id { get; set; }

    public string Name { get; set; }

    public int BookCaseId { get; set; }

    public System.DateTime DateCreated { get; set; }


    public virtual BkBookCase BookCase { get; set; }

    public virtual ICollection<BkBookCell> BkBookCells { get; set; }

}
}
