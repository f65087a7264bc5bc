namespace Service.Core
{
    /// <summary>
    /// Renaming a value stops matching claims in tokens issued under the old name.
    /// </summary>
    public struct JwtClaimTypeCustom
    {
        public const string Login = "login"; // Логин пользователя
        public const string LoginId = "login_id"; // Id Login пользователя
    }
}
