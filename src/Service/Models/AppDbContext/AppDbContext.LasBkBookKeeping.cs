/*
 * Exposes PostgreSQL functions in the public schema for sections, bookcases, shelves, cells and
 * books as methods on the EF Core context, and most operations come in a synchronous and an
 * asynchronous form. Every method passes each argument through SqlNullIfEmpty, wraps it in a named
 * NpgsqlParameter, and builds a SELECT * FROM function call. Write-style calls run through
 * Database.ExecuteSqlRaw or ExecuteSqlRawAsync, which discard any rows the function yields and
 * return only the provider's int. Read-style calls run through Set<T>().FromSqlRaw and materialise
 * the function's rows into a list of a result type.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Service.Models.AppDbContext;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// Adds or changes a bookcase through las_bk_book_case_add_modify, with pOpid as the function's
    /// first argument. The int comes from ExecuteSqlRaw, so it is the provider's affected-rows
    /// figure and not the function's own return value.
    /// </summary>
    public int LasBkBookCaseAddModify(int? pOpid, int? pBookcaseid, string pName, string pCoordinates, int? pSectionid, Guid? pLibraryid, Guid? pOwnerid)
    {
        // Each argument goes through SqlNullIfEmpty before wrapping. The "@p_..." name ties the
        // parameter to the matching placeholder in the SQL text below, so a rename must change
        // both places.
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pBookcaseidParam = new NpgsqlParameter("@p_bookcaseid", SqlNullIfEmpty(pBookcaseid));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pCoordinatesParam = new NpgsqlParameter("@p_coordinates", SqlNullIfEmpty(pCoordinates));
        var pSectionidParam = new NpgsqlParameter("@p_sectionid", SqlNullIfEmpty(pSectionid));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        // PostgreSQL binds these arguments by position, so the placeholder order must follow the
        // function's parameter order, regardless of the order the C# parameters were declared in.
        string sql = "SELECT * FROM public.las_bk_book_case_add_modify(@p_opid, @p_bookcaseid, @p_name, @p_coordinates, @p_sectionid, @p_libraryid, @p_ownerid)";
        // The parameters are passed as DbParameter objects, so their values travel separately from
        // the SQL text and are not spliced into the string.
        return Database.ExecuteSqlRaw(sql, pOpidParam, pBookcaseidParam, pNameParam, pCoordinatesParam, pSectionidParam, pLibraryidParam, pOwneridParam);
    }

    /// <summary>
    /// Async form of the bookcase add/modify call with identical parameter handling. The parameters
    /// are built synchronously before the task is returned.
    /// </summary>
    public Task<int> LasBkBookCaseAddModifyAsync(int? pOpid, int? pBookcaseid, string pName, string pCoordinates, int? pSectionid, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pBookcaseidParam = new NpgsqlParameter("@p_bookcaseid", SqlNullIfEmpty(pBookcaseid));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pCoordinatesParam = new NpgsqlParameter("@p_coordinates", SqlNullIfEmpty(pCoordinates));
        var pSectionidParam = new NpgsqlParameter("@p_sectionid", SqlNullIfEmpty(pSectionid));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sql = "SELECT * FROM public.las_bk_book_case_add_modify(@p_opid, @p_bookcaseid, @p_name, @p_coordinates, @p_sectionid, @p_libraryid, @p_ownerid)";
        // The task is returned without being awaited, and no CancellationToken is supplied, so the
        // call cannot be cancelled from here.
        return Database.ExecuteSqlRawAsync(sql, pOpidParam, pBookcaseidParam, pNameParam, pCoordinatesParam, pSectionidParam, pLibraryidParam, pOwneridParam);
    }

    /// <summary>
    /// Looks up book rows by code through las_bk_book_info_by_epc_get, filtered by library and
    /// owner. Set&lt;T&gt;() requires LasBkBookInfoByEpcGet_Result to be part of the EF model, or
    /// EF throws when the query runs.
    /// </summary>
    public List<LasBkBookInfoByEpcGet_Result> LasBkBookInfoByEpcGet(string pBookcode, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pBookcodeParam = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        // SELECT * means every column the function returns must map to a property of the result
        // type by column name.
        string sql = "SELECT * FROM public.las_bk_book_info_by_epc_get(@p_bookcode, @p_libraryid, @p_ownerid)";
        // FromSqlRaw on its own is lazy, and ToList runs the query at once and buffers every row.
        // A function that yields no rows gives an empty list, not null.
        return Set<LasBkBookInfoByEpcGet_Result>().FromSqlRaw(sql, pBookcodeParam, pLibraryidParam, pOwneridParam).ToList();
    }

    /// <summary>
    /// Async version of the code lookup. The query runs when ToListAsync is awaited by the caller.
    /// </summary>
    public Task<List<LasBkBookInfoByEpcGet_Result>> LasBkBookInfoByEpcGetAsync(string pBookcode, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pBookcodeParam = new NpgsqlParameter("@p_bookcode", SqlNullIfEmpty(pBookcode));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sql = "SELECT * FROM public.las_bk_book_info_by_epc_get(@p_bookcode, @p_libraryid, @p_ownerid)";
        // ToListAsync here is the EF Core extension from the Microsoft.EntityFrameworkCore
        // namespace.
        return Set<LasBkBookInfoByEpcGet_Result>().FromSqlRaw(sql, pBookcodeParam, pLibraryidParam, pOwneridParam).ToListAsync();
    }

    /// <summary>
    /// Deletes a book by id through las_bk_book_keeping_book_delete. Any value the function returns
    /// is discarded by ExecuteSqlRaw.
    /// </summary>
    public int LasBkBookKeepingBookDelete(int? pBookid)
    {
        var pBookidParam = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid));

        // The function is called as a SELECT, so the database decides what deletion means, and
        // this method only reports the provider's int.
        string sql = "SELECT * FROM public.las_bk_book_keeping_book_delete(@p_bookid)";
        return Database.ExecuteSqlRaw(sql, pBookidParam);
    }

    /// <summary>
    /// Async form of the book delete with the same single parameter.
    /// </summary>
    public Task<int> LasBkBookKeepingBookDeleteAsync(int? pBookid)
    {
        var pBookidParam = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid));

        string sql = "SELECT * FROM public.las_bk_book_keeping_book_delete(@p_bookid)";
        return Database.ExecuteSqlRawAsync(sql, pBookidParam);
    }

    /// <summary>
    /// Calls las_bk_book_remove, a separate database function from las_bk_book_keeping_book_delete,
    /// with the same book id argument. What the two do differently lives in the database.
    /// </summary>
    public int LasBkBookRemove(int? pBookid)
    {
        var pBookidParam = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid));

        string sql = "SELECT * FROM public.las_bk_book_remove(@p_bookid)";
        return Database.ExecuteSqlRaw(sql, pBookidParam);
    }

    /// <summary>
    /// Async form of the book remove call. Its int result comes from ExecuteSqlRawAsync.
    /// </summary>
    public Task<int> LasBkBookRemoveAsync(int? pBookid)
    {
        var pBookidParam = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid));

        string sql = "SELECT * FROM public.las_bk_book_remove(@p_bookid)";
        return Database.ExecuteSqlRawAsync(sql, pBookidParam);
    }

    /// <summary>
    /// Runs a word search within a library through las_bk_book_search and maps each row to
    /// LasBkBookSearch_Result.
    /// </summary>
    public List<LasBkBookSearch_Result> LasBkBookSearch(string pWord, Guid? pLibraryid)
    {
        var pWordParam = new NpgsqlParameter("@p_word", SqlNullIfEmpty(pWord));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        string sql = "SELECT * FROM public.las_bk_book_search(@p_word, @p_libraryid)";
        // The search word reaches the function as a bound parameter, so characters inside it are
        // not parsed as SQL.
        return Set<LasBkBookSearch_Result>().FromSqlRaw(sql, pWordParam, pLibraryidParam).ToList();
    }

    /// <summary>
    /// Async version of the word search. It is built the same way and materialised with
    /// ToListAsync.
    /// </summary>
    public Task<List<LasBkBookSearch_Result>> LasBkBookSearchAsync(string pWord, Guid? pLibraryid)
    {
        var pWordParam = new NpgsqlParameter("@p_word", SqlNullIfEmpty(pWord));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        string sql = "SELECT * FROM public.las_bk_book_search(@p_word, @p_libraryid)";
        return Set<LasBkBookSearch_Result>().FromSqlRaw(sql, pWordParam, pLibraryidParam).ToListAsync();
    }

    /// <summary>
    /// Binds a book to a cell through las_bk_book_to_cell_bind. The book is keyed by an int and the
    /// cell and owner by Guids.
    /// </summary>
    public int LasBkBookToCellBind(int? pBookid, Guid? pBookcellid, Guid? pOwnerid)
    {
        var pBookidParam = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid));
        var pBookcellidParam = new NpgsqlParameter("@p_bookcellid", SqlNullIfEmpty(pBookcellid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        // The argument order is book id, then cell id, then owner id.
        string sql = "SELECT * FROM public.las_bk_book_to_cell_bind(@p_bookid, @p_bookcellid, @p_ownerid)";
        return Database.ExecuteSqlRaw(sql, pBookidParam, pBookcellidParam, pOwneridParam);
    }

    /// <summary>
    /// Async form of the book-to-cell bind, returning the provider's int through a task.
    /// </summary>
    public Task<int> LasBkBookToCellBindAsync(int? pBookid, Guid? pBookcellid, Guid? pOwnerid)
    {
        var pBookidParam = new NpgsqlParameter("@p_bookid", SqlNullIfEmpty(pBookid));
        var pBookcellidParam = new NpgsqlParameter("@p_bookcellid", SqlNullIfEmpty(pBookcellid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sql = "SELECT * FROM public.las_bk_book_to_cell_bind(@p_bookid, @p_bookcellid, @p_ownerid)";
        return Database.ExecuteSqlRawAsync(sql, pBookidParam, pBookcellidParam, pOwneridParam);
    }

    /// <summary>
    /// Adds or changes a bookcase section. Unlike the other add/modify calls, pOpid is the last
    /// argument here, to match the position of p_opid in the function call.
    /// </summary>
    public int LasBkBookcaseSectionAddModify(int? pBooksectionid, string pBooksectionname, Guid? pLibraryid, Guid? pOwnerid, int? pOpid)
    {
        var pBooksectionidParam = new NpgsqlParameter("@p_booksectionid", SqlNullIfEmpty(pBooksectionid));
        var pBooksectionnameParam = new NpgsqlParameter("@p_booksectionname", SqlNullIfEmpty(pBooksectionname));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));

        // Placeholders follow the function's positional order: section id, name, library, owner,
        // op id. Reordering them would pass values to the wrong arguments.
        string sql = "SELECT * FROM public.las_bk_bookcase_section_add_modify(@p_booksectionid, @p_booksectionname, @p_libraryid, @p_ownerid, @p_opid)";
        return Database.ExecuteSqlRaw(sql, pBooksectionidParam, pBooksectionnameParam, pLibraryidParam, pOwneridParam, pOpidParam);
    }

    /// <summary>
    /// Async form of the section add/modify, with the same argument order and the same discarded
    /// function result.
    /// </summary>
    public Task<int> LasBkBookcaseSectionAddModifyAsync(int? pBooksectionid, string pBooksectionname, Guid? pLibraryid, Guid? pOwnerid, int? pOpid)
    {
        var pBooksectionidParam = new NpgsqlParameter("@p_booksectionid", SqlNullIfEmpty(pBooksectionid));
        var pBooksectionnameParam = new NpgsqlParameter("@p_booksectionname", SqlNullIfEmpty(pBooksectionname));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));

        string sql = "SELECT * FROM public.las_bk_bookcase_section_add_modify(@p_booksectionid, @p_booksectionname, @p_libraryid, @p_ownerid, @p_opid)";
        return Database.ExecuteSqlRawAsync(sql, pBooksectionidParam, pBooksectionnameParam, pLibraryidParam, pOwneridParam, pOpidParam);
    }

    /// <summary>
    /// Lists sections for one library through las_bk_bookcase_sections_get.
    /// </summary>
    public List<LasBkBookcaseSectionsGet_Result> LasBkBookcaseSectionsGet(Guid? pLibraryid)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        string sql = "SELECT * FROM public.las_bk_bookcase_sections_get(@p_libraryid)";
        // ToList buffers the whole result in memory, so a large library yields a list of matching
        // size.
        return Set<LasBkBookcaseSectionsGet_Result>().FromSqlRaw(sql, pLibraryidParam).ToList();
    }

    /// <summary>
    /// Async form of the section listing.
    /// </summary>
    public Task<List<LasBkBookcaseSectionsGet_Result>> LasBkBookcaseSectionsGetAsync(Guid? pLibraryid)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        string sql = "SELECT * FROM public.las_bk_bookcase_sections_get(@p_libraryid)";
        return Set<LasBkBookcaseSectionsGet_Result>().FromSqlRaw(sql, pLibraryidParam).ToListAsync();
    }

    /// <summary>
    /// Lists bookcases together with their shelves, filtered by section, library and owner. The row
    /// shape is fixed by LasBkBookcasesAndShelvesGet_Result.
    /// </summary>
    public List<LasBkBookcasesAndShelvesGet_Result> LasBkBookcasesAndShelvesGet(int? pSectionid, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pSectionidParam = new NpgsqlParameter("@p_sectionid", SqlNullIfEmpty(pSectionid));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sql = "SELECT * FROM public.las_bk_bookcases_and_shelves_get(@p_sectionid, @p_libraryid, @p_ownerid)";
        return Set<LasBkBookcasesAndShelvesGet_Result>().FromSqlRaw(sql, pSectionidParam, pLibraryidParam, pOwneridParam).ToList();
    }

    /// <summary>
    /// Async form of the bookcase-and-shelf listing with the same three filters.
    /// </summary>
    public Task<List<LasBkBookcasesAndShelvesGet_Result>> LasBkBookcasesAndShelvesGetAsync(int? pSectionid, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pSectionidParam = new NpgsqlParameter("@p_sectionid", SqlNullIfEmpty(pSectionid));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sql = "SELECT * FROM public.las_bk_bookcases_and_shelves_get(@p_sectionid, @p_libraryid, @p_ownerid)";
        return Set<LasBkBookcasesAndShelvesGet_Result>().FromSqlRaw(sql, pSectionidParam, pLibraryidParam, pOwneridParam).ToListAsync();
    }

    /// <summary>
    /// Lists bookcases for a library through las_bk_bookcases_get, with only a library filter.
    /// </summary>
    public List<LasBkBookcasesGet_Result> LasBkBookcasesGet(Guid? pLibraryid)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        string sql = "SELECT * FROM public.las_bk_bookcases_get(@p_libraryid)";
        return Set<LasBkBookcasesGet_Result>().FromSqlRaw(sql, pLibraryidParam).ToList();
    }

    /// <summary>
    /// Async form of the bookcase listing.
    /// </summary>
    public Task<List<LasBkBookcasesGet_Result>> LasBkBookcasesGetAsync(Guid? pLibraryid)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        string sql = "SELECT * FROM public.las_bk_bookcases_get(@p_libraryid)";
        return Set<LasBkBookcasesGet_Result>().FromSqlRaw(sql, pLibraryidParam).ToListAsync();
    }

    /// <summary>
    /// Adds or changes a cell on a shelf. The shelf is keyed by an int and the cell by a Guid, and
    /// pOpid comes first as in the bookcase and shelf calls.
    /// </summary>
    public int LasBkBookcellAddModify(int? pOpid, int? pBookshelfid, Guid? pBookcellid)
    {
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pBookshelfidParam = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid));
        var pBookcellidParam = new NpgsqlParameter("@p_bookcellid", SqlNullIfEmpty(pBookcellid));

        string sql = "SELECT * FROM public.las_bk_bookcell_add_modify(@p_opid, @p_bookshelfid, @p_bookcellid)";
        return Database.ExecuteSqlRaw(sql, pOpidParam, pBookshelfidParam, pBookcellidParam);
    }

    /// <summary>
    /// Async form of the cell add/modify.
    /// </summary>
    public Task<int> LasBkBookcellAddModifyAsync(int? pOpid, int? pBookshelfid, Guid? pBookcellid)
    {
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pBookshelfidParam = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid));
        var pBookcellidParam = new NpgsqlParameter("@p_bookcellid", SqlNullIfEmpty(pBookcellid));

        string sql = "SELECT * FROM public.las_bk_bookcell_add_modify(@p_opid, @p_bookshelfid, @p_bookcellid)";
        return Database.ExecuteSqlRawAsync(sql, pOpidParam, pBookshelfidParam, pBookcellidParam);
    }

    /// <summary>
    /// Lists the cells on one shelf for an owner through las_bk_bookcells_on_shelf_get.
    /// </summary>
    public List<LasBkBookcellsOnShelfGet_Result> LasBkBookcellsOnShelfGet(int? pBookshelfid, Guid? pOwnerid)
    {
        var pBookshelfidParam = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sql = "SELECT * FROM public.las_bk_bookcells_on_shelf_get(@p_bookshelfid, @p_ownerid)";
        return Set<LasBkBookcellsOnShelfGet_Result>().FromSqlRaw(sql, pBookshelfidParam, pOwneridParam).ToList();
    }

    /// <summary>
    /// Async form of the cell listing, materialised with ToListAsync.
    /// </summary>
    public Task<List<LasBkBookcellsOnShelfGet_Result>> LasBkBookcellsOnShelfGetAsync(int? pBookshelfid, Guid? pOwnerid)
    {
        var pBookshelfidParam = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sql = "SELECT * FROM public.las_bk_bookcells_on_shelf_get(@p_bookshelfid, @p_ownerid)";
        return Set<LasBkBookcellsOnShelfGet_Result>().FromSqlRaw(sql, pBookshelfidParam, pOwneridParam).ToListAsync();
    }

    /// <summary>
    /// Lists books for a library through las_bk_books_get.
    /// </summary>
    public List<LasBkBooksGet_Result> LasBkBooksGet(Guid? pLibraryid)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        string sql = "SELECT * FROM public.las_bk_books_get(@p_libraryid)";
        return Set<LasBkBooksGet_Result>().FromSqlRaw(sql, pLibraryidParam).ToList();
    }

    /// <summary>
    /// Async form of the book listing.
    /// </summary>
    public Task<List<LasBkBooksGet_Result>> LasBkBooksGetAsync(Guid? pLibraryid)
    {
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));

        string sql = "SELECT * FROM public.las_bk_books_get(@p_libraryid)";
        return Set<LasBkBooksGet_Result>().FromSqlRaw(sql, pLibraryidParam).ToListAsync();
    }

    /// <summary>
    /// Lists the books in one cell through las_bk_books_on_cell_get. The cell id parameter is named
    /// p_cellid here, while the bind call uses p_bookcellid, and each name must match its own SQL
    /// text.
    /// </summary>
    public List<LasBkBooksOnCellGet_Result> LasBkBooksOnCellGet(Guid? pCellid, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pCellidParam = new NpgsqlParameter("@p_cellid", SqlNullIfEmpty(pCellid));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sql = "SELECT * FROM public.las_bk_books_on_cell_get(@p_cellid, @p_libraryid, @p_ownerid)";
        return Set<LasBkBooksOnCellGet_Result>().FromSqlRaw(sql, pCellidParam, pLibraryidParam, pOwneridParam).ToList();
    }

    /// <summary>
    /// Async form of the books-in-cell listing with the same three Guid filters.
    /// </summary>
    public Task<List<LasBkBooksOnCellGet_Result>> LasBkBooksOnCellGetAsync(Guid? pCellid, Guid? pLibraryid, Guid? pOwnerid)
    {
        var pCellidParam = new NpgsqlParameter("@p_cellid", SqlNullIfEmpty(pCellid));
        var pLibraryidParam = new NpgsqlParameter("@p_libraryid", SqlNullIfEmpty(pLibraryid));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        string sql = "SELECT * FROM public.las_bk_books_on_cell_get(@p_cellid, @p_libraryid, @p_ownerid)";
        return Set<LasBkBooksOnCellGet_Result>().FromSqlRaw(sql, pCellidParam, pLibraryidParam, pOwneridParam).ToListAsync();
    }

    /// <summary>
    /// Adds or changes a shelf within a bookcase. Both the bookcase and the shelf are keyed by
    /// ints, and pOpid is the first argument.
    /// </summary>
    public int LasBkBookshelfAddModify(int? pOpid, int? pBookcaseid, int? pBookshelfid, string pName, Guid? pOwnerid)
    {
        var pOpidParam = new NpgsqlParameter("@p_opid", SqlNullIfEmpty(pOpid));
        var pBookcaseidParam = new NpgsqlParameter("@p_bookcaseid", SqlNullIfEmpty(pBookcaseid));
        var pBookshelfidParam = new NpgsqlParameter("@p_bookshelfid", SqlNullIfEmpty(pBookshelfid));
        var pNameParam = new NpgsqlParameter("@p_name", SqlNullIfEmpty(pName));
        var pOwneridParam = new NpgsqlParameter("@p_ownerid", SqlNullIfEmpty(pOwnerid));

        // Placeholder order: op id, bookcase id, shelf id, name, owner. It has to follow the
        // position of each argument in las_bk_bookshelf_add_modify.
        string sql = "SELECT * FROM public.las_bk_bookshelf_add_modify(@p_opid, @p_bookcaseid, @p_bookshelfid, @p_name, @p_ownerid)";
        return Database.ExecuteSqlRaw(sql, pOpidParam, pBookcaseidParam, pBookshelfidParam, pNameParam, pOwneridParam);
    }
}
