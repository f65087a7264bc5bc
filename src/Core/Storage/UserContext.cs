/*
 * Builds the security context of one login from the database. It takes a login id directly or from
 * the LoginId claim of a JWT, loads the AuthLogin row and its roles, then builds the JwtTokenUser.
 * Roles holds plain role ids. SubRoles maps a role id to its allowed sub-ids, where -1 stands for
 * all of them. Holding Role.SA grants every role. Role sets are replaced under a lock on the
 * instance.
 */
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using Service.Core.Permission;
using Service.Models.AppDbContext;

namespace Service.Core.Storage;

public class UserContext
{
    public int LoginID;
    public Guid OwnerID;
    public AuthLogin User;
    public JwtTokenUser UserJwt;
    private HashSet<int> Roles;
    private Dictionary<int, HashSet<int>> SubRoles;

    public UserService UserService;
    private AppDbContext AppDbContext { get; set; }

    /// <summary>
    /// Возвращает смещение для текущего пользователя
    /// </summary>
    public int TimeZoneOffset;

    /// <summary>
    /// Computed once, when the type is first used: the host's current UTC offset in minutes, for
    /// example 180 for UTC+3.
    /// </summary>
    public static double ServiceTimzoneOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes;

    /// <summary>
    /// Логирование зависит от настройки сервиса
    /// </summary>
    public bool IsLoggingEnabled => UserService.AppSettings.IsUserActionsLoggingEnabled;

    #region ConstructorOnCreateUser    
    private void FillUserData()
    {
        OwnerID = User.OwnerId;
        LoginID = User.Id;
    }

    private void InitializeUser(int loginId, UserService userService)
    {
        this.UserService = userService;
        AppDbContext = userService.GetAppDbContext();
        LoginId = loginId;

        User = AppDbContext.AuthLogins.FirstOrDefault(x => x.Id == loginId);
    }

    /// <summary>
    /// InitializeUser overwrites the initial 600 before any role query reads it.
    /// </summary>
    public int LoginId = 600;

    private void InitializeJwtTokenUser()
    {
        UserJwt = new JwtTokenUser
        {
            Id = LoginId,
            Login = User.Login,
        };
    }

    #endregion

    /// <summary>
    /// Order matters. InitializeUser sets LoginId and AppDbContext, which ReloadRoles queries, and
    /// User, which InitializeJwtTokenUser and FillUserData read.
    /// </summary>
    public UserContext(int loginId, UserService userService)
    {
        InitializeUser(loginId, userService);
        ReloadRoles();
        InitializeJwtTokenUser();

        UserContextPartial(loginId, userService);
    }

    public UserContext(JwtSecurityToken jwtToken, UserService userService)
    {
        // First throws if the token has no LoginId claim, and int.Parse throws on a non-numeric
        // value.
        int loginId = int.Parse(jwtToken.Claims.First(x => x.Type == JwtClaimTypeCustom.LoginId).Value);
        InitializeUser(loginId, userService);
        ReloadRoles();
        InitializeJwtTokenUser();

        UserContextPartial(jwtToken, userService);
    }

    private void UserContextPartial(int loginId, UserService userService)
    {
        FillUserData();
    }

    private void UserContextPartial(JwtSecurityToken jwtToken, UserService userService)
    {
        FillUserData();
    }

    /// <summary>
    /// Returns the stored set itself, not a copy. A later ReloadRoles swaps in a new set rather
    /// than changing this one.
    /// </summary>
    public HashSet<int> GetRoles()
    {
        lock (this)
        {
            return Roles;
        }
    }

    public Dictionary<int, HashSet<int>> GetSubRoles()
    {
        lock (this)
        {
            return SubRoles;
        }
    }

    private void ReloadRoles()
    {
        lock (this)
        {
            Roles = AppDbContext.AuthLoginRoles.Where(x => x.LoginId == LoginId && !x.RoleType.HasSubRole)
                .Select(x => x.RoleTypeId).ToHashSet();

            // For SA the SubRoles query is skipped, and GrantAllRoles fills both collections
            // instead.
            if (HasSuperAdminInRoles())
            {
                GrantAllRoles();
                return;
            }

            // Grouping runs in memory after AsEnumerable. For example, rows (7, 2) and (7, 4) give
            // SubRoles {7: {2, 4}}.
            SubRoles = AppDbContext.AuthLoginRoles.Where(x => x.LoginId == LoginId && x.RoleType.HasSubRole)
                .AsEnumerable().GroupBy(x => x.RoleTypeId)
                .ToDictionary(x => x.Key, x => x.Select(a => a.RoleSubId).ToHashSet());
        }
    }

    public void ReloadRoles(int loginId)
    {
        if (loginId == LoginId)
        {
            ReloadRoles();
        }
        else
        {
            // The other login's context comes from UserService. If none is held, nothing is
            // refreshed.
            UserContext user = UserService.GetUserContext(loginId);
            if (user == null)
            {
                return;
            }
            lock (user)
            {
                user.ReloadRoles();
            }
        }
    }

    public bool HasRole(int roleTypeID, int roleSubID = -1)
    {
        if (!UserService.RolesWithSub.Contains((Role)roleTypeID))
        {
            return Roles.Contains(roleTypeID);
        }

        // With SubRoles {7: {2}}, HasRole(7, 2) is true and HasRole(7, 3) is false. The default
        // sub-id of -1 matches only a set that holds -1.
        return SubRoles.ContainsKey(roleTypeID)
               && (SubRoles[roleTypeID].Contains(roleSubID) || SubRoles[roleTypeID].Contains(-1));
    }

    private bool HasSuperAdminInRoles()
    {
        return Roles.Contains((int)Role.SA);
    }

    private void GrantAllRoles()
    {
        SubRoles = new Dictionary<int, HashSet<int>>();

        // Each Role value goes to exactly one place: roles in RolesWithSub get the all-ids set
        // {-1}, and the rest join Roles.
        foreach (int currentRole in Enum.GetValues(typeof(Role)))
        {
            if (UserService.RolesWithSub.Contains((Role)currentRole))
            {
                SubRoles.Add(currentRole, new HashSet<int> { -1 });
            }
            else
            {
                Roles.Add(currentRole);
            }
        }
    }

    /// <summary>
    /// Возвращает дату и время относительно даты запроса пользователя
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    public DateTime GetClientDateTime(DateTime dateTime)
    {
        // Shifts the time by the client offset minus UserService.ServiceTimezoneOffset. With 180
        // and 60 minutes, the time moves forward 120 minutes.
        var minutesRecalc = TimeZoneOffset - UserService.ServiceTimezoneOffset;
        return dateTime.AddMinutes(minutesRecalc);
    }

    /// <summary>
    /// Возвращает текущую дату и время относительно даты запроса пользователя
    /// </summary>
    /// <returns></returns>
    public DateTime GetClientDateTime()
    {
        return GetClientDateTime(DateTime.Now);
    }

}
