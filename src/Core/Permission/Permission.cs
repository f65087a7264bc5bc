/*
 * Enforces role-based access as an MVC authorization attribute. The constructor splits the listed
 * roles into plain roles and roles found in UserService.RolesWithSub. OnAuthorization reads the
 * caller's UserContext and requires every plain role. It then checks each sub-role against a
 * numeric id taken from the query string or, failing that, from the request body kept in
 * HttpContext.Items["BufferedRequestBody"]. A missing user ends in 401 and a failed check ends in
 * 403.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.AspNetCore.Mvc.Filters;
using Service.Core.Storage;
using System.Text.Json;

namespace Service.Core.Permission;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public class PermissionAttribute : Attribute, IAuthorizationFilter
{
    private readonly IList<Role> _roles;
    private readonly IList<Role> _rolesSub;

    public PermissionAttribute(params Role[] roles)
    {
        _roles = roles.Where(r => !UserService.RolesWithSub.Contains(r)).ToArray();
        _rolesSub = roles.Where(r => UserService.RolesWithSub.Contains(r)).ToArray();
    }

    /// <summary>
    /// Role.Any admits any user. Otherwise every listed plain role is required: for [Permission(A,
    /// B)], a user holding only A scores 1 of 2 and fails. An empty plain list passes, because 0 ==
    /// 0.
    /// </summary>
    private bool CheckRoles(UserContext user)
    {
        if (user != null && _roles.Contains(Role.Any))
        {
            return true;
        }

        var rolesAccepted = 0;
        var rolesUser = user.GetRoles();
        foreach (var r in _roles)
        {
            if (rolesUser.Contains((int)r))
            {
                rolesAccepted++;
            }
        }

        return rolesAccepted == _roles.Count;
    }

    private async Task<bool> CheckSubRoles(UserContext user, HttpContext context)
    {
        if (_rolesSub.Count == 0)
        {
            return true;
        }

        var rolesAccepted = 0;
        int passedParams = 0;

        var rolesSubUser = user.GetSubRoles();
        foreach (var r in _rolesSub)
        {
            var rName = r.ToString();
            // The query key is the enum member name, so a sub-role named X is read from ?X=5.
            string strSubValue = context.Request.Query[rName].ToString();
            if (strSubValue.Length > 0)
            {
                if (!int.TryParse(strSubValue, out int sub)) return false;
                passedParams++;
                if (!rolesSubUser.ContainsKey((int)r)) return false; // нельзя одни параметры принимать, а другие, которых нет в роли - запрет
                var permissForUser = rolesSubUser[((int)r)];
                // The value passes if the user's set for that role holds -1, holds the exact id,
                // or if the id is negative. With the set {3, 5}, ?X=5 passes and ?X=4 does not.
                if (permissForUser.Contains(-1) || permissForUser.Contains(sub) || sub < 0) // -1 => admin
                {
                    rolesAccepted++;
                }
            }
        }

        if (rolesAccepted == _rolesSub.Count)
        {
            return true; // параметры в запросах были и они верны
        }

        // Every sub-role had a query value but at least one was refused, so the body is not
        // consulted.
        if (passedParams == _rolesSub.Count)
        {
            return false; // параметры были, но они не верны
        }

        // параметров в запросе не было, нужно посмотреть тело запроса.  
        var strBody = (context.Items["BufferedRequestBody"] as string).ToLower();
        // Reached only when some sub-role had no query value. Accepted counts from the query stage
        // carry over. The body was lowercased, so JSON keys are matched against lowercased role
        // names.
        if (strBody.Length > 0)
        {
            // A body that is a bare number, such as "5", can settle a single sub-role on its own.
            if (_rolesSub.Count == 1) // для одной роли тело может быть простым числом
            {
                bool parsed = int.TryParse(strBody, out var sub);
                if (parsed == true && rolesSubUser.ContainsKey((int)_rolesSub[0]))
                {
                    var permissForUser = rolesSubUser[((int)_rolesSub[0])];
                    if (permissForUser.Contains(-1) || permissForUser.Contains(sub) || sub < 0)
                    {
                        return true;
                    }
                }
            }

            try // тело может быть json со свойством который по имени ролям
            {
                // Any exception in this block is swallowed by the empty catch and leaves the count
                // as it was. This includes int.Parse on a non-numeric value and a role that is
                // absent from the user's map.
                var dto = JsonSerializer.Deserialize<Dictionary<string, object>>(strBody); 
                foreach (var r in _rolesSub)
                {
                    var rName = r.ToString().ToLower();
                    if (dto != null && dto.ContainsKey(rName))
                    {    
                        string strSubValue = dto[rName].ToString();
                        int sub = int.Parse(strSubValue);

                        var permissForUser = rolesSubUser[((int)r)];
                        // Unlike the query path, a negative id in the body is not accepted on its
                        // own.
                        if (permissForUser.Contains(-1) || permissForUser.Contains(sub))
                        {
                            rolesAccepted++;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        return rolesAccepted == _rolesSub.Count;
    }

    // Code for AuthorizationFilter ========================================================
    public async void OnAuthorization(AuthorizationFilterContext context)
    {
        // Endpoints marked AllowAnonymous skip all checks.
        bool isAllowAnonymous = context.ActionDescriptor.EndpointMetadata.OfType<Microsoft.AspNetCore.Authorization.AllowAnonymousAttribute>().Any();
        if (isAllowAnonymous)
        {
            return;
        }

        bool isRoleCkeckFailed = false;

        UserContext user = UserService.UserContextRead(context.HttpContext);
        if (user != null)
        {
            bool rolesSucceed = CheckRoles(user);
            var subRolesSucceed = await CheckSubRoles(user, context.HttpContext);
            if (rolesSucceed && subRolesSucceed)
            {
                return;
            }
            isRoleCkeckFailed = true;
        }

        SetUnauthorizedResult(context, isRoleCkeckFailed);
    }

    private static void SetUnauthorizedResult(AuthorizationFilterContext context, bool isRoleCkeckFailed)
    {
        context.Result = new JsonResult(new MessageResponse<string>("Unauthorized"))
        {
            StatusCode = isRoleCkeckFailed ? StatusCodes.Status403Forbidden : StatusCodes.Status401Unauthorized
        };
    }
}
