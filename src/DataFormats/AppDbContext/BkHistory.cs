/*
 * One history entry linking a book, a book cell and an inventory state, with a creation time and
 * an optional executor login.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  
public class BkHistory 
{

    public int Id { get; set; }

    public System.DateTime DateCreated { get; set; }

    public int BookId { get; set; }

    public int InvStateId { get; set; }

    /// <summary>
    /// Null when no executor is recorded.
    /// </summary>
    public Nullable<int> ExecutorId { get; set; }

    public System.Guid BookCellId { get; set; }


    public virtual LibBook Book { get; set; }

    public virtual BkBookCell BookCell { get; set; }

    public virtual AuthLogin Executor { get; set; }

    public virtual BkBookInvState InvState { get; set; }

}
}
