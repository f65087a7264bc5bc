/*
 * Reports which modules are switched on, with one boolean flag per module. Every flag starts as
 * false, since the empty constructor assigns nothing.
 */
namespace Service.Controllers.Web.Base.Models
{
    public class ModulesAccessDTO
    {
        /// <summary>
        /// Lets callers create the object empty and then turn on the flags they need through the
        /// setters.
        /// </summary>
        public ModulesAccessDTO() { }
        public bool IsReadersEnabled { get; set; }
        public bool IsGatesEnabled { get; set; }
        public bool IsMonitoringEnabled { get; set; }
        public bool IsSafeKeeperEnabled { get; set; }
        public bool IsLibrarianEnabled { get; set; }
        public bool IsDesktopReadersEnabled { get; set; }
        public bool IsStationsEnabled { get; set; }
        public bool IsACSEnabled { get; set; }
        public bool IsSmartShelvesEnabled { get; set; }
        public bool IsFaceDetectEnabled { get; set; }
        public bool IsBookKeepingEnabled { get; set; }
        public bool IsPersonalActivityEnabled { get; set; }
        public bool IsReportsEnabled { get; set; }
        public bool IsVendingsEnabled { get; set; }
        public bool IsSmartAssistantEnabled { get; set; }
    }
}
