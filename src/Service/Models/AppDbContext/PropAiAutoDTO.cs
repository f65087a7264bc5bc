/*
 * Maps PropAi to and from a DTO with the same seventeen fields through two implicit operators.
 * Each operator returns null for null input and otherwise builds a new object, copying every field
 * one to one with no conversion, defaulting or validation.
 */
namespace Service.Models.AppDbContext
{
    public class PropAiAutoDTO
    {
        public int LoginId { get; set; }
        public string ServerAddress { get; set; }
        /// <summary>
        /// ServerPort is the only nullable value-type field. A null port stays null through both
        /// conversions instead of becoming 0.
        /// </summary>
        public int? ServerPort { get; set; }
        public string ServerLogin { get; set; }
        public string ServerPassword { get; set; }
        /// <summary>
        /// DaysToReturnCount is copied as given, so 14 stays 14, and zero or a negative number also
        /// passes through, since no range check happens here.
        /// </summary>
        public int DaysToReturnCount { get; set; }
        public string BooksDb { get; set; }
        public string LocationCode { get; set; }
        public string InstitutionId { get; set; }
        public bool IsAgeControlEnabled { get; set; }
        public bool IsOnlyOneProlong { get; set; }
        public bool IsCheckDebts { get; set; }
        /// <summary>
        /// IsCheckDebts, IsAllowTakeIfDebts and IsAllowReturnIfDebts are independent bools here.
        /// This mapping does not relate them, so any combination round-trips as set.
        /// </summary>
        public bool IsAllowTakeIfDebts { get; set; }
        public bool IsAllowReturnIfDebts { get; set; }
        public bool IsAuthRequired { get; set; }
        public bool IsUseFileLog { get; set; }
        public bool IsUseSip2 { get; set; }
        public static implicit operator PropAiAutoDTO(PropAi entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new PropAiAutoDTO
            {
                LoginId = entity.LoginId,
                ServerAddress = entity.ServerAddress,
                ServerPort = entity.ServerPort,
                ServerLogin = entity.ServerLogin,
                ServerPassword = entity.ServerPassword,
                DaysToReturnCount = entity.DaysToReturnCount,
                BooksDb = entity.BooksDb,
                LocationCode = entity.LocationCode,
                InstitutionId = entity.InstitutionId,
                IsAgeControlEnabled = entity.IsAgeControlEnabled,
                IsOnlyOneProlong = entity.IsOnlyOneProlong,
                IsCheckDebts = entity.IsCheckDebts,
                IsAllowTakeIfDebts = entity.IsAllowTakeIfDebts,
                IsAllowReturnIfDebts = entity.IsAllowReturnIfDebts,
                IsAuthRequired = entity.IsAuthRequired,
                IsUseFileLog = entity.IsUseFileLog,
                IsUseSip2 = entity.IsUseSip2,
            };
        }

        /// <summary>
        /// Building PropAi from the DTO sets all seventeen properties. A DTO left at its defaults
        /// yields false switches, a 0 count and null strings on the entity.
        /// </summary>
        public static implicit operator PropAi(PropAiAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new PropAi
            {
                LoginId = entity.LoginId,
                ServerAddress = entity.ServerAddress,
                ServerPort = entity.ServerPort,
                ServerLogin = entity.ServerLogin,
                ServerPassword = entity.ServerPassword,
                DaysToReturnCount = entity.DaysToReturnCount,
                BooksDb = entity.BooksDb,
                LocationCode = entity.LocationCode,
                InstitutionId = entity.InstitutionId,
                IsAgeControlEnabled = entity.IsAgeControlEnabled,
                IsOnlyOneProlong = entity.IsOnlyOneProlong,
                IsCheckDebts = entity.IsCheckDebts,
                IsAllowTakeIfDebts = entity.IsAllowTakeIfDebts,
                IsAllowReturnIfDebts = entity.IsAllowReturnIfDebts,
                IsAuthRequired = entity.IsAuthRequired,
                IsUseFileLog = entity.IsUseFileLog,
                IsUseSip2 = entity.IsUseSip2,
            };
        }
    }
}
