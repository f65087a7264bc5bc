/*
 * Declares plain data-holder classes, each a flat set of public read-write auto-properties with no
 * methods, constructors, base classes or validation. Every value-type property is nullable, so an
 * instance created with new starts with every property null, and any code reading one must handle
 * null field by field. The classes hold no references to one another and relate only through
 * repeated property types and values, such as the Guid? identifiers used across the gate, station,
 * device and safe keeper classes. Several classes repeat the same property set under different
 * type names, so moving data between them means copying each property.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Service.Models.AppDbContext
{
    /// <summary>
    /// GateID has the same Guid? type as ID in LasMonGatesGet_Result and GateID in the other gate
    /// classes, so rows can be matched by value. With lifted equality, a null GateID compares equal
    /// only to another null and never to a real gate id.
    /// </summary>
    public class LasMonGateAlarmGet_Result
    {
        public int? ID { get; set; }
        public Guid? GateID { get; set; }
        public string Name { get; set; }
        public string UID { get; set; }
        public string BookName { get; set; }
        public DateTime? DateValue { get; set; }
    }

    /// <summary>
    /// AlarmsCount is long?, but the counter values in the next class are int?. In C# a lifted sum
    /// such as AlarmsCount + ValueIn widens the int and gives null if either side is null, not
    /// zero.
    /// </summary>
    public class LasMonGateAlarmsGet_Result
    {
        public DateTime? Date { get; set; }
        public long? AlarmsCount { get; set; }
    }

    public class LasMonGateCountersGet_Result
    {
        public DateTime? Date { get; set; }
        /// <summary>
        /// ValueIn and ValueOut are separate nullable counts. For example, 12 in and 5 out gives a
        /// net of 7. If either value is null, the lifted subtraction gives null instead of a
        /// number.
        /// </summary>
        public int? ValueIn { get; set; }
        public int? ValueOut { get; set; }
    }

    /// <summary>
    /// Each row holds the numeric EventID and EventTypeID next to their text names, so display code
    /// can show the names without a lookup. Nothing here checks that a name matches its id.
    /// </summary>
    public class LasMonGateDataGet_Result
    {
        public int? ID { get; set; }
        public Guid? GateID { get; set; }
        public DateTime? DateValue { get; set; }
        public int? EventID { get; set; }
        public string EventName { get; set; }
        public int? EventTypeID { get; set; }
        public string EventTypeName { get; set; }
        public int? Count { get; set; }
    }

    /// <summary>
    /// IsBook is a three-state bool?: true, false or null. A plain if (IsBook) does not compile,
    /// and a test written as IsBook == true treats null the same as false.
    /// </summary>
    public class LasMonGateEasEventsGet_Result
    {
        public int? ID { get; set; }
        public Guid? GateID { get; set; }
        public DateTime? DateValue { get; set; }
        public string UID { get; set; }
        public string BookName { get; set; }
        public string BookCode { get; set; }
        public bool? IsBook { get; set; }
    }

    /// <summary>
    /// Each row carries two endpoints, IP/Port and CounterIP/CounterPort, and each has its own
    /// online value, so the two can report different states.
    /// </summary>
    public class LasMonGatesGet_Result
    {
        public Guid? ID { get; set; }
        public string Name { get; set; }
        public string IP { get; set; }
        public int? Port { get; set; }
        public int? TypeID { get; set; }
        public int? CFGTypeID { get; set; }
        public string TypeName { get; set; }
        public string CFGTypeName { get; set; }
        public DateTime? LastUpdate { get; set; }
        /// <summary>
        /// IsOnline and IsCounterOnline are int?, not bool?, so checks compare against numbers.
        /// This class does not reject any integer value.
        /// </summary>
        public int? IsOnline { get; set; }
        public Guid? LibraryID { get; set; }
        public string CounterName { get; set; }
        public string CounterIP { get; set; }
        public int? CounterPort { get; set; }
        public int? IsCounterOnline { get; set; }
    }

    /// <summary>
    /// The four properties use the same names and types as TypeID, TypeName, CFGTypeID and
    /// CFGTypeName in LasMonGatesGet_Result, so values can be copied across one-to-one by name.
    /// </summary>
    public class LasMonGatesTypesGet_Result
    {
        public int? TypeID { get; set; }
        public string TypeName { get; set; }
        public int? CFGTypeID { get; set; }
        public string CFGTypeName { get; set; }
    }

    public class LasMonServicesGet_Result
    {
        public int? ID { get; set; }
        public int? TypeID { get; set; }
        public string TypeName { get; set; }
        public int? IsOnline { get; set; }
        /// <summary>
        /// Version is a string, so ordinal sorting compares characters, not numbers. For example,
        /// "10" sorts before "9" because '1' comes before '9'.
        /// </summary>
        public string Version { get; set; }
        public Guid? LibraryID { get; set; }
        public string LibraryName { get; set; }
    }

    public class LasMonStationBannerAddModify_Result
    {
        /// <summary>
        /// The property is spelled NewID here and in LasRdrReaderModify_Result, but NewId in the
        /// LasSk modify classes. C# names are case-sensitive, so code reading these must use each
        /// class's exact spelling.
        /// </summary>
        public int? NewID { get; set; }
    }

    public class LasMonStationBannersGet_Result
    {
        public int? ID { get; set; }
        public string Name { get; set; }
        public DateTime? DateCreated { get; set; }
        /// <summary>
        /// PeriodFrom and PeriodTo are both nullable and nothing enforces PeriodFrom &lt;=
        /// PeriodTo, so code checking whether a date falls in the period must handle a missing end
        /// and a reversed pair.
        /// </summary>
        public DateTime? PeriodFrom { get; set; }
        public DateTime? PeriodTo { get; set; }
        public int? Interval { get; set; }
        /// <summary>
        /// Image is null when no bytes were set. IsDeleted and IsEnabled are two independent flags,
        /// so a row can carry any combination of them, including nulls.
        /// </summary>
        public byte[] Image { get; set; }
        public int? LoginID { get; set; }
        public bool? IsDeleted { get; set; }
        public string LoginName { get; set; }
        public bool? IsEnabled { get; set; }
    }

    public class LasMonStationDataGet_Result
    {
        public int? ID { get; set; }
        public Guid? StationID { get; set; }
        /// <summary>
        /// This class names its timestamp DateEvent, while the gate classes use DateValue. Date
        /// filters written for one class cannot reuse the other class's property name.
        /// </summary>
        public DateTime? DateEvent { get; set; }
        public int? EventID { get; set; }
        public string EventName { get; set; }
        public int? EventTypeID { get; set; }
        public string EventTypeName { get; set; }
        public string Message { get; set; }
        public int? Count { get; set; }
        public string UserCode { get; set; }
        public int? PairID { get; set; }
    }

    public class LasMonStationEventStatsGet_Result
    {
        /// <summary>
        /// Totals are long? while averages and percentages are int?, so fractional values cannot be
        /// held. For example, 2 successful logins out of 3 can only appear in LoginSuccessPercent
        /// as a whole number such as 66 or 67, never as 66.67.
        /// </summary>
        public int? AvgSessionDurationSec { get; set; }
        public long? SessionCount { get; set; }
        public long? ReadersCount { get; set; }
        public long? ReaderDeclineCount { get; set; }
        public long? ReaderAccountCount { get; set; }
        public long? BookBorrowCount { get; set; }
        public long? BookReturnCount { get; set; }
        public long? BookRenewCount { get; set; }
        public long? PrintCount { get; set; }
        public long? RateCount { get; set; }
        public long? BooksPutCount { get; set; }
        public int? AvgBookBorrowCountDay { get; set; }
        public int? AvgBookReturnCountDay { get; set; }
        public int? AvgReadersCountDay { get; set; }
        public int? AvgBooksPutDay { get; set; }
        public int? AvgRateCountDay { get; set; }
        public int? RenewCountByAccountPercent { get; set; }
        public int? PrintCountBySessionPercent { get; set; }
        public int? LoginSuccessPercent { get; set; }
    }

    /// <summary>
    /// Same nine properties with the same types and names as LasMonVendingsEventsHistoryGet_Result
    /// below. The two are still distinct types, so neither can be assigned to the other.
    /// </summary>
    public class LasMonStationsEventsHistoryGet_Result
    {
        public int? ID { get; set; }
        public DateTime? DateEvent { get; set; }
        public Guid? StationID { get; set; }
        public string StationName { get; set; }
        public int? EventID { get; set; }
        public string EventName { get; set; }
        public string Message { get; set; }
        public string UserCode { get; set; }
        public string UserName { get; set; }
    }

    public class LasMonStationsForBannersGet_Result
    {
        public Guid? ID { get; set; }
        public string StationName { get; set; }
        /// <summary>
        /// IsChecked is per station row and nullable. A test written as IsChecked == true treats a
        /// null value as unchecked.
        /// </summary>
        public bool? IsChecked { get; set; }
    }

    public class LasMonStationsGet_Result
    {
        public Guid? ID { get; set; }
        public string Name { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? LastUpdate { get; set; }
        public int? IsOnline { get; set; }
        public string SN { get; set; }
        public int? TypeID { get; set; }
        public string TypeName { get; set; }
        public Guid? LibraryID { get; set; }
        /// <summary>
        /// The six Is...Ok values are int? like IsOnline, so each device part is tested by numeric
        /// comparison, and a null value carries no reading for that part.
        /// </summary>
        public int? IsReaderOk { get; set; }
        public int? IsCardReaderOk { get; set; }
        public int? IsPrinterOk { get; set; }
        public int? IsABISOk { get; set; }
        public int? IsControllerOk { get; set; }
        public int? IsConveyorOk { get; set; }
    }

    public class LasMonVendingsEventsHistoryGet_Result
    {
        public int? ID { get; set; }
        public DateTime? DateEvent { get; set; }
        public Guid? StationID { get; set; }
        public string StationName { get; set; }
        public int? EventID { get; set; }
        public string EventName { get; set; }
        public string Message { get; set; }
        public string UserCode { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>
    /// Carries the reader photo as a byte array. The next class drops Photo and renames ID and Name
    /// to ReaderID and ReaderName, so mapping between the two needs explicit assignments.
    /// </summary>
    public class LasRdrReaderInfoGet_Result
    {
        public int? ID { get; set; }
        public DateTime? DateCreated { get; set; }
        public string Name { get; set; }
        public string AbisCode { get; set; }
        public string RFIDCode { get; set; }
        public string SerialNumber { get; set; }
        public string Email { get; set; }
        public byte[] Photo { get; set; }
    }

    public class LasRdrReaderInfoWithoutPhotoGet_Result
    {
        public int? ReaderID { get; set; }
        public DateTime? DateCreated { get; set; }
        public string ReaderName { get; set; }
        public string AbisCode { get; set; }
        public string RFIDCode { get; set; }
        public string SerialNumber { get; set; }
        public string Email { get; set; }
    }

    public class LasRdrReaderModify_Result
    {
        public int? NewID { get; set; }
    }

    /// <summary>
    /// Replaces the Photo array with IsHavePhoto, an int? value, so rows of this class never hold
    /// image bytes themselves.
    /// </summary>
    public class LasRdrReadersGet_Result
    {
        public int? ID { get; set; }
        public DateTime? DateCreated { get; set; }
        public string Name { get; set; }
        public string AbisCode { get; set; }
        public string RFIDCode { get; set; }
        public string SerialNumber { get; set; }
        public string Email { get; set; }
        public int? IsHavePhoto { get; set; }
    }

    public class LasRoleTypesGet_Result
    {
        public int? ID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Matches LasSkHistoryMasterGet_Result except for the last person fields: ReaderRFID and
    /// ReaderFIO here, MasterRFIDId and MasterRFIDFIO there. Code that handles both must branch on
    /// the type.
    /// </summary>
    public class LasSkHistoryGet_Result
    {
        /// <summary>
        /// These classes use the casing Id and SafeKeeperId but ID for LibraryID, so property names
        /// are not uniform even within one class.
        /// </summary>
        public int? Id { get; set; }
        public DateTime? DateCreated { get; set; }
        public int? CellNumber { get; set; }
        public Guid? SafeKeeperId { get; set; }
        public string SafeKeeperName { get; set; }
        public int? EventTypeId { get; set; }
        public string EventTypeName { get; set; }
        public string ReaderRFID { get; set; }
        public string ReaderFIO { get; set; }
        public Guid? LibraryID { get; set; }
    }

    public class LasSkHistoryMasterGet_Result
    {
        public int? Id { get; set; }
        public DateTime? DateCreated { get; set; }
        public int? CellNumber { get; set; }
        public Guid? SafeKeeperId { get; set; }
        public string SafeKeeperName { get; set; }
        public int? EventTypeId { get; set; }
        public string EventTypeName { get; set; }
        public string MasterRFIDId { get; set; }
        public string MasterRFIDFIO { get; set; }
        public Guid? LibraryID { get; set; }
    }

    public class LasSkMasterRfidModify_Result
    {
        public int? NewId { get; set; }
    }

    public class LasSkMastersRfidGet_Result
    {
        public int? Id { get; set; }
        public DateTime? DateCreated { get; set; }
        /// <summary>
        /// RFID is a string, so two values that differ only in letter case or padding are different
        /// under default string equality.
        /// </summary>
        public string RFID { get; set; }
        /// <summary>
        /// The name is kept as three separate nullable parts. Joining them for display must skip
        /// nulls, or string concatenation will leave empty gaps between the separators.
        /// </summary>
        public string FirstName { get; set; }
        public string SecondName { get; set; }
        public string LastName { get; set; }
        public bool? IsDeleted { get; set; }
    }

    public class LasSkOrderBodyGet_Result
    {
        public int? Id { get; set; }
        public DateTime? DateCreated { get; set; }
        public string BookRFID { get; set; }
        public string BookInfo { get; set; }
        /// <summary>
        /// IsVerified/DateVerified and IsProcessed/DateProcessed are separate properties. Nothing
        /// here keeps a flag and its date in step, so a row can be true with a null date or the
        /// reverse.
        /// </summary>
        public bool? IsVerified { get; set; }
        public DateTime? DateVerified { get; set; }
        public bool? IsProcessed { get; set; }
        public DateTime? DateProcessed { get; set; }
        public int? OrderId { get; set; }
        public int? ModifierId { get; set; }
        public string OrderNumber { get; set; }
        public string ReaderFIO { get; set; }
        public string ReaderRFID { get; set; }
    }

    public class LasSkOrderModify_Result
    {
        public int? NewId { get; set; }
    }

    /// <summary>
    /// Same properties as LasSkVendingOrdersGet_Result plus CellNumber. A vending order row
    /// therefore has no cell number to read.
    /// </summary>
    public class LasSkOrdersGet_Result
    {
        public int? Id { get; set; }
        public DateTime? DateCreated { get; set; }
        public string Number { get; set; }
        public int? CellNumber { get; set; }
        public string ReaderRFID { get; set; }
        /// <summary>
        /// StateId and StateName travel together, so both the numeric state and its text are
        /// available. This class does not check that they agree.
        /// </summary>
        public int? StateId { get; set; }
        public Guid? SafeKeeperId { get; set; }
        public string ReaderFIO { get; set; }
        public int? LoginId { get; set; }
        public string LoginLastName { get; set; }
        public string LoginFirstName { get; set; }
        public string LoginSecondName { get; set; }
        public string StateName { get; set; }
        public string SafeKeeperName { get; set; }
        public Guid? LibraryID { get; set; }
        public string LibraryName { get; set; }
    }

    public class LasSkSafeKeeperInfoGet_Result
    {
        public Guid? StationID { get; set; }
        public int? StationTypeID { get; set; }
        public int? CellNo { get; set; }
        public string UserFIO { get; set; }
        public string UserCode { get; set; }
        public string CellContent { get; set; }
        public DateTime? DateBusy { get; set; }
        public bool? IsBusy { get; set; }

    }

    /// <summary>
    /// Repeats every property of LasSkSafeKeeperInfoGet_Result and adds CellShift, StorageTime and
    /// StorageTimeHint. It does not inherit from that class, so an instance cannot be passed where
    /// the other type is expected.
    /// </summary>
    public class LasSkSafeKeeperInfoGet2_Result
    {
        public Guid? StationID { get; set; }
        public int? StationTypeID { get; set; }
        public int? CellNo { get; set; }
        public string UserFIO { get; set; }
        public string UserCode { get; set; }
        public string CellContent { get; set; }
        public DateTime? DateBusy { get; set; }
        public bool? IsBusy { get; set; }
        public int? CellShift { get; set; }
        public int? StorageTime { get; set; }
        public string StorageTimeHint { get; set; }


    }

    /// <summary>
    /// LasSkSafeKeepersForOrderGet_Result, LasSkSafeKeepersGet_Result and
    /// LasSkVendingSafeKeepersGet_Result declare the same thirteen properties with the same types.
    /// A change to one shape has to be repeated in the other two to keep them aligned.
    /// </summary>
    public class LasSkSafeKeepersForOrderGet_Result
    {
        public Guid? ID { get; set; }
        public DateTime? DateCreated { get; set; }
        public string Name { get; set; }
        public int? CellsCount { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// CellsState is a long? and uses a wider integer type than CellsCount, which is int?.
        /// </summary>
        public long? CellsState { get; set; }
        public string IPAddress { get; set; }
        public DateTime? LastDateAlive { get; set; }
        public int? IsOnline { get; set; }
        public int? SafeKeeperTypeID { get; set; }
        public Guid? LibraryID { get; set; }
        public string LibraryName { get; set; }
        public int? CellShift { get; set; }
    }

    public class LasSkSafeKeepersGet_Result
    {
        public Guid? ID { get; set; }
        public DateTime? DateCreated { get; set; }
        public string Name { get; set; }
        public int? CellsCount { get; set; }
        public string SerialNumber { get; set; }
        public long? CellsState { get; set; }
        public string IPAddress { get; set; }
        public DateTime? LastDateAlive { get; set; }
        public int? IsOnline { get; set; }
        public int? SafeKeeperTypeID { get; set; }
        public Guid? LibraryID { get; set; }
        public string LibraryName { get; set; }
        public int? CellShift { get; set; }
    }

    public class LasSkSafeKeepersMasterRfidGet_Result
    {
        /// <summary>
        /// Holds only a SafeKeeperId, so a list of these rows is in effect a list of nullable Guid
        /// values.
        /// </summary>
        public Guid? SafeKeeperId { get; set; }
    }

    public class LasSkVendingOrdersGet_Result
    {
        public int? Id { get; set; }
        public DateTime? DateCreated { get; set; }
        public string Number { get; set; }
        public string ReaderRFID { get; set; }
        public int? StateId { get; set; }
        public Guid? SafeKeeperId { get; set; }
        public string ReaderFIO { get; set; }
        public int? LoginId { get; set; }
        public string LoginLastName { get; set; }
        public string LoginFirstName { get; set; }
        public string LoginSecondName { get; set; }
        public string StateName { get; set; }
        public string SafeKeeperName { get; set; }
        public Guid? LibraryID { get; set; }
        public string LibraryName { get; set; }
    }

    public class LasSkVendingSafeKeepersGet_Result
    {
        public Guid? ID { get; set; }
        public DateTime? DateCreated { get; set; }
        public string Name { get; set; }
        public int? CellsCount { get; set; }
        public string SerialNumber { get; set; }
        public long? CellsState { get; set; }
        public string IPAddress { get; set; }
        public DateTime? LastDateAlive { get; set; }
        public int? IsOnline { get; set; }
        public int? SafeKeeperTypeID { get; set; }
        public Guid? LibraryID { get; set; }
        public string LibraryName { get; set; }
        public int? CellShift { get; set; }
    }

    public class LasSsBooksOnShelfGet_Result
    {
        public int? ID { get; set; }
        public int? BookID { get; set; }
        public string BookName { get; set; }
        public string BookCode { get; set; }
        public int? CountTakes { get; set; }
        /// <summary>
        /// BookRate is decimal?, which keeps fractional values exactly, while BookRateCount is a
        /// long? count. Both can be null, and that must be handled separately from a zero rating.
        /// </summary>
        public decimal? BookRate { get; set; }
        public long? BookRateCount { get; set; }
    }

    public class LasSsReturnsGet_Result
    {
        public DateTime? DateEvent { get; set; }
        public string UserCode { get; set; }
        public string BookName { get; set; }
        public string BookCode { get; set; }
        public string ReaderName { get; set; }
        public decimal? BookRate { get; set; }
        public long? BookRateCount { get; set; }
    }

    public class LasSsStatGet_Result
    {
        /// <summary>
        /// Each statistic comes as a Today and Overall pair. The class does not enforce Today &lt;=
        /// Overall, and either value can be null on its own.
        /// </summary>
        public long? TakesCountToday { get; set; }
        public long? TakesCountOverall { get; set; }
        public long? PutCountToday { get; set; }
        public long? PutCountOverall { get; set; }
        public long? ReturnsCountToday { get; set; }
        public long? ReturnsCountOverall { get; set; }
    }

    public class PropAisGet_Result
    {
        public string ServerAddress { get; set; }
        public int? ServerPort { get; set; }
        public string ServerLogin { get; set; }
        public string ServerPassword { get; set; }
        /// <summary>
        /// DaysToReturnCount is an int? with no range check here, so zero, negative or null values
        /// pass through unchanged.
        /// </summary>
        public int? DaysToReturnCount { get; set; }
        public string BooksDB { get; set; }
        public string LocationCode { get; set; }
        public string InstitutionID { get; set; }
        /// <summary>
        /// Each Is... option is a bool?, so code must decide what null means. A comparison such as
        /// IsUseSIP2 == true treats null as off.
        /// </summary>
        public bool? IsAgeControlEnabled { get; set; }
        public bool? IsOnlyOneProlong { get; set; }
        public bool? IsCheckDebts { get; set; }
        public bool? IsAllowTakeIfDebts { get; set; }
        public bool? IsAllowReturnIfDebts { get; set; }
        /// <summary>
        /// PropAisGet_Result and PropProxyGet_Result each declare their own IsAuthRequired, and the
        /// two values are independent of each other.
        /// </summary>
        public bool? IsAuthRequired { get; set; }
        public bool? IsUseFileLog { get; set; }
        public bool? IsUseSIP2 { get; set; }
    }

    public class PropCommonGet_Result
    {
        public bool? IsUseSendChar { get; set; }
        public bool? IsUseEASAlarms { get; set; }
        public bool? IsIgnoreDMCardType { get; set; }
        /// <summary>
        /// ReceiptWidth is an int? with no bounds check, so null and non-positive widths pass
        /// through unchanged.
        /// </summary>
        public int? ReceiptWidth { get; set; }
        public bool? IsUseEAS { get; set; }
    }

    public class PropEmailGet_Result
    {
        public bool? IsUseEmailSender { get; set; }
        public string SMTPServerAddress { get; set; }
        /// <summary>
        /// SMTPServerPort is an int?, so values outside the TCP port range 0 to 65535 are not
        /// rejected by this class.
        /// </summary>
        public int? SMTPServerPort { get; set; }
        public string SenderAddress { get; set; }
        public bool? IsUseSSL { get; set; }
        public string SenderLogin { get; set; }
        public string SenderPassword { get; set; }
        public string EmailSubject { get; set; }
    }

    public class PropFaceDetectGet_Result
    {
        /// <summary>
        /// CameraID, CameraChannel and RegistratorPort are plain nullable ints, and nothing here
        /// checks them against each other.
        /// </summary>
        public int? CameraID { get; set; }
        public string CameraAddress { get; set; }
        public string RegistratorAddress { get; set; }
        public int? RegistratorPort { get; set; }
        public int? CameraChannel { get; set; }
        public string RegistratorLogin { get; set; }
    }

    public class PropProxyGet_Result
    {
        public bool? IsUseProxy { get; set; }
        public string ProxyAddress { get; set; }
        /// <summary>
        /// ProxyPort is an int? and accepts any integer or null, so any range check belongs to the
        /// code that uses the value.
        /// </summary>
        public int? ProxyPort { get; set; }
        public bool? IsAuthRequired { get; set; }
        public string ProxyLogin { get; set; }
        public string ProxyPassword { get; set; }
    }

    public class StatDeviceDataGet_Result
    {
        public int? ID { get; set; }
        /// <summary>
        /// DateValue and HourValue are separate properties. HourValue is an int? with no range
        /// check, so null or out-of-range hours are not rejected.
        /// </summary>
        public DateTime? DateValue { get; set; }
        public Guid? DeviceID { get; set; }
        /// <summary>
        /// The three counts for an hour are independent nullable ints. A lifted sum such as
        /// DeviceOKCount + DeviceErrorCount gives null if either is null.
        /// </summary>
        public int? HourValue { get; set; }
        public int? SoftOnlineCount { get; set; }
        public int? DeviceOKCount { get; set; }
        public int? DeviceErrorCount { get; set; }
    }

    public class StatDevicesGet_Result
    {
        public Guid? ID { get; set; }
        public string Name { get; set; }
        public int? TypeID { get; set; }
        public Guid? LibraryID { get; set; }
    }

    public class StatGatesCountersGet_Result
    {
        /// <summary>
        /// Like the monitor counter class, it keeps ValueIn and ValueOut as int?, and adds its own
        /// ID and GateID for each row.
        /// </summary>
        public int? ID { get; set; }
        public DateTime? DateValue { get; set; }
        public int? ValueIn { get; set; }
        public int? ValueOut { get; set; }
        public Guid? GateID { get; set; }
    }

    public class StatGatesEasGet_Result
    {
        public int? ID { get; set; }
        public DateTime? DateValue { get; set; }
        /// <summary>
        /// UID is a string with no format check, so matching on it depends on exact string
        /// equality.
        /// </summary>
        public string UID { get; set; }
        public Guid? GateID { get; set; }
    }

    public class StatGatesEventHistoryGet_Result
    {
        public int? ID { get; set; }
        public DateTime? DateValue { get; set; }
        /// <summary>
        /// Count is an int? next to a free-text Comment, so one row can carry a number, a note,
        /// both or neither.
        /// </summary>
        public int? Count { get; set; }
        public string Comment { get; set; }
        public int? EventID { get; set; }
        public Guid? GateID { get; set; }
    }

    public class StatGatesInfoGet_Result
    {
        public Guid? ID { get; set; }
        public string Name { get; set; }
        public string IP { get; set; }
        public int? Port { get; set; }
        public int? TypeID { get; set; }
        public DateTime? LastUpdate { get; set; }
        public Guid? LibraryID { get; set; }
    }

    public class StatInternalsGet_Result
    {
        /// <summary>
        /// ID is a Guid? while the Last...ID properties are int?, so the two kinds of identifiers
        /// cannot be compared directly.
        /// </summary>
        public Guid? ID { get; set; }
        public DateTime? PaymentDate { get; set; }
        public int? PaymentDemoMode { get; set; }
        /// <summary>
        /// The five Last...ID values are independent int? properties, and nullable, so a row can
        /// carry some of them without the others.
        /// </summary>
        public int? LastDeviceDataID { get; set; }
        public int? LastGateEventsID { get; set; }
        public int? LastGateAlarmsID { get; set; }
        public int? LastGateCountersID { get; set; }
        public int? LastStationEventsID { get; set; }
        public DateTime? DateBP { get; set; }
        public DateTime? InternalDate { get; set; }
    }

    public class StatLibrariesGet_Result
    {
        public Guid? ID { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public string Manager { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public DateTime? DateCreated { get; set; }
        /// <summary>
        /// TagServiceCount is an int? and TagServiceCountHash is a separate string. Nothing here
        /// derives one from the other or keeps them in step.
        /// </summary>
        public int? TagServiceCount { get; set; }
        public string TagServiceCountHash { get; set; }
        /// <summary>
        /// TS is an int? with no further structure in this class, and it is read and written like
        /// the other properties.
        /// </summary>
        public int? TS { get; set; }
        public string Comment { get; set; }

    }

}
