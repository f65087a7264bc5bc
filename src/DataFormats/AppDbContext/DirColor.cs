/*
 * A colour entry with an int Id and a ColorHtml string.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
public class DirColor 
{

    public int Id { get; set; }

    public string ColorHtml { get; set; }

}
}
