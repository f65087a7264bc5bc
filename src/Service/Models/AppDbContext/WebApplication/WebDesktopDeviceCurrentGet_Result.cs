/*
 * Holds two strings, LibraryName and WorkplaceName, and nothing else.
 */
namespace Service.Models.AppDbContext
{
    public class WebDesktopDeviceCurrentGet_Result
    {
        public string LibraryName { get; set; }

        public string WorkplaceName { get; set; }

    }
}
