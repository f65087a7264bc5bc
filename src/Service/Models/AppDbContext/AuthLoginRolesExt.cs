/*
 * Holds per-login view flags for sections such as monitoring, stations, reports, users and
 * settings, plus an internal access mode switch. It is tied to one AuthLogin through LoginId and
 * the Login navigation, and AuthLogin holds a single AuthLoginRolesExt reference back.
 * AuthLoginRolesExtAutoDTO repeats the nineteen scalar properties, and its implicit operators copy
 * each of them in both directions, returning null for null input. The Login navigation is the only
 * member left out of the copy.
 */
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    public class AuthLoginRolesExt {
        /// <summary>
        /// The type has no Id of its own; LoginId is its only integer field and pairs with the
        /// Login navigation.
        /// </summary>
        public int LoginId { get; set; }
        /// <summary>
        /// Each IsView flag is a bool?, so it has three states: true, false and null. A reader must
        /// decide what null means. For example, GetValueOrDefault() turns null into false, and a
        /// test of == true is also false for null.
        /// </summary>
        public bool? IsViewMonitoring { get; set; }
        public bool? IsViewEas { get; set; }
        public bool? IsViewSafeKeepers { get; set; }
        public bool? IsViewStations { get; set; }
        public bool? IsViewSmartShelves { get; set; }
        public bool? IsViewDesktopReaders { get; set; }
        public bool? IsViewAcs { get; set; }
        public bool? IsViewLibrarian { get; set; }
        public bool? IsViewBookKeeping { get; set; }
        public bool? IsViewReports { get; set; }
        public bool? IsViewKpiAnalytic { get; set; }
        public bool? IsViewFaceDetect { get; set; }
        public bool? IsViewUsers { get; set; }
        public bool? IsViewSettings { get; set; }
        public bool? IsViewVendings { get; set; }
        public bool? IsViewSmartAssistent { get; set; }
        public bool? IsViewLibraries { get; set; }
        /// <summary>
        /// Unlike the view flags this is a plain bool, so a new instance starts as false and it can
        /// never hold null.
        /// </summary>
        public bool IsInternalAccessMode { get; set; }
        public virtual AuthLogin Login { get; set; }
    }

    public class AuthLoginRolesExtAutoDTO {        
        public int LoginId { get; set; }
        public bool? IsViewMonitoring { get; set; }
        public bool? IsViewEas { get; set; }
        public bool? IsViewSafeKeepers { get; set; }
        public bool? IsViewStations { get; set; }
        public bool? IsViewSmartShelves { get; set; }
        public bool? IsViewDesktopReaders { get; set; }
        public bool? IsViewAcs { get; set; }
        public bool? IsViewLibrarian { get; set; }
        public bool? IsViewBookKeeping { get; set; }
        public bool? IsViewReports { get; set; }
        public bool? IsViewKpiAnalytic { get; set; }
        public bool? IsViewFaceDetect { get; set; }
        public bool? IsViewUsers { get; set; }
        public bool? IsViewSettings { get; set; }
        public bool? IsViewVendings { get; set; }
        public bool? IsViewSmartAssistent { get; set; }
        public bool? IsViewLibraries { get; set; }
        public bool IsInternalAccessMode { get; set; }
        /// <summary>
        /// Null flags are copied as null, not collapsed to false, so a round trip keeps the
        /// difference between unset and false. For example, IsViewReports null and IsViewUsers
        /// false stay null and false.
        /// </summary>
        public static implicit operator AuthLoginRolesExtAutoDTO(AuthLoginRolesExt entity) {
            if (entity == null) { return null; }
            return new AuthLoginRolesExtAutoDTO() { 
                    LoginId= entity.LoginId, 
                    IsViewMonitoring= entity.IsViewMonitoring, 
                    IsViewEas= entity.IsViewEas, 
                    IsViewSafeKeepers= entity.IsViewSafeKeepers, 
                    IsViewStations= entity.IsViewStations, 
                    IsViewSmartShelves= entity.IsViewSmartShelves, 
                    IsViewDesktopReaders= entity.IsViewDesktopReaders, 
                    IsViewAcs= entity.IsViewAcs, 
                    IsViewLibrarian= entity.IsViewLibrarian, 
                    IsViewBookKeeping= entity.IsViewBookKeeping, 
                    IsViewReports= entity.IsViewReports, 
                    IsViewKpiAnalytic= entity.IsViewKpiAnalytic, 
                    IsViewFaceDetect= entity.IsViewFaceDetect, 
                    IsViewUsers= entity.IsViewUsers, 
                    IsViewSettings= entity.IsViewSettings, 
                    IsViewVendings= entity.IsViewVendings, 
                    IsViewSmartAssistent= entity.IsViewSmartAssistent, 
                    IsViewLibraries= entity.IsViewLibraries, 
                    IsInternalAccessMode= entity.IsInternalAccessMode
            };
        }

        /// <summary>
        /// The resulting entity has Login null because the DTO carries only LoginId; code that
        /// needs the login object has to obtain it separately.
        /// </summary>
        public static implicit operator AuthLoginRolesExt(AuthLoginRolesExtAutoDTO entity) {
            if (entity == null) { return null; }
            return new AuthLoginRolesExt() { 
                    LoginId = entity.LoginId, 
                    IsViewMonitoring = entity.IsViewMonitoring, 
                    IsViewEas = entity.IsViewEas, 
                    IsViewSafeKeepers = entity.IsViewSafeKeepers, 
                    IsViewStations = entity.IsViewStations, 
                    IsViewSmartShelves = entity.IsViewSmartShelves, 
                    IsViewDesktopReaders = entity.IsViewDesktopReaders, 
                    IsViewAcs = entity.IsViewAcs, 
                    IsViewLibrarian = entity.IsViewLibrarian, 
                    IsViewBookKeeping = entity.IsViewBookKeeping, 
                    IsViewReports = entity.IsViewReports, 
                    IsViewKpiAnalytic = entity.IsViewKpiAnalytic, 
                    IsViewFaceDetect = entity.IsViewFaceDetect, 
                    IsViewUsers = entity.IsViewUsers, 
                    IsViewSettings = entity.IsViewSettings, 
                    IsViewVendings = entity.IsViewVendings, 
                    IsViewSmartAssistent = entity.IsViewSmartAssistent, 
                    IsViewLibraries = entity.IsViewLibraries, 
                    IsInternalAccessMode = entity.IsInternalAccessMode
            };
        }
    }
}
