/*
 * A row holding one int, HourValue, and nothing else.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
public class DirHoursDay 
{

    public int HourValue { get; set; }

}
}
