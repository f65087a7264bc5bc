/*
 * A row holding one DateTime, DayValue, and nothing else.
 */
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext
{
  using System;
  
public class DirDay 
{

    public System.DateTime DayValue { get; set; }

}
}
