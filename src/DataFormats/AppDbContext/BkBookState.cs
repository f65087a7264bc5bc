/*
 * A named book state with an int Id, together with the books linked to it through BkBooks.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System.Collections.Generic;
  
public class BkBookState 
{

    public BkBookState()
    {

        this.BkBooks = new List<BkBook>();

    }


    public int Id { get; set; }

    public string Name { get; set; }


    public virtual ICollection<BkBook> BkBooks { get; set; }

}
}
