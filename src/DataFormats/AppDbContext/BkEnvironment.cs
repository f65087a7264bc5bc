/*
 * Stores a colour id and a coordinates string for a library, with its own int Id and a creation
 * time.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  
public class BkEnvironment 
{

    public int Id { get; set; }

    public int ColorId { get; set; }

    public System.Guid LibraryId { get; set; }

    public string Coordinates { get; set; }

    public System.DateTime DateCreated { get; set; }


    public virtual LibLibrary Library { get; set; }

}
}
