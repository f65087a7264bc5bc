/*
 * Exposes PostgreSQL functions in the public schema as methods on the EF Core context, most of
 * them in a blocking and an awaitable form with identical SQL. Each method passes its arguments
 * through SqlNullIfEmpty, wraps them in named Npgsql parameters, and builds a "SELECT * FROM
 * function(...)" text whose placeholders use the same names. Readers map the returned rows onto a
 * result type through Set<T>().FromSqlRaw and materialize them into a list. Writers run the text
 * with ExecuteSqlRaw and return the provider's count rather than the function's own output.
 * EasybookdllReaderModify also sends an InputOutput parameter and copies its post-call value back
 * to the caller through SqlRefResult; the methods share no state beyond the context and its
 * connection, and no call order is required.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace Service.Models.AppDbContext
{
    public partial class AppDbContext : DbContext
    {

        /// <summary>
        /// Maps a C# null to DBNull.Value, the ADO.NET marker for a database NULL, unless a
        /// fallback is supplied. Only null is replaced; an empty string passes through unchanged.
        /// Nullable arguments arrive boxed, so a Guid? or int? without a value is null here, while
        /// one with a value arrives as the plain Guid or int. Examples: (null, 5) gives 5, (null)
        /// gives DBNull.Value, and (7) gives 7.
        /// </summary>
        private object SqlNullIfEmpty(object value, object sqlDefaultValue = null)
        {
            // The fallback takes precedence over DBNull. Every caller in this class passes null as
            // the fallback, so for them a null input always reaches the next line.
            if (value == null && sqlDefaultValue != null) { return sqlDefaultValue; }
            if (value == null) { return DBNull.Value; }
            return value;
        }

        /// <summary>
        /// Copies an output parameter's value into the caller's variable after a command has run.
        /// When the parameter holds DBNull.Value, the variable keeps whatever the caller passed in.
        /// </summary>
        private void SqlRefResult<T>(NpgsqlParameter p, ref T refValue)
        {
            // The cast unboxes p.Value to T. With T = int?, a boxed int converts, and a plain
            // null, which is not DBNull, becomes null. A boxed value of another numeric type, such
            // as long, throws InvalidCastException.
            if (p.Value != DBNull.Value) { refValue = (T)p.Value; }
        }

        /// <summary>
        /// FromSqlRaw maps the function's columns onto BookBookCodeGet_Result by name. ToList runs
        /// the query at once, so the rows are fully read before the method returns. A null library
        /// id reaches the function as SQL NULL, and the function alone decides what that selects.
        /// </summary>
        public List<BookBookCodeGet_Result> BookBookCodeGet(
          Guid? pLibraryid
          )
        {
            // The parameter name must match the placeholder in the query text, because Npgsql
            // binds by name. Renaming one without the other makes the call fail.
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));

            string sqlQuery = @"SELECT * FROM public.book_book_code_get(@p_libraryid)";
            // Set<T>() requires BookBookCodeGet_Result to be a type the context's model knows, or
            // it throws.
            return Set<BookBookCodeGet_Result>().FromSqlRaw(sqlQuery, p_Libraryid).ToList();
        }

        /// <summary>
        /// Runs the same query as BookBookCodeGet but awaits ToListAsync. A DbContext is not
        /// thread-safe, so no other operation may run on this context until the task completes.
        /// </summary>
        public async Task<List<BookBookCodeGet_Result>> BookBookCodeGetAsync(
          Guid? pLibraryid
          )
        {
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));

            string sqlQuery = @"SELECT * FROM public.book_book_code_get(@p_libraryid)";
            return await Set<BookBookCodeGet_Result>().FromSqlRaw(sqlQuery, p_Libraryid).ToListAsync();
        }

        /// <summary>
        /// Binds the seven values to the function positionally, in the order written in sqlQuery.
        /// The names only link each NpgsqlParameter to its placeholder. The int result is the count
        /// reported by ExecuteSqlRaw, not anything the function returns.
        /// </summary>
        public int BookBookFullInfoUpdate(
          string pBookcode,
          string pBookname,
          string pAuthorsname,
          string pBookplace,
          int? pIsbook,
          Guid? pLibraryid,
          int? pStateid
          )
        {
            var p_Bookcode = new NpgsqlParameter("@p_bookcode", this.SqlNullIfEmpty(pBookcode, null));
            var p_Bookname = new NpgsqlParameter("@p_bookname", this.SqlNullIfEmpty(pBookname, null));
            var p_Authorsname = new NpgsqlParameter("@p_authorsname", this.SqlNullIfEmpty(pAuthorsname, null));
            var p_Bookplace = new NpgsqlParameter("@p_bookplace", this.SqlNullIfEmpty(pBookplace, null));
            // pIsbook = 1 arrives boxed as int 1 and is sent as an integer. A null pIsbook is sent
            // as SQL NULL.
            var p_Isbook = new NpgsqlParameter("@p_isbook", this.SqlNullIfEmpty(pIsbook, null));
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));
            var p_Stateid = new NpgsqlParameter("@p_stateid", this.SqlNullIfEmpty(pStateid, null));


            // The function call is wrapped in SELECT *, but ExecuteSqlRaw runs it as a non-query,
            // so any rows it returns are never read by this code.
            string sqlQuery = @"SELECT * FROM public.book_book_full_info_update(@p_bookcode, @p_bookname, @p_authorsname, @p_bookplace, @p_isbook, @p_libraryid, @p_stateid)";
            return Database.ExecuteSqlRaw(sqlQuery, p_Bookcode, p_Bookname, p_Authorsname, p_Bookplace, p_Isbook, p_Libraryid, p_Stateid);
        }

        /// <summary>
        /// Each call builds fresh parameter objects, so parameters are never shared between
        /// concurrent or repeated commands. The SQL and the binding order match the blocking
        /// version exactly.
        /// </summary>
        public async Task<int> BookBookFullInfoUpdateAsync(
          string pBookcode,
          string pBookname,
          string pAuthorsname,
          string pBookplace,
          int? pIsbook,
          Guid? pLibraryid,
          int? pStateid
          )
        {
            var p_Bookcode = new NpgsqlParameter("@p_bookcode", this.SqlNullIfEmpty(pBookcode, null));
            var p_Bookname = new NpgsqlParameter("@p_bookname", this.SqlNullIfEmpty(pBookname, null));
            var p_Authorsname = new NpgsqlParameter("@p_authorsname", this.SqlNullIfEmpty(pAuthorsname, null));
            var p_Bookplace = new NpgsqlParameter("@p_bookplace", this.SqlNullIfEmpty(pBookplace, null));
            var p_Isbook = new NpgsqlParameter("@p_isbook", this.SqlNullIfEmpty(pIsbook, null));
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));
            var p_Stateid = new NpgsqlParameter("@p_stateid", this.SqlNullIfEmpty(pStateid, null));


            string sqlQuery = @"SELECT * FROM public.book_book_full_info_update(@p_bookcode, @p_bookname, @p_authorsname, @p_bookplace, @p_isbook, @p_libraryid, @p_stateid)";
            return await Database.ExecuteSqlRawAsync(sqlQuery, p_Bookcode, p_Bookname, p_Authorsname, p_Bookplace, p_Isbook, p_Libraryid, p_Stateid);
        }

        /// <summary>
        /// Sends a five-value subset that has no author name and no state id, to a separate
        /// database function. Argument order follows the placeholder list in sqlQuery.
        /// </summary>
        public int BookBookInfoUpdate(
          string pBookcode,
          string pBookname,
          string pBookplace,
          int? pIsbook,
          Guid? pLibraryid
          )
        {
            var p_Bookcode = new NpgsqlParameter("@p_bookcode", this.SqlNullIfEmpty(pBookcode, null));
            var p_Bookname = new NpgsqlParameter("@p_bookname", this.SqlNullIfEmpty(pBookname, null));
            var p_Bookplace = new NpgsqlParameter("@p_bookplace", this.SqlNullIfEmpty(pBookplace, null));
            var p_Isbook = new NpgsqlParameter("@p_isbook", this.SqlNullIfEmpty(pIsbook, null));
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));

            // Placeholder order here is book code, name, place, isbook flag, then library id.
            // Reordering it changes which function argument each value fills.
            string sqlQuery = @"SELECT * FROM public.book_book_info_update(@p_bookcode, @p_bookname, @p_bookplace, @p_isbook, @p_libraryid)";
            return Database.ExecuteSqlRaw(sqlQuery, p_Bookcode, p_Bookname, p_Bookplace, p_Isbook, p_Libraryid);
        }

        /// <summary>
        /// Awaitable twin of BookBookInfoUpdate. It sends the same five values in the same order.
        /// </summary>
        public async Task<int> BookBookInfoUpdateAsync(
          string pBookcode,
          string pBookname,
          string pBookplace,
          int? pIsbook,
          Guid? pLibraryid
          )
        {
            var p_Bookcode = new NpgsqlParameter("@p_bookcode", this.SqlNullIfEmpty(pBookcode, null));
            var p_Bookname = new NpgsqlParameter("@p_bookname", this.SqlNullIfEmpty(pBookname, null));
            var p_Bookplace = new NpgsqlParameter("@p_bookplace", this.SqlNullIfEmpty(pBookplace, null));
            var p_Isbook = new NpgsqlParameter("@p_isbook", this.SqlNullIfEmpty(pIsbook, null));
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));

            string sqlQuery = @"SELECT * FROM public.book_book_info_update(@p_bookcode, @p_bookname, @p_bookplace, @p_isbook, @p_libraryid)";
            return await Database.ExecuteSqlRawAsync(sqlQuery, p_Bookcode, p_Bookname, p_Bookplace, p_Isbook, p_Libraryid);
        }


        /// <summary>
        /// Unlike the info updates, this function takes the library id first and the book code
        /// second. Callers must not assume the same argument order across these wrappers.
        /// </summary>
        public int BookBookKeepingUpdate(
          Guid? pLibraryid,
          string pBookcode,
          int? pStateid
          )
        {
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));
            var p_Bookcode = new NpgsqlParameter("@p_bookcode", this.SqlNullIfEmpty(pBookcode, null));
            var p_Stateid = new NpgsqlParameter("@p_stateid", this.SqlNullIfEmpty(pStateid, null));

            // Three positional arguments. Any of them may be null and is then sent as SQL NULL.
            string sqlQuery = @"SELECT * FROM public.book_book_keeping_update(@p_libraryid, @p_bookcode, @p_stateid)";
            return Database.ExecuteSqlRaw(sqlQuery, p_Libraryid, p_Bookcode, p_Stateid);
        }

        /// <summary>
        /// Awaitable twin of BookBookKeepingUpdate, with identical parameters and order.
        /// </summary>
        public async Task<int> BookBookKeepingUpdateAsync(
          Guid? pLibraryid,
          string pBookcode,
          int? pStateid
          )
        {
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));
            var p_Bookcode = new NpgsqlParameter("@p_bookcode", this.SqlNullIfEmpty(pBookcode, null));
            var p_Stateid = new NpgsqlParameter("@p_stateid", this.SqlNullIfEmpty(pStateid, null));

            string sqlQuery = @"SELECT * FROM public.book_book_keeping_update(@p_libraryid, @p_bookcode, @p_stateid)";
            return await Database.ExecuteSqlRawAsync(sqlQuery, p_Libraryid, p_Bookcode, p_Stateid);
        }

        /// <summary>
        /// Returns the rows of book_books_cache_get for one library id as BookBooksCacheGet_Result
        /// objects. The list is materialized before return.
        /// </summary>
        public List<BookBooksCacheGet_Result> BookBooksCacheGet(
          Guid? pLibraryid
          )
        {
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));

            string sqlQuery = @"SELECT * FROM public.book_books_cache_get(@p_libraryid)";
            return Set<BookBooksCacheGet_Result>().FromSqlRaw(sqlQuery, p_Libraryid).ToList();
        }

        /// <summary>
        /// Same query as BookBooksCacheGet, read with ToListAsync.
        /// </summary>
        public async Task<List<BookBooksCacheGet_Result>> BookBooksCacheGetAsync(
          Guid? pLibraryid
          )
        {
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));

            string sqlQuery = @"SELECT * FROM public.book_books_cache_get(@p_libraryid)";
            return await Set<BookBooksCacheGet_Result>().FromSqlRaw(sqlQuery, p_Libraryid).ToListAsync();
        }

        /// <summary>
        /// Sends a library id and a version string. Either may be null, and the returned count
        /// comes from the provider, not from the function.
        /// </summary>
        public int BookServiceOnlineSet(
          Guid? pLibraryid,
          string pVersion
          )
        {
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));
            var p_Version = new NpgsqlParameter("@p_version", this.SqlNullIfEmpty(pVersion, null));


            // Both values bind positionally: library id first, version second.
            string sqlQuery = @"SELECT * FROM public.book_service_online_set(@p_libraryid, @p_version)";
            return Database.ExecuteSqlRaw(sqlQuery, p_Libraryid, p_Version);
        }

        /// <summary>
        /// Awaitable twin of BookServiceOnlineSet.
        /// </summary>
        public async Task<int> BookServiceOnlineSetAsync(
          Guid? pLibraryid,
          string pVersion
          )
        {
            var p_Libraryid = new NpgsqlParameter("@p_libraryid", this.SqlNullIfEmpty(pLibraryid, null));
            var p_Version = new NpgsqlParameter("@p_version", this.SqlNullIfEmpty(pVersion, null));


            string sqlQuery = @"SELECT * FROM public.book_service_online_set(@p_libraryid, @p_version)";
            return await Database.ExecuteSqlRawAsync(sqlQuery, p_Libraryid, p_Version);
        }

        /// <summary>
        /// Passes four values to core_acs_event_add: reader id and RFID code as text, port as an
        /// integer, and client name as text. Every null becomes SQL NULL, so the function must
        /// accept NULL for each argument or raise its own error.
        /// </summary>
        public int CoreAcsEventAdd(
          string pReaderid,
          int? pReaderport,
          string pRfidcode,
          string pClientname
          )
        {
            var p_Readerid = new NpgsqlParameter("@p_readerid", this.SqlNullIfEmpty(pReaderid, null));
            var p_Readerport = new NpgsqlParameter("@p_readerport", this.SqlNullIfEmpty(pReaderport, null));
            var p_Rfidcode = new NpgsqlParameter("@p_rfidcode", this.SqlNullIfEmpty(pRfidcode, null));
            var p_Clientname = new NpgsqlParameter("@p_clientname", this.SqlNullIfEmpty(pClientname, null));


            // Argument order is reader id, port, RFID code, client name. It must stay in step with
            // the function's signature.
            string sqlQuery = @"SELECT * FROM public.core_acs_event_add(@p_readerid, @p_readerport, @p_rfidcode, @p_clientname)";
            return Database.ExecuteSqlRaw(sqlQuery, p_Readerid, p_Readerport, p_Rfidcode, p_Clientname);
        }

        /// <summary>
        /// Awaitable twin of CoreAcsEventAdd, with the same four parameters.
        /// </summary>
        public async Task<int> CoreAcsEventAddAsync(
          string pReaderid,
          int? pReaderport,
          string pRfidcode,
          string pClientname
          )
        {
            var p_Readerid = new NpgsqlParameter("@p_readerid", this.SqlNullIfEmpty(pReaderid, null));
            var p_Readerport = new NpgsqlParameter("@p_readerport", this.SqlNullIfEmpty(pReaderport, null));
            var p_Rfidcode = new NpgsqlParameter("@p_rfidcode", this.SqlNullIfEmpty(pRfidcode, null));
            var p_Clientname = new NpgsqlParameter("@p_clientname", this.SqlNullIfEmpty(pClientname, null));

            string sqlQuery = @"SELECT * FROM public.core_acs_event_add(@p_readerid, @p_readerport, @p_rfidcode, @p_clientname)";
            return await Database.ExecuteSqlRawAsync(sqlQuery, p_Readerid, p_Readerport, p_Rfidcode, p_Clientname);
        }


        /// <summary>
        /// The bool? gives three possible inputs: true, false, or SQL NULL when pIsalive has no
        /// value. The gate id is sent as a uuid when present.
        /// </summary>
        public int CoreGateIsAliveSet(
          Guid? pGateid,
          bool? pIsalive
          )
        {
            var p_Gateid = new NpgsqlParameter("@p_gateid", this.SqlNullIfEmpty(pGateid, null));
            var p_Isalive = new NpgsqlParameter("@p_isalive", this.SqlNullIfEmpty(pIsalive, null));


            string sqlQuery = @"SELECT * FROM public.core_gate_is_alive_set(@p_gateid, @p_isalive)";
            return Database.ExecuteSqlRaw(sqlQuery, p_Gateid, p_Isalive);
        }

        /// <summary>
        /// Awaitable twin of CoreGateIsAliveSet.
        /// </summary>
        public async Task<int> CoreGateIsAliveSetAsync(
          Guid? pGateid,
          bool? pIsalive
          )
        {
            var p_Gateid = new NpgsqlParameter("@p_gateid", this.SqlNullIfEmpty(pGateid, null));
            var p_Isalive = new NpgsqlParameter("@p_isalive", this.SqlNullIfEmpty(pIsalive, null));


            string sqlQuery = @"SELECT * FROM public.core_gate_is_alive_set(@p_gateid, @p_isalive)";
            return await Database.ExecuteSqlRawAsync(sqlQuery, p_Gateid, p_Isalive);
        }

        /// <summary>
        /// Returns every row the function yields for one book code. What an empty list means is
        /// decided by the function and its callers, not here.
        /// </summary>
        public List<CoreIsBookCheckoutGet_Result> CoreIsBookCheckoutGet(
          string pBookcode
          )
        {
            var p_Bookcode = new NpgsqlParameter("@p_bookcode", this.SqlNullIfEmpty(pBookcode, null));

            string sqlQuery = @"SELECT * FROM public.core_is_book_checkout_get(@p_bookcode)";
            return Set<CoreIsBookCheckoutGet_Result>().FromSqlRaw(sqlQuery, p_Bookcode).ToList();
        }

        /// <summary>
        /// Same query as CoreIsBookCheckoutGet, read asynchronously.
        /// </summary>
        public async Task<List<CoreIsBookCheckoutGet_Result>> CoreIsBookCheckoutGetAsync(
          string pBookcode
          )
        {
            var p_Bookcode = new NpgsqlParameter("@p_bookcode", this.SqlNullIfEmpty(pBookcode, null));

            string sqlQuery = @"SELECT * FROM public.core_is_book_checkout_get(@p_bookcode)";
            return await Set<CoreIsBookCheckoutGet_Result>().FromSqlRaw(sqlQuery, p_Bookcode).ToListAsync();
        }

        /// <summary>
        /// The function name inside sqlQuery must stay exactly as it exists in the database. The C#
        /// method name can change independently of it.
        /// </summary>
        public int CoreSsSetBooksOfline(
          string pSn
          )
        {
            // A single text argument. A null serial sends SQL NULL.
            var p_Sn = new NpgsqlParameter("@p_sn", this.SqlNullIfEmpty(pSn, null));


            string sqlQuery = @"SELECT * FROM public.core_ss_set_books_ofline(@p_sn)";
            return Database.ExecuteSqlRaw(sqlQuery, p_Sn);
        }

        /// <summary>
        /// Awaitable twin of CoreSsSetBooksOfline.
        /// </summary>
        public async Task<int> CoreSsSetBooksOflineAsync(
          string pSn
          )
        {
            var p_Sn = new NpgsqlParameter("@p_sn", this.SqlNullIfEmpty(pSn, null));


            string sqlQuery = @"SELECT * FROM public.core_ss_set_books_ofline(@p_sn)";
            return await Database.ExecuteSqlRawAsync(sqlQuery, p_Sn);
        }

        /// <summary>
        /// pBooks is sent as one text value. Any structure inside it is parsed by the database
        /// function, not by this code. The device id is a Guid? here, so Npgsql sends it as uuid.
        /// </summary>
        public int EasybookdllBooksCacheAddUpdate(
          Guid? pDeviceid,
          string pBooks
          )
        {
            var p_Deviceid = new NpgsqlParameter("@p_deviceid", this.SqlNullIfEmpty(pDeviceid, null));
            var p_Books = new NpgsqlParameter("@p_books", this.SqlNullIfEmpty(pBooks, null));


            // Argument order is device id, then the books text.
            string sqlQuery = @"SELECT * FROM public.easybookdll_books_cache_add_update(@p_deviceid, @p_books)";
            return Database.ExecuteSqlRaw(sqlQuery, p_Deviceid, p_Books);
        }

        /// <summary>
        /// Awaitable twin of EasybookdllBooksCacheAddUpdate.
        /// </summary>
        public async Task<int> EasybookdllBooksCacheAddUpdateAsync(
          Guid? pDeviceid,
          string pBooks
          )
        {
            var p_Deviceid = new NpgsqlParameter("@p_deviceid", this.SqlNullIfEmpty(pDeviceid, null));
            var p_Books = new NpgsqlParameter("@p_books", this.SqlNullIfEmpty(pBooks, null));


            string sqlQuery = @"SELECT * FROM public.easybookdll_books_cache_add_update(@p_deviceid, @p_books)";
            return await Database.ExecuteSqlRawAsync(sqlQuery, p_Deviceid, p_Books);
        }


        /// <summary>
        /// Here the device id is a string, so it is sent as text rather than uuid. Changing its C#
        /// type changes the SQL type PostgreSQL sees and may stop the call from matching the
        /// function's signature. The three counts are int? and become NULL when absent.
        /// </summary>
        public int EasybookdllDeviceDataAdd(
                  int? pSoftonlinecount,
          int? pDeviceokcount,
          int? pDeviceerrorcount,
          string pDeviceid,
          string pIp
          )
        {
            var p_Softonlinecount = new NpgsqlParameter("@p_softonlinecount", this.SqlNullIfEmpty(pSoftonlinecount, null));
            var p_Deviceokcount = new NpgsqlParameter("@p_deviceokcount", this.SqlNullIfEmpty(pDeviceokcount, null));
            var p_Deviceerrorcount = new NpgsqlParameter("@p_deviceerrorcount", this.SqlNullIfEmpty(pDeviceerrorcount, null));
            var p_Deviceid = new NpgsqlParameter("@p_deviceid", this.SqlNullIfEmpty(pDeviceid, null));
            var p_Ip = new NpgsqlParameter("@p_ip", this.SqlNullIfEmpty(pIp, null));


            // Five positional arguments: three counts, then device id, then IP.
            string sqlQuery = @"SELECT * FROM public.easybookdll_device_data_add(@p_softonlinecount, @p_deviceokcount, @p_deviceerrorcount, @p_deviceid, @p_ip)";
            return Database.ExecuteSqlRaw(sqlQuery, p_Softonlinecount, p_Deviceokcount, p_Deviceerrorcount, p_Deviceid, p_Ip);
        }

        /// <summary>
        /// Awaitable twin of EasybookdllDeviceDataAdd, with the same parameter types and order.
        /// </summary>
        public async Task<int> EasybookdllDeviceDataAddAsync(
          int? pSoftonlinecount,
          int? pDeviceokcount,
          int? pDeviceerrorcount,
          string pDeviceid,
          string pIp
          )
        {
            var p_Softonlinecount = new NpgsqlParameter("@p_softonlinecount", this.SqlNullIfEmpty(pSoftonlinecount, null));
            var p_Deviceokcount = new NpgsqlParameter("@p_deviceokcount", this.SqlNullIfEmpty(pDeviceokcount, null));
            var p_Deviceerrorcount = new NpgsqlParameter("@p_deviceerrorcount", this.SqlNullIfEmpty(pDeviceerrorcount, null));
            var p_Deviceid = new NpgsqlParameter("@p_deviceid", this.SqlNullIfEmpty(pDeviceid, null));
            var p_Ip = new NpgsqlParameter("@p_ip", this.SqlNullIfEmpty(pIp, null));


            string sqlQuery = @"SELECT * FROM public.easybookdll_device_data_add(@p_softonlinecount, @p_deviceokcount, @p_deviceerrorcount, @p_deviceid, @p_ip)";
            return await Database.ExecuteSqlRawAsync(sqlQuery, p_Softonlinecount, p_Deviceokcount, p_Deviceerrorcount, p_Deviceid, p_Ip);
        }


        /// <summary>
        /// Takes the device id as text and returns the function's rows as
        /// EasybookdllDeviceIsLicenseValid_Result objects. The list may hold zero or several rows;
        /// this method does not reduce it to a single answer.
        /// </summary>
        public List<EasybookdllDeviceIsLicenseValid_Result> EasybookdllDeviceIsLicenseValid(
          string pDeviceid
          )
        {
            var p_Deviceid = new NpgsqlParameter("@p_deviceid", this.SqlNullIfEmpty(pDeviceid, null));

            string sqlQuery = @"SELECT * FROM public.easybookdll_device_is_license_valid(@p_deviceid)";
            return Set<EasybookdllDeviceIsLicenseValid_Result>().FromSqlRaw(sqlQuery, p_Deviceid).ToList();
        }

        /// <summary>
        /// Same query as EasybookdllDeviceIsLicenseValid, read asynchronously.
        /// </summary>
        public async Task<List<EasybookdllDeviceIsLicenseValid_Result>> EasybookdllDeviceIsLicenseValidAsync(
          string pDeviceid
          )
        {
            var p_Deviceid = new NpgsqlParameter("@p_deviceid", this.SqlNullIfEmpty(pDeviceid, null));

            string sqlQuery = @"SELECT * FROM public.easybookdll_device_is_license_valid(@p_deviceid)";
            return await Set<EasybookdllDeviceIsLicenseValid_Result>().FromSqlRaw(sqlQuery, p_Deviceid).ToListAsync();
        }

        /// <summary>
        /// Returns library rows for a device id passed as text, materialized into a list.
        /// </summary>
        public List<EasybookdllLibraryInfoGet_Result> EasybookdllLibraryInfoGet(
          string pDeviceid
          )
        {
            var p_Deviceid = new NpgsqlParameter("@p_deviceid", this.SqlNullIfEmpty(pDeviceid, null));

            string sqlQuery = @"SELECT * FROM public.easybookdll_library_info_get(@p_deviceid)";
            return Set<EasybookdllLibraryInfoGet_Result>().FromSqlRaw(sqlQuery, p_Deviceid).ToList();
        }

        /// <summary>
        /// Awaitable twin of EasybookdllLibraryInfoGet.
        /// </summary>
        public async Task<List<EasybookdllLibraryInfoGet_Result>> EasybookdllLibraryInfoGetAsync(
          string pDeviceid
          )
        {
            var p_Deviceid = new NpgsqlParameter("@p_deviceid", this.SqlNullIfEmpty(pDeviceid, null));

            string sqlQuery = @"SELECT * FROM public.easybookdll_library_info_get(@p_deviceid)";
            return await Set<EasybookdllLibraryInfoGet_Result>().FromSqlRaw(sqlQuery, p_Deviceid).ToListAsync();
        }

        /// <summary>
        /// Sends three lookup values: an integer id, an RFID code, and a device uuid. Any of them
        /// may be NULL, and the function decides which combination selects the reader rows.
        /// </summary>
        public List<EasybookdllReaderInfoGet_Result> EasybookdllReaderInfoGet(
          int? pId,
          string pRfidcode,
          Guid? pDeviceid
          )
        {
            var p_Id = new NpgsqlParameter("@p_id", this.SqlNullIfEmpty(pId, null));
            var p_Rfidcode = new NpgsqlParameter("@p_rfidcode", this.SqlNullIfEmpty(pRfidcode, null));
            var p_Deviceid = new NpgsqlParameter("@p_deviceid", this.SqlNullIfEmpty(pDeviceid, null));

            // Placeholder order is id, RFID code, device id.
            string sqlQuery = @"SELECT * FROM public.easybookdll_reader_info_get(@p_id, @p_rfidcode, @p_deviceid)";
            return Set<EasybookdllReaderInfoGet_Result>().FromSqlRaw(sqlQuery, p_Id, p_Rfidcode, p_Deviceid).ToList();
        }

        /// <summary>
        /// Awaitable twin of EasybookdllReaderInfoGet.
        /// </summary>
        public async Task<List<EasybookdllReaderInfoGet_Result>> EasybookdllReaderInfoGetAsync(
          int? pId,
          string pRfidcode,
          Guid? pDeviceid
          )
        {
            var p_Id = new NpgsqlParameter("@p_id", this.SqlNullIfEmpty(pId, null));
            var p_Rfidcode = new NpgsqlParameter("@p_rfidcode", this.SqlNullIfEmpty(pRfidcode, null));
            var p_Deviceid = new NpgsqlParameter("@p_deviceid", this.SqlNullIfEmpty(pDeviceid, null));

            string sqlQuery = @"SELECT * FROM public.easybookdll_reader_info_get(@p_id, @p_rfidcode, @p_deviceid)";
            return await Set<EasybookdllReaderInfoGet_Result>().FromSqlRaw(sqlQuery, p_Id, p_Rfidcode, p_Deviceid).ToListAsync();
        }


        /// <summary>
        /// Sends eight input values plus newId, which travels both ways. The function receives
        /// newId's current value as its ninth argument, and after the call the ref variable is
        /// updated from the parameter. The method still returns the ExecuteSqlRaw count.
        /// </summary>
        public int EasybookdllReaderModify(
          int? pOpid,
          int? pReaderid,
          string pName,
          string pAbiscode,
          string pRfidcode,
          string pSerialnumber,
          string pEmail,
          Guid? pDeviceid,
          ref int? newId
          )
        {
            var p_Opid = new NpgsqlParameter("@p_opid", this.SqlNullIfEmpty(pOpid, null));
            var p_Readerid = new NpgsqlParameter("@p_readerid", this.SqlNullIfEmpty(pReaderid, null));
            var p_Name = new NpgsqlParameter("@p_name", this.SqlNullIfEmpty(pName, null));
            var p_Abiscode = new NpgsqlParameter("@p_abiscode", this.SqlNullIfEmpty(pAbiscode, null));
            var p_Rfidcode = new NpgsqlParameter("@p_rfidcode", this.SqlNullIfEmpty(pRfidcode, null));
            var p_Serialnumber = new NpgsqlParameter("@p_serialnumber", this.SqlNullIfEmpty(pSerialnumber, null));
            var p_Email = new NpgsqlParameter("@p_email", this.SqlNullIfEmpty(pEmail, null));
            var p_Deviceid = new NpgsqlParameter("@p_deviceid", this.SqlNullIfEmpty(pDeviceid, null));
            // The parameter is marked InputOutput, so Npgsql both sends its value and writes a
            // value back into it after execution. Its starting value is newId, or DBNull.Value
            // when newId is null.
            var p_newId = new NpgsqlParameter { ParameterName = "@new_id", Direction = ParameterDirection.InputOutput, Value = this.SqlNullIfEmpty(newId, null), Size = int.MaxValue };


            string sqlQuery = @"SELECT * FROM public.easybookdll_reader_modify(@p_opid, @p_readerid, @p_name, @p_abiscode, @p_rfidcode, @p_serialnumber, @p_email, @p_deviceid, @new_id)";
            // p_newId holds its post-call value only after this statement completes, so the
            // copy-back must come after it.
            int reply = Database.ExecuteSqlRaw(sqlQuery, p_Opid, p_Readerid, p_Name, p_Abiscode, p_Rfidcode, p_Serialnumber, p_Email, p_Deviceid, p_newId);
            // If the parameter ends as DBNull.Value, newId keeps the caller's input. For example,
            // a caller passing null whose call yields 42 sees newId become 42, and a DBNull result
            // leaves it null.
            this.SqlRefResult(p_newId, ref newId);
            return reply;
        }
    }
}
