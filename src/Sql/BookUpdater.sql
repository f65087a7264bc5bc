-- Служба BookUpdater (BookUpdaterServiceController, api.svc/book): дополняет сведения о книгах из АБИС.

-- Коды книг библиотеки, сведения о которых ещё не обновлялись
CREATE OR REPLACE FUNCTION public.book_book_code_get(p_libraryid uuid)
RETURNS TABLE(book_code text)
LANGUAGE sql AS $$
    SELECT b.book_code FROM lib_books b
    WHERE b.library_id = p_libraryid AND b.date_updated IS NULL AND b.book_code IS NOT NULL
    ORDER BY b.id;
$$;

-- Коды книг из кэша хранения фонда библиотеки, ещё не проверенные службой
CREATE OR REPLACE FUNCTION public.book_books_cache_get(p_libraryid uuid)
RETURNS TABLE(book_code text)
LANGUAGE sql AS $$
    SELECT c.book_code FROM bk_books_caches c
    WHERE c.library_id = p_libraryid AND NOT c.is_checked
    ORDER BY c.date_created, c.book_code;
$$;

-- Сведения о книге: название, место, признак книги; книга отмечается обновлённой
CREATE OR REPLACE FUNCTION public.book_book_info_update(p_bookcode text, p_bookname text, p_bookplace text, p_isbook integer,
    p_libraryid uuid)
RETURNS integer LANGUAGE sql AS $$
    UPDATE lib_books SET book_name = p_bookname, book_place = p_bookplace, is_book = COALESCE(p_isbook, is_book),
        date_updated = localtimestamp
    WHERE book_code = p_bookcode AND library_id = p_libraryid;
    SELECT 1;
$$;

-- Полные сведения о книге (с авторами и состоянием); книги с таким кодом в библиотеке ещё нет (новая из кэша) — добавляется
CREATE OR REPLACE FUNCTION public.book_book_full_info_update(p_bookcode text, p_bookname text, p_authorsname text, p_bookplace text,
    p_isbook integer, p_libraryid uuid, p_stateid integer)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    UPDATE lib_books SET book_name = p_bookname, authors_name = p_authorsname, book_place = p_bookplace,
        is_book = COALESCE(p_isbook, is_book), state_id = p_stateid, date_updated = localtimestamp
    WHERE book_code = p_bookcode AND library_id = p_libraryid;
    IF NOT FOUND AND p_bookcode IS NOT NULL AND p_libraryid IS NOT NULL THEN
        INSERT INTO lib_books (date_created, book_code, book_name, authors_name, date_updated, is_book, book_place, library_id,
            is_special, state_id)
        VALUES (localtimestamp, p_bookcode, p_bookname, p_authorsname, localtimestamp, COALESCE(p_isbook, 1), p_bookplace, p_libraryid,
            false, p_stateid);
    END IF;
    RETURN 1;
END;
$$;

-- Состояние книги в хранении фонда (bk_books); её строка кэша отмечается проверенной
CREATE OR REPLACE FUNCTION public.book_book_keeping_update(p_libraryid uuid, p_bookcode text, p_stateid integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE bk_books bk SET state_id = p_stateid
    FROM lib_books b WHERE b.id = bk.book_id AND b.book_code = p_bookcode AND b.library_id = p_libraryid AND p_stateid IS NOT NULL;
    UPDATE bk_books_caches SET is_checked = true, date_checked = localtimestamp
    WHERE book_code = p_bookcode AND library_id = p_libraryid;
    SELECT 1;
$$;

-- Служба библиотеки на связи (BookUpdater, FaceDetect, StatSender - их функции ниже и в FaceDetect.sql, StatSender.sql,
-- которые выполняются после этого файла): строка mon_services типа с этим именем добавляется или обновляется;
-- тип заводится при первом вызове с id меньше нуля, чтобы не занять id, который присылает служба ворот (gate_service_online_set)
CREATE OR REPLACE FUNCTION public.named_service_online_set(p_typename text, p_libraryid uuid, p_version text)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    v_typeid integer;
BEGIN
    SELECT t.id INTO v_typeid FROM mon_service_types t WHERE t.name = p_typename;
    IF v_typeid IS NULL THEN
        INSERT INTO mon_service_types (id, name) SELECT LEAST(min(t.id), 0) - 1, p_typename FROM mon_service_types t
        RETURNING id INTO v_typeid;
    END IF;
    UPDATE mon_services SET date_last_online = localtimestamp, version = p_version
    WHERE type_id = v_typeid AND library_id = p_libraryid;
    IF NOT FOUND THEN
        INSERT INTO mon_services (type_id, date_last_online, version, library_id) VALUES (v_typeid, localtimestamp, p_version, p_libraryid);
    END IF;
    RETURN 1;
END;
$$;

-- Служба BookUpdater библиотеки на связи: строка mon_services типа 'BookUpdater' (тип заводится при первом вызове)
CREATE OR REPLACE FUNCTION public.book_service_online_set(p_libraryid uuid, p_version text)
RETURNS integer LANGUAGE sql AS $$
    SELECT public.named_service_online_set('BookUpdater', p_libraryid, p_version);
$$;
