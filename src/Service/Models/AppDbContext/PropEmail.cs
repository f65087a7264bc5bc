/*
 * Per-login e-mail sending settings: an on/off switch, SMTP server address and optional port,
 * sender address, login and password, an SSL flag, the subject text and the AuthLogin reference.
 */
namespace Service.Models.AppDbContext;

public partial class PropEmail
{
    public int LoginId { get; set; }

    public bool IsUseEmailSender { get; set; }

    public string SmtpServerAddress { get; set; } = null!;

    public int? SmtpServerPort { get; set; }

    public string SenderAddress { get; set; } = null!;

    public bool IsUseSsl { get; set; }

    public string SenderLogin { get; set; } = null!;

    public string SenderPassword { get; set; } = null!;

    public string EmailSubject { get; set; } = null!;

    public virtual AuthLogin Login { get; set; } = null!;
}
