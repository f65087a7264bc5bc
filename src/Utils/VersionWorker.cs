using Service.Controllers.Web.Base.Models;

namespace Service.Utils.License
{
    /// <summary>
    /// Лицензия владельца: сохранённая версия (owners.version) — битовая маска модулей,
    /// бит N включает N-й флаг ModulesAccessDTO в порядке объявления (бит 0 — читатели ... бит 14 — умный помощник).
    /// Версия 0 (по умолчанию) не включает ни одного модуля.
    /// </summary>
    public static class VersionWorker
    {
        public static ModulesAccessDTO CheckVersion(int version, Guid ownerId)
        {
            bool Bit(int n) => (version & (1 << n)) != 0;
            return new ModulesAccessDTO
            {
                IsReadersEnabled = Bit(0),
                IsGatesEnabled = Bit(1),
                IsMonitoringEnabled = Bit(2),
                IsSafeKeeperEnabled = Bit(3),
                IsLibrarianEnabled = Bit(4),
                IsDesktopReadersEnabled = Bit(5),
                IsStationsEnabled = Bit(6),
                IsACSEnabled = Bit(7),
                IsSmartShelvesEnabled = Bit(8),
                IsFaceDetectEnabled = Bit(9),
                IsBookKeepingEnabled = Bit(10),
                IsPersonalActivityEnabled = Bit(11),
                IsReportsEnabled = Bit(12),
                IsVendingsEnabled = Bit(13),
                IsSmartAssistantEnabled = Bit(14),
            };
        }
    }
}
