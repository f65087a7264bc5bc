/*
 * A cache row tying a book code string to a library, with creation and last-update times, an
 * optional check time and a check flag.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  
public class BkBooksCache 
{

    public string BookCode { get; set; }

    public System.Guid LibraryId { get; set; }

    public System.DateTime DateCreated { get; set; }

    public System.DateTime DateLastUpdate { get; set; }

    public Nullable<System.DateTime> DateChecked { get; set; }

    public bool IsChecked { get; set; }


    public virtual LibLibrary Library { get; set; }

}
}
