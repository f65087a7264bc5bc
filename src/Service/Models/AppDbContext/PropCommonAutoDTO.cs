/*
 * Converts PropCommon to and from a DTO of its six scalar fields, without the Login reference. The
 * implicit operators map null to null and otherwise fill a new object.
 */
namespace Service.Models.AppDbContext
{
    public class PropCommonAutoDTO
    {
        public int LoginId { get; set; }
        public bool IsUseSendChar { get; set; }
        public bool IsUseEasAlarms { get; set; }
        public bool IsIgnoreDmCardType { get; set; }
        /// <summary>
        /// ReceiptWidth is a nullable double copied as is: null stays null, and a value like 58.5
        /// arrives unrounded.
        /// </summary>
        public double? ReceiptWidth { get; set; }
        public bool IsUseEas { get; set; }
        public static implicit operator PropCommonAutoDTO(PropCommon entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new PropCommonAutoDTO
            {
                LoginId = entity.LoginId,
                IsUseSendChar = entity.IsUseSendChar,
                IsUseEasAlarms = entity.IsUseEasAlarms,
                IsIgnoreDmCardType = entity.IsIgnoreDmCardType,
                ReceiptWidth = entity.ReceiptWidth,
                IsUseEas = entity.IsUseEas,
            };
        }

        /// <summary>
        /// The PropCommon built from a DTO has Login set to null by its initializer, with LoginId
        /// as the only link.
        /// </summary>
        public static implicit operator PropCommon(PropCommonAutoDTO entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new PropCommon
            {
                LoginId = entity.LoginId,
                IsUseSendChar = entity.IsUseSendChar,
                IsUseEasAlarms = entity.IsUseEasAlarms,
                IsIgnoreDmCardType = entity.IsIgnoreDmCardType,
                ReceiptWidth = entity.ReceiptWidth,
                IsUseEas = entity.IsUseEas,
            };
        }
    }
}
