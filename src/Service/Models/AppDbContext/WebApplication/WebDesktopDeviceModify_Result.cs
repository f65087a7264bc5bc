/*
 * Wraps a single nullable Guid, NewId, with no other members.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebDesktopDeviceModify_Result
    {
        public Guid? NewId { get; set; }

    }
}
