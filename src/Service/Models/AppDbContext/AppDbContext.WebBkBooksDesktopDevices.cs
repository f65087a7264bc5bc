/*
 * Adds to the partial AppDbContext a set of thin wrappers, each calling one PostgreSQL function in
 * the public schema by building named Npgsql parameters and running a fixed SELECT * FROM
 * statement. Every argument goes through SqlNullIfEmpty, with null as its second argument, before
 * it is bound, so all wrappers share one conversion step defined elsewhere in the class. Wrappers
 * for functions ending in modify or set run through Database.ExecuteSqlRaw and return only the int
 * EF Core reports. The get and search wrappers read through Set<T>().FromSqlRaw and materialise
 * lists of result types. Most wrappers come as a blocking and an Async pair with identical
 * parameters and SQL, and the device modify wrapper also returns a value through an InputOutput
 * parameter that is copied back after execution.
 */
using System;

using System.Data.Common;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Npgsql;

namespace Service.Models.AppDbContext {
    public partial class AppDbContext: DbContext {

        public int WebBkBookShelfModify(int? pOpid, int? pBookcaseid, int? pBookshelfid, string? pName, Guid? pOwnerid){


            // No NpgsqlDbType is set on any parameter in this file, so Npgsql infers the database
            // type from the CLR type of whatever value SqlNullIfEmpty hands back.
            var _pOpid = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            
            var _pBookcaseid = new NpgsqlParameter("@p_bookcaseid", SqlNullIfEmpty(pBookcaseid, null));
            
            var _pBookshelfid = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid, null));
            
            var _pName = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_bk_book_shelf_modify(@p_opid, @p_bookcaseid, @p_bookshelfid, @p_name, @p_ownerid)";
            return Database.ExecuteSqlRaw(_function, _pOpid, _pBookcaseid, _pBookshelfid, _pName, _pOwnerid);
        }

        /// <summary>
        /// Async twin of WebBkBookShelfModify. The method is not marked async: parameters are built
        /// on the calling thread and the Task from ExecuteSqlRawAsync is returned without awaiting.
        /// An exception while building parameters is therefore thrown at the call, while database
        /// errors only appear when the Task is awaited.
        /// </summary>
        public Task<int> WebBkBookShelfModifyAsync(int? pOpid, int? pBookcaseid, int? pBookshelfid, string? pName, Guid? pOwnerid){


            var _pOpid = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            
            var _pBookcaseid = new NpgsqlParameter("@p_bookcaseid", SqlNullIfEmpty(pBookcaseid, null));
            
            var _pBookshelfid = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid, null));
            
            var _pName = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_bk_book_shelf_modify(@p_opid, @p_bookcaseid, @p_bookshelfid, @p_name, @p_ownerid)";
            return Database.ExecuteSqlRawAsync(_function, _pOpid, _pBookcaseid, _pBookshelfid, _pName, _pOwnerid);
        }

        /// <summary>
        /// Reads the rows of public.web_bk_books_on_cell_get into WebBkBooksOnCellGet_Result.
        /// Set&lt;T&gt; requires that type to be part of the context model, and FromSqlRaw maps the
        /// returned columns to its properties by name. A column renamed or dropped in the function
        /// therefore breaks materialisation here.
        /// </summary>
        public List<WebBkBooksOnCellGet_Result> WebBkBooksOnCellGet(Guid? pCellid, Guid? pLibraryid, Guid? pOwnerid){


            var _pCellid = new NpgsqlParameter("@p_cellid", SqlNullIfEmpty(pCellid, null));
            
            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_bk_books_on_cell_get(@p_cellid, @p_libraryid, @p_ownerid)";
            // ToList executes the query at once, so nothing further can be composed over the raw
            // SQL through this wrapper and the caller gets a fully loaded list.
            return this.Set<WebBkBooksOnCellGet_Result>().FromSqlRaw(_function, _pCellid, _pLibraryid, _pOwnerid).ToList();
        }

        /// <summary>
        /// Returns the ToListAsync Task directly. A DbContext does not support overlapping
        /// operations, so the caller must await this before using the same context for another
        /// query.
        /// </summary>
        public Task<List<WebBkBooksOnCellGet_Result>> WebBkBooksOnCellGetAsync(Guid? pCellid, Guid? pLibraryid, Guid? pOwnerid){


            var _pCellid = new NpgsqlParameter("@p_cellid", SqlNullIfEmpty(pCellid, null));
            
            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_bk_books_on_cell_get(@p_cellid, @p_libraryid, @p_ownerid)";
            return this.Set<WebBkBooksOnCellGet_Result>().FromSqlRaw(_function, _pCellid, _pLibraryid, _pOwnerid).ToListAsync();
        }

        /// <summary>
        /// Both ids are passed on as they are; any filtering by library or owner happens inside
        /// public.web_bk_environment_get, not in this C#.
        /// </summary>
        public List<WebBkEnvironmentGet_Result> WebBkEnvironmentGet(Guid? pLibraryid, Guid? pOwnerid){


            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_bk_environment_get(@p_libraryid, @p_ownerid)";
            return this.Set<WebBkEnvironmentGet_Result>().FromSqlRaw(_function, _pLibraryid, _pOwnerid).ToList();
        }

        /// <summary>
        /// Async form of WebBkEnvironmentGet with the same parameters and statement; the returned
        /// Task must be awaited before the context is reused.
        /// </summary>
        public Task<List<WebBkEnvironmentGet_Result>> WebBkEnvironmentGetAsync(Guid? pLibraryid, Guid? pOwnerid){


            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_bk_environment_get(@p_libraryid, @p_ownerid)";
            return this.Set<WebBkEnvironmentGet_Result>().FromSqlRaw(_function, _pLibraryid, _pOwnerid).ToListAsync();
        }

        /// <summary>
        /// pCoordinates is passed as an opaque string, so its format is whatever
        /// public.web_bk_environment_modify accepts; this wrapper does no parsing or checking of
        /// it, nor of the integer ids.
        /// </summary>
        public int WebBkEnvironmentModify(int? pOpid, int? pEnvironmentid, int? pColorid, string? pCoordinates, Guid? pLibraryid){


            var _pOpid = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            
            var _pEnvironmentid = new NpgsqlParameter("@p_environmentid", SqlNullIfEmpty(pEnvironmentid, null));
            
            var _pColorid = new NpgsqlParameter("@p_colorid", SqlNullIfEmpty(pColorid, null));
            
            var _pCoordinates = new NpgsqlParameter("@p_coordinates", SqlNullIfEmpty(pCoordinates, null));
            
            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var _function = @"SELECT * FROM public.web_bk_environment_modify(@p_opid, @p_environmentid, @p_colorid, @p_coordinates, @p_libraryid)";
            return Database.ExecuteSqlRaw(_function, _pOpid, _pEnvironmentid, _pColorid, _pCoordinates, _pLibraryid);
        }

        /// <summary>
        /// Async counterpart of WebBkEnvironmentModify; the Task from ExecuteSqlRawAsync carries
        /// the same affected-row int, not a value returned by the function.
        /// </summary>
        public Task<int> WebBkEnvironmentModifyAsync(int? pOpid, int? pEnvironmentid, int? pColorid, string? pCoordinates, Guid? pLibraryid){


            var _pOpid = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            
            var _pEnvironmentid = new NpgsqlParameter("@p_environmentid", SqlNullIfEmpty(pEnvironmentid, null));
            
            var _pColorid = new NpgsqlParameter("@p_colorid", SqlNullIfEmpty(pColorid, null));
            
            var _pCoordinates = new NpgsqlParameter("@p_coordinates", SqlNullIfEmpty(pCoordinates, null));
            
            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var _function = @"SELECT * FROM public.web_bk_environment_modify(@p_opid, @p_environmentid, @p_colorid, @p_coordinates, @p_libraryid)";
            return Database.ExecuteSqlRawAsync(_function, _pOpid, _pEnvironmentid, _pColorid, _pCoordinates, _pLibraryid);
        }

        /// <summary>
        /// Two-argument setter keyed by a Guid station id. As with the other setters, its int
        /// result is the count ExecuteSqlRaw reports, not a status column from the function.
        /// </summary>
        public int WebBkStationCoordinatesSet(Guid? pStationid, string? pCoordinates){


            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            
            var _pCoordinates = new NpgsqlParameter("@p_coordinates", SqlNullIfEmpty(pCoordinates, null));

            var _function = @"SELECT * FROM public.web_bk_station_coordinates_set(@p_stationid, @p_coordinates)";
            return Database.ExecuteSqlRaw(_function, _pStationid, _pCoordinates);
        }

        /// <summary>
        /// Async form of WebBkStationCoordinatesSet, built the same way and returned unawaited.
        /// </summary>
        public Task<int> WebBkStationCoordinatesSetAsync(Guid? pStationid, string? pCoordinates){


            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));
            
            var _pCoordinates = new NpgsqlParameter("@p_coordinates", SqlNullIfEmpty(pCoordinates, null));

            var _function = @"SELECT * FROM public.web_bk_station_coordinates_set(@p_stationid, @p_coordinates)";
            return Database.ExecuteSqlRawAsync(_function, _pStationid, _pCoordinates);
        }

        /// <summary>
        /// The widest wrapper, with eight arguments including the cover bytes and the isspecial
        /// flag. When the value reaching the cover parameter is a byte[], Npgsql binds it as bytea,
        /// so the whole image travels inside that one parameter.
        /// </summary>
        public int WebBookModify(int? pBookid, string? pBookcode, string? pBookname, string? pAuthorsname, string? pDescription, bool? pIsspecial, byte[]? pCover, Guid? pLibraryid){


            var _pBookid = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid, null));
            
            var _pBookcode = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            
            var _pBookname = new NpgsqlParameter("@p_bookname", SqlNullIfEmpty(pBookname, null));
            
            var _pAuthorsname = new NpgsqlParameter("@p_authorsname", SqlNullIfEmpty(pAuthorsname, null));
            
            var _pDescription = new NpgsqlParameter("@p_description", SqlNullIfEmpty(pDescription, null));
            
            var _pIsspecial = new NpgsqlParameter("@p_isspecial", SqlNullIfEmpty(pIsspecial, null));
            
            var _pCover = new NpgsqlParameter("@p_cover", SqlNullIfEmpty(pCover, null));
            
            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var _function = @"SELECT * FROM public.web_book_modify(@p_bookid, @p_bookcode, @p_bookname, @p_authorsname, @p_description, @p_isspecial, @p_cover, @p_libraryid)";
            return Database.ExecuteSqlRaw(_function, _pBookid, _pBookcode, _pBookname, _pAuthorsname, _pDescription, _pIsspecial, _pCover, _pLibraryid);
        }

        /// <summary>
        /// Async form of WebBookModify. Because the parameters are built before the Task starts,
        /// the cover array is already attached to its parameter when this method returns.
        /// </summary>
        public Task<int> WebBookModifyAsync(int? pBookid, string? pBookcode, string? pBookname, string? pAuthorsname, string? pDescription, bool? pIsspecial, byte[]? pCover, Guid? pLibraryid){


            var _pBookid = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid, null));
            
            var _pBookcode = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode, null));
            
            var _pBookname = new NpgsqlParameter("@p_bookname", SqlNullIfEmpty(pBookname, null));
            
            var _pAuthorsname = new NpgsqlParameter("@p_authorsname", SqlNullIfEmpty(pAuthorsname, null));
            
            var _pDescription = new NpgsqlParameter("@p_description", SqlNullIfEmpty(pDescription, null));
            
            var _pIsspecial = new NpgsqlParameter("@p_isspecial", SqlNullIfEmpty(pIsspecial, null));
            
            var _pCover = new NpgsqlParameter("@p_cover", SqlNullIfEmpty(pCover, null));
            
            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var _function = @"SELECT * FROM public.web_book_modify(@p_bookid, @p_bookcode, @p_bookname, @p_authorsname, @p_description, @p_isspecial, @p_cover, @p_libraryid)";
            return Database.ExecuteSqlRawAsync(_function, _pBookid, _pBookcode, _pBookname, _pAuthorsname, _pDescription, _pIsspecial, _pCover, _pLibraryid);
        }

        /// <summary>
        /// The search text is sent as a bound parameter and is never concatenated into the SQL, so
        /// quotes or pattern characters in pSearchstring reach web_book_search as data. How
        /// matching works is decided inside that function.
        /// </summary>
        public List<WebBookSearch_Result> WebBookSearch(string? pSearchstring, Guid? pLibraryid){


            var _pSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            
            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var _function = @"SELECT * FROM public.web_book_search(@p_searchstring, @p_libraryid)";
            return this.Set<WebBookSearch_Result>().FromSqlRaw(_function, _pSearchstring, _pLibraryid).ToList();
        }

        /// <summary>
        /// Async form of WebBookSearch; the list arrives only when the returned Task completes.
        /// </summary>
        public Task<List<WebBookSearch_Result>> WebBookSearchAsync(string? pSearchstring, Guid? pLibraryid){


            var _pSearchstring = new NpgsqlParameter("@p_searchstring", SqlNullIfEmpty(pSearchstring, null));
            
            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var _function = @"SELECT * FROM public.web_book_search(@p_searchstring, @p_libraryid)";
            return this.Set<WebBookSearch_Result>().FromSqlRaw(_function, _pSearchstring, _pLibraryid).ToListAsync();
        }

        /// <summary>
        /// Takes only the station id, with no owner or library argument, unlike most of the other
        /// get wrappers here.
        /// </summary>
        public List<WebBooksOnVendingStationGet_Result> WebBooksOnVendingStationGet(Guid? pStationid){


            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));

            var _function = @"SELECT * FROM public.web_books_on_vending_station_get(@p_stationid)";
            return this.Set<WebBooksOnVendingStationGet_Result>().FromSqlRaw(_function, _pStationid).ToList();
        }

        public Task<List<WebBooksOnVendingStationGet_Result>> WebBooksOnVendingStationGetAsync(Guid? pStationid){


            var _pStationid = new NpgsqlParameter("@p_stationid", SqlNullIfEmpty(pStationid, null));

            var _function = @"SELECT * FROM public.web_books_on_vending_station_get(@p_stationid)";
            return this.Set<WebBooksOnVendingStationGet_Result>().FromSqlRaw(_function, _pStationid).ToListAsync();
        }

        /// <summary>
        /// Takes no arguments, so FromSqlRaw gets no parameters and the statement text never
        /// varies.
        /// </summary>
        public List<WebColorsGet_Result> WebColorsGet(){


            var _function = @"SELECT * FROM public.web_colors_get()";
            return this.Set<WebColorsGet_Result>().FromSqlRaw(_function).ToList();
        }

        public Task<List<WebColorsGet_Result>> WebColorsGetAsync(){


            var _function = @"SELECT * FROM public.web_colors_get()";
            return this.Set<WebColorsGet_Result>().FromSqlRaw(_function).ToListAsync();
        }

        /// <summary>
        /// Returns a list even though the function name suggests a current device; an empty list
        /// simply means the function produced no rows for this device and owner.
        /// </summary>
        public List<WebDesktopDeviceCurrentGet_Result> WebDesktopDeviceCurrentGet(Guid? pDeviceid, Guid? pOwnerid){


            var _pDeviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_desktop_device_current_get(@p_deviceid, @p_ownerid)";
            return this.Set<WebDesktopDeviceCurrentGet_Result>().FromSqlRaw(_function, _pDeviceid, _pOwnerid).ToList();
        }

        public Task<List<WebDesktopDeviceCurrentGet_Result>> WebDesktopDeviceCurrentGetAsync(Guid? pDeviceid, Guid? pOwnerid){


            var _pDeviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_desktop_device_current_get(@p_deviceid, @p_ownerid)";
            return this.Set<WebDesktopDeviceCurrentGet_Result>().FromSqlRaw(_function, _pDeviceid, _pOwnerid).ToListAsync();
        }

        public int WebDesktopDeviceModify(int? pOpid, Guid? pId, string? pName, int? pTypeid, string? pCfg, string? pCfg2, Guid? pLibraryid, ref Guid? newId){

            // The parameter starts from the caller's newId after SqlNullIfEmpty, so the incoming
            // id is also sent to the function as its last argument; Size is set to Int32.MaxValue.
            var newId_ = new NpgsqlParameter {
                ParameterName = "@new_id",
                Direction = System.Data.ParameterDirection.InputOutput,
                Value = SqlNullIfEmpty(newId, null),
                Size = Int32.MaxValue,
            };
            
            var _pOpid = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid, null));
            
            var _pId = new NpgsqlParameter("@p_id", SqlNullIfEmpty(pId, null));
            
            var _pName = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName, null));
            
            var _pTypeid = new NpgsqlParameter("@p_typeid", SqlNullIfEmpty(pTypeid, null));
            
            var _pCfg = new NpgsqlParameter("@p_cfg", SqlNullIfEmpty(pCfg, null));
            
            var _pCfg2 = new NpgsqlParameter("@p_cfg2", SqlNullIfEmpty(pCfg2, null));
            
            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));

            var _function = @"SELECT * FROM public.web_desktop_device_modify(@p_opid, @p_id, @p_name, @p_typeid, @p_cfg, @p_cfg2, @p_libraryid, @new_id)";
            // newId_ is passed last, matching @new_id's position at the end of the SQL; since the
            // parameters are named, their order in this argument list does not itself bind them.
            var _result = Database.ExecuteSqlRaw(_function, _pOpid, _pId, _pName, _pTypeid, _pCfg, _pCfg2, _pLibraryid, newId_);
            // This must run after ExecuteSqlRaw, because the parameter's Value can only have been
            // updated by the executed command. SqlRefResult then writes into the caller's ref
            // variable.
            this.SqlRefResult(newId_, ref newId);

            // The int returned is ExecuteSqlRaw's own count and is independent of whatever ended
            // up in newId.
            return _result;
        }

        /// <summary>
        /// The date is bound with no explicit NpgsqlDbType, so Npgsql chooses the PostgreSQL type
        /// from the DateTime value (after SqlNullIfEmpty) rather than from the function's declared
        /// argument type.
        /// </summary>
        public List<WebDesktopDeviceMonitoringGet_Result> WebDesktopDeviceMonitoringGet(Guid? pDeviceid, DateTime? pSelecteddate, Guid? pOwnerid){


            var _pDeviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));
            
            var _pSelecteddate = new NpgsqlParameter("@p_selecteddate", SqlNullIfEmpty(pSelecteddate, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_desktop_device_monitoring_get(@p_deviceid, @p_selecteddate, @p_ownerid)";
            return this.Set<WebDesktopDeviceMonitoringGet_Result>().FromSqlRaw(_function, _pDeviceid, _pSelecteddate, _pOwnerid).ToList();
        }

        /// <summary>
        /// Async form of WebDesktopDeviceMonitoringGet, returned unawaited with the same three
        /// parameters.
        /// </summary>
        public Task<List<WebDesktopDeviceMonitoringGet_Result>> WebDesktopDeviceMonitoringGetAsync(Guid? pDeviceid, DateTime? pSelecteddate, Guid? pOwnerid){


            var _pDeviceid = new NpgsqlParameter("@p_deviceid", SqlNullIfEmpty(pDeviceid, null));
            
            var _pSelecteddate = new NpgsqlParameter("@p_selecteddate", SqlNullIfEmpty(pSelecteddate, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_desktop_device_monitoring_get(@p_deviceid, @p_selecteddate, @p_ownerid)";
            return this.Set<WebDesktopDeviceMonitoringGet_Result>().FromSqlRaw(_function, _pDeviceid, _pSelecteddate, _pOwnerid).ToListAsync();
        }

        /// <summary>
        /// Lists devices through public.web_desktop_devices_get with the same library and owner
        /// pair used by WebBkEnvironmentGet.
        /// </summary>
        public List<WebDesktopDevicesGet_Result> WebDesktopDevicesGet(Guid? pLibraryid, Guid? pOwnerid){


            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_desktop_devices_get(@p_libraryid, @p_ownerid)";
            return this.Set<WebDesktopDevicesGet_Result>().FromSqlRaw(_function, _pLibraryid, _pOwnerid).ToList();
        }

        /// <summary>
        /// Async form of WebDesktopDevicesGet.
        /// </summary>
        public Task<List<WebDesktopDevicesGet_Result>> WebDesktopDevicesGetAsync(Guid? pLibraryid, Guid? pOwnerid){


            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));

            var _function = @"SELECT * FROM public.web_desktop_devices_get(@p_libraryid, @p_ownerid)";
            return this.Set<WebDesktopDevicesGet_Result>().FromSqlRaw(_function, _pLibraryid, _pOwnerid).ToListAsync();
        }

        /// <summary>
        /// Sorting and paging are left to the function. The four integers are passed through after
        /// SqlNullIfEmpty with no range check, so a null, zero or negative value reaches
        /// public.web_desktop_devices_history_get unchanged in kind.
        /// </summary>
        public List<WebDesktopDevicesHistoryGet_Result> WebDesktopDevicesHistoryGet(Guid? pLibraryid, Guid? pOwnerid, int? pSortid, int? pSortdirection, int? pRowsonpage, int? pRowsoffset){


            var _pLibraryid = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid, null));
            
            var _pOwnerid = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid, null));
            
            var _pSortid = new NpgsqlParameter("@p_sortid", SqlNullIfEmpty(pSortid, null));
            
            var _pSortdirection = new NpgsqlParameter("@p_sortdirection", SqlNullIfEmpty(pSortdirection, null));
            
            var _pRowsonpage = new NpgsqlParameter("@p_rowsonpage", SqlNullIfEmpty(pRowsonpage, null));
            
            var _pRowsoffset = new NpgsqlParameter("@p_rowsoffset", SqlNullIfEmpty(pRowsoffset, null));

            var _function = @"SELECT * FROM public.web_desktop_devices_history_get(@p_libraryid, @p_ownerid, @p_sortid, @p_sortdirection, @p_rowsonpage, @p_rowsoffset)";
            // ToList loads the whole page the function returns into memory in a single round trip;
            // the page size is limited only by what the function does with p_rowsonpage.
            return this.Set<WebDesktopDevicesHistoryGet_Result>().FromSqlRaw(_function, _pLibraryid, _pOwnerid, _pSortid, _pSortdirection, _pRowsonpage, _pRowsoffset).ToList();
        }

    }
}
