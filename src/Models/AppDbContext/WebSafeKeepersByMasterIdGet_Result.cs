using System;

namespace Service.Models.AppDbContext;

/// <summary>
/// Разрешенные для оператора киоски RFID ячеек
/// </summary>
public partial class WebSafeKeepersByMasterIdGet_Result
{
    public Guid? SafeKeeperID { get; set; }

    public string? SafeKeeperName { get; set; }

    public bool? IsAllow { get; set; }
}
