/*
 * A named inventory state with an int Id, together with the history entries that refer to it.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System.Collections.Generic;
  
public class BkBookInvState 
{

    public BkBookInvState()
    {

        this.BkHistories = new List<BkHistory>();

    }


    public int Id { get; set; }

    public string Name { get; set; }


    public virtual ICollection<BkHistory> BkHistories { get; set; }

}
}
