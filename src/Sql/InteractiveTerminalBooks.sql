-- API станций (InteractiveTerminal, api.svc/it): книги, умная полка, вендинг и камеры хранения вещей.
-- Станция называет себя серийным номером p_sn (mon_stations.sn).

-- ===== Книги на станции: хранение фонда, поиск, оценки, кэш, специальные книги =====

-- Стеллажи (не удалённые) библиотеки станции с числом полок
CREATE OR REPLACE FUNCTION public.it_book_cases_get(p_sn text)
RETURNS TABLE(book_case_id integer, book_case_name text, book_shelves_count integer, library_id uuid, coordinates text)
LANGUAGE sql AS $$
    SELECT c.id, c.name, (SELECT count(*)::integer FROM bk_book_shelves sh WHERE sh.book_case_id = c.id), c.library_id, c.coordinates
    FROM bk_book_cases c JOIN mon_stations s ON s.library_id = c.library_id
    WHERE s.sn = p_sn AND NOT c.is_deleted
    ORDER BY c.name, c.id;
$$;

-- Книги библиотеки станции, у которых есть место — ячейка стеллажа (секция / стеллаж / полка / ячейка) или умная полка
-- библиотеки, на которой книга сейчас лежит; общее тело двух поисков ниже (STABLE: план подставляет его в поиск)
CREATE OR REPLACE FUNCTION public.it_book_places(p_sn text)
RETURNS TABLE(book_id integer, book_name text, authors_name text, book_code text, book_cell_id uuid, book_cell_number integer,
    book_shelf_id integer, book_shelf_name text, book_case_id integer, book_case_name text, book_case_section_id integer,
    book_case_section_name text, smart_shelf_name text)
LANGUAGE sql STABLE AS $$
    SELECT lb.id, lb.book_name, lb.authors_name, lb.book_code, ce.id, ce.number, sh.id, sh.name, c.id, c.name, se.id, se.name, ss.name
    FROM mon_stations s
    JOIN lib_books lb ON lb.library_id = s.library_id
    LEFT JOIN bk_books b ON b.book_id = lb.id
    LEFT JOIN bk_book_cells ce ON ce.id = b.cell_id
    LEFT JOIN bk_book_shelves sh ON sh.id = ce.book_shelf_id
    LEFT JOIN bk_book_cases c ON c.id = sh.book_case_id
    LEFT JOIN bk_book_case_sections se ON se.id = c.book_case_section_id
    LEFT JOIN LATERAL (
        SELECT st.name FROM mon_book_shelves_stats bs JOIN mon_stations st ON st.id = bs.station_id
        WHERE bs.book_id = lb.id AND bs.is_online AND st.library_id = s.library_id
        ORDER BY bs.date_created DESC LIMIT 1) ss ON true
    WHERE s.sn = p_sn AND (b.book_id IS NOT NULL OR ss.name IS NOT NULL);
$$;

-- Поиск книги в хранении фонда библиотеки станции (название, авторы или код книги) среди книг, у которых есть место
CREATE OR REPLACE FUNCTION public.it_book_keeping_search(p_searchstring text, p_sn text)
RETURNS TABLE(book_id integer, book_name text, book_cell_id uuid, book_cell_number integer, book_shelf_id integer,
    book_shelf_name text, book_case_id integer, book_case_name text, book_case_section_id integer, book_case_section_name text,
    smart_shelf_name text)
LANGUAGE sql AS $$
    SELECT p.book_id, p.book_name, p.book_cell_id, p.book_cell_number, p.book_shelf_id, p.book_shelf_name, p.book_case_id,
           p.book_case_name, p.book_case_section_id, p.book_case_section_name, p.smart_shelf_name
    FROM public.it_book_places(p_sn) p
    WHERE COALESCE(p_searchstring, '') = '' OR p.book_name ILIKE '%' || p_searchstring || '%'
          OR p.authors_name ILIKE '%' || p_searchstring || '%' OR p.book_code = p_searchstring
    ORDER BY p.book_name, p.book_id;
$$;

-- Полнотекстовый поиск (русская морфология) по названию и авторам среди книг хранения фонда, как it_book_keeping_search.
-- rank_value — ранг совпадения 0..1000; p_rank — наименьший ранг в ответе (NULL — любой). Сначала лучшие.
CREATE OR REPLACE FUNCTION public.it_book_full_text_search(p_searchstring text, p_sn text, p_rank integer)
RETURNS TABLE(book_id integer, book_name text, authors_name text, book_code text, book_cell_id uuid, book_cell_number integer,
    book_shelf_id integer, book_shelf_name text, book_case_id integer, book_case_name text, book_case_section_id integer,
    book_case_section_name text, smart_shelf_name text, rank_value integer)
LANGUAGE sql AS $$
    SELECT * FROM (
        SELECT p.*, round(1000 * ts_rank(to_tsvector('russian', concat_ws(' ', p.book_name, p.authors_name)),
                                         plainto_tsquery('russian', p_searchstring)))::integer AS rank_value
        FROM public.it_book_places(p_sn) p
        WHERE to_tsvector('russian', concat_ws(' ', p.book_name, p.authors_name)) @@ plainto_tsquery('russian', p_searchstring)
    ) r
    WHERE r.rank_value >= COALESCE(p_rank, 0)
    ORDER BY r.rank_value DESC, r.book_name, r.book_id;
$$;

-- Средняя оценка книги (по коду, в библиотеке станции) от читателей
CREATE OR REPLACE FUNCTION public.it_book_rate_get(p_bookcode text, p_sn text)
RETURNS TABLE(book_rate double precision) LANGUAGE sql AS $$
    SELECT avg(r.rate)::double precision
    FROM lib_book_user_ratings r JOIN lib_books b ON b.id = r.book_id JOIN mon_stations s ON s.library_id = b.library_id
    WHERE s.sn = p_sn AND b.book_code = p_bookcode;
$$;

-- Средняя оценка (до сотых) и число оценок
CREATE OR REPLACE FUNCTION public.it_book_rate2_get(p_bookcode text, p_sn text)
RETURNS TABLE(book_rate numeric, book_rate_count integer) LANGUAGE sql AS $$
    SELECT round(avg(r.rate), 2), count(r.rate)::integer
    FROM lib_book_user_ratings r JOIN lib_books b ON b.id = r.book_id JOIN mon_stations s ON s.library_id = b.library_id
    WHERE s.sn = p_sn AND b.book_code = p_bookcode;
$$;

-- Оценка книги читателем: книга — по коду в библиотеке станции, читатель — по карте (p_usercode) у владельца библиотеки;
-- кого нет, тот заводится (с названием p_bookname, именем p_username)
CREATE OR REPLACE FUNCTION public.it_book_user_rating_add(p_bookcode text, p_bookname text, p_usercode text, p_username text,
    p_rate integer, p_volumecomplete integer, p_sn text)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    v_library uuid;
    v_owner uuid;
    v_book integer;
    v_reader integer;
BEGIN
    SELECT s.library_id, l.owner_id INTO v_library, v_owner
    FROM mon_stations s JOIN lib_libraries l ON l.id = s.library_id WHERE s.sn = p_sn LIMIT 1;
    IF v_library IS NULL OR COALESCE(p_bookcode, '') = '' OR COALESCE(p_usercode, '') = '' THEN
        RETURN 0;
    END IF;
    SELECT b.id INTO v_book FROM lib_books b WHERE b.library_id = v_library AND b.book_code = p_bookcode ORDER BY b.id LIMIT 1;
    IF v_book IS NULL THEN
        INSERT INTO lib_books (date_created, book_code, book_name, is_book, library_id, is_special)
        VALUES (LOCALTIMESTAMP, p_bookcode, p_bookname, 1, v_library, false) RETURNING id INTO v_book;
    END IF;
    SELECT r.id INTO v_reader FROM rdr_readers r WHERE r.owner_id = v_owner AND r.rfid_code = p_usercode ORDER BY r.id LIMIT 1;
    IF v_reader IS NULL THEN
        INSERT INTO rdr_readers (date_created, name, rfid_code, owner_id)
        VALUES (LOCALTIMESTAMP, p_username, p_usercode, v_owner) RETURNING id INTO v_reader;
    END IF;
    INSERT INTO lib_book_user_ratings (book_id, reader_id, rate, volume_complete, date_created)
    VALUES (v_book, v_reader, p_rate, p_volumecomplete, LOCALTIMESTAMP);
    RETURN 1;
END;
$$;

-- Код книги в кэш хранения фонда библиотеки станции; уже есть — обновляется и снова ждёт проверки службой BookUpdater
CREATE OR REPLACE FUNCTION public.it_books_cache_add_update(p_sn text, p_bookcode text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO bk_books_caches (book_code, library_id, date_created, date_last_update, is_checked)
    SELECT p_bookcode, s.library_id, LOCALTIMESTAMP, LOCALTIMESTAMP, false FROM mon_stations s
    WHERE s.sn = p_sn AND COALESCE(p_bookcode, '') <> ''
    ON CONFLICT (book_code, library_id) DO UPDATE SET date_last_update = EXCLUDED.date_last_update, is_checked = false;
    SELECT 1;
$$;

-- Специальные книги библиотеки станции (для выкладки) с обложкой
CREATE OR REPLACE FUNCTION public.it_special_books_get(p_sn text)
RETURNS TABLE(id integer, book_code text, book_name text, authors_name text, description text, cover bytea)
LANGUAGE sql AS $$
    SELECT b.id, b.book_code, b.book_name, b.authors_name, b.description, c.cover
    FROM lib_books b JOIN mon_stations s ON s.library_id = b.library_id
    LEFT JOIN lib_books_covers c ON c.book_id = b.id
    WHERE s.sn = p_sn AND b.is_special
    ORDER BY b.book_name, b.id;
$$;

-- ===== Умная полка: строка mon_book_shelves_stats на книгу полки (лежит ли сейчас, сколько раз её брали) =====

-- Книга положена на полку (p_isonshelf = 1) или снята; p_takescount — счётчик взятий с полки (NULL — прежний).
-- Книги с этим кодом в библиотеке станции нет — заводится.
CREATE OR REPLACE FUNCTION public.it_book_shelves_event_add(p_bookcode text, p_bookname text, p_isonshelf integer, p_sn text,
    p_takescount integer)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    v_station uuid;
    v_library uuid;
    v_book integer;
BEGIN
    SELECT s.id, s.library_id INTO v_station, v_library FROM mon_stations s WHERE s.sn = p_sn LIMIT 1;
    IF v_station IS NULL OR COALESCE(p_bookcode, '') = '' THEN
        RETURN 0;
    END IF;
    SELECT b.id INTO v_book FROM lib_books b WHERE b.library_id = v_library AND b.book_code = p_bookcode ORDER BY b.id LIMIT 1;
    IF v_book IS NULL THEN
        INSERT INTO lib_books (date_created, book_code, book_name, is_book, library_id, is_special)
        VALUES (LOCALTIMESTAMP, p_bookcode, p_bookname, 1, v_library, false) RETURNING id INTO v_book;
    END IF;
    UPDATE mon_book_shelves_stats bs SET is_online = p_isonshelf = 1, count_takes = COALESCE(p_takescount, bs.count_takes),
        date_created = LOCALTIMESTAMP
    WHERE bs.station_id = v_station AND bs.book_id = v_book;
    IF NOT FOUND THEN
        INSERT INTO mon_book_shelves_stats (date_created, station_id, book_id, is_online, count_takes)
        VALUES (LOCALTIMESTAMP, v_station, v_book, p_isonshelf = 1, COALESCE(p_takescount, 0));
    END IF;
    RETURN 1;
END;
$$;

CREATE OR REPLACE FUNCTION public.it_smart_shelf_all_books_offline_set(p_sn text)
RETURNS integer LANGUAGE sql AS $$
    SELECT public.core_ss_set_books_ofline(p_sn);
$$;

CREATE OR REPLACE FUNCTION public.it_smart_shelf_count_takes_reset(p_sn text)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_book_shelves_stats bs SET count_takes = 0 FROM mon_stations s WHERE s.id = bs.station_id AND s.sn = p_sn;
    SELECT 1;
$$;

-- ===== Вендинг (мини-библиотека): sk_vending_books — книга в ячейке, пока date_out пуст =====

-- Книги в ячейках станции; visual_cell_no — номер ячейки на устройстве (номер + смещение cell_shift)
CREATE OR REPLACE FUNCTION public.it_vending_books_get(p_sn text)
RETURNS TABLE(id integer, vending_station_id uuid, cell_number integer, book_code text, book_name text, master_id integer,
    date_in timestamp, visual_cell_no integer)
LANGUAGE sql AS $$
    SELECT v.id, v.vending_station_id, v.cell_number, v.book_code, v.book_name, v.master_id, v.date_in, v.cell_number + k.cell_shift
    FROM sk_vending_books v JOIN sk_safekeepers k ON k.id = v.vending_station_id JOIN mon_stations s ON s.id = k.id
    WHERE s.sn = p_sn AND v.date_out IS NULL
    ORDER BY v.cell_number, v.id;
$$;

-- Администратор p_masterid (владельца библиотеки станции) закладывает книгу в ячейку: new_id — id записи;
-- -2 — в ячейке уже лежит книга; станции или администратора нет — new_id не меняется (контроллер вернёт -1)
CREATE OR REPLACE FUNCTION public.it_vending_put_book(p_sn text, p_cellno integer, p_bookcode text, p_bookname text,
    p_masterid integer, INOUT new_id integer)
LANGUAGE plpgsql AS $$
DECLARE
    v_station uuid;
BEGIN
    SELECT k.id INTO v_station
    FROM sk_safekeepers k JOIN mon_stations s ON s.id = k.id JOIN lib_libraries l ON l.id = s.library_id
    JOIN sk_masters_rfids m ON m.owner_id = l.owner_id AND m.id = p_masterid
    WHERE s.sn = p_sn LIMIT 1;
    IF v_station IS NULL THEN
        RETURN;
    END IF;
    IF EXISTS (SELECT 1 FROM sk_vending_books v WHERE v.vending_station_id = v_station AND v.cell_number = p_cellno AND v.date_out IS NULL) THEN
        new_id := -2;
        RETURN;
    END IF;
    INSERT INTO sk_vending_books (vending_station_id, cell_number, book_code, book_name, master_id, date_in)
    VALUES (v_station, p_cellno, p_bookcode, p_bookname, p_masterid, LOCALTIMESTAMP) RETURNING id INTO new_id;
END;
$$;

-- Читатель p_usercode забрал книгу записи p_recid
CREATE OR REPLACE FUNCTION public.it_vending_take_book(p_sn text, p_recid integer, p_usercode text)
RETURNS integer LANGUAGE sql AS $$
    UPDATE sk_vending_books v SET date_out = LOCALTIMESTAMP, user_code = p_usercode
    FROM mon_stations s WHERE s.id = v.vending_station_id AND s.sn = p_sn AND v.id = p_recid AND v.date_out IS NULL;
    SELECT 1;
$$;

-- Администратор убрал книгу из вендинга: запись удаляется
CREATE OR REPLACE FUNCTION public.it_vending_cancel(p_sn text, p_recid integer, p_masterid integer)
RETURNS integer LANGUAGE sql AS $$
    DELETE FROM sk_vending_books v USING mon_stations s
    WHERE s.id = v.vending_station_id AND s.sn = p_sn AND v.id = p_recid AND v.date_out IS NULL;
    SELECT 1;
$$;

-- ===== Камера хранения вещей: sk_storage_cells — ячейка занята, пока date_close пуст =====

-- Вещи заложены: new_id — id записи; -2 — ячейка занята; станции нет — new_id не меняется (контроллер вернёт -1)
CREATE OR REPLACE FUNCTION public.it_storage_put_things(p_sn text, p_cellno integer, p_readerrfid text, p_readerfio text,
    p_dateopen timestamp, INOUT new_id integer)
LANGUAGE plpgsql AS $$
DECLARE
    v_station uuid;
BEGIN
    SELECT k.id INTO v_station FROM sk_safekeepers k JOIN mon_stations s ON s.id = k.id WHERE s.sn = p_sn LIMIT 1;
    IF v_station IS NULL OR p_cellno IS NULL THEN
        RETURN;
    END IF;
    IF EXISTS (SELECT 1 FROM sk_storage_cells c WHERE c.safe_keeper_id = v_station AND c.cell_no = p_cellno AND c.date_close IS NULL) THEN
        new_id := -2;
        RETURN;
    END IF;
    INSERT INTO sk_storage_cells (reader_rfid, cell_no, safe_keeper_id, date_open, reader_fio)
    VALUES (p_readerrfid, p_cellno, v_station, COALESCE(p_dateopen, LOCALTIMESTAMP), p_readerfio) RETURNING id INTO new_id;
END;
$$;

-- Вещи забраны из ячейки записи p_recid
CREATE OR REPLACE FUNCTION public.it_storage_pickup_things(p_sn text, p_recid integer, p_dateclose timestamp)
RETURNS integer LANGUAGE sql AS $$
    UPDATE sk_storage_cells c SET date_close = COALESCE(p_dateclose, LOCALTIMESTAMP)
    FROM mon_stations s WHERE s.id = c.safe_keeper_id AND s.sn = p_sn AND c.id = p_recid AND c.date_close IS NULL;
    SELECT 1;
$$;

-- Занятые ячейки станции
CREATE OR REPLACE FUNCTION public.it_storage_occupied_cells_get(p_sn text)
RETURNS TABLE(id integer, reader_rfid text, reader_fio text, date_open timestamp, cell_no integer)
LANGUAGE sql AS $$
    SELECT c.id, c.reader_rfid, c.reader_fio, c.date_open, c.cell_no
    FROM sk_storage_cells c JOIN mon_stations s ON s.id = c.safe_keeper_id
    WHERE s.sn = p_sn AND c.date_close IS NULL
    ORDER BY c.cell_no, c.id;
$$;

-- Занятые ячейки всех камер хранения библиотеки станции
CREATE OR REPLACE FUNCTION public.it_storage_occupied_cells_by_library_get(p_sn text)
RETURNS TABLE(id integer, reader_rfid text, cell_no integer, safe_keeper_id uuid, safe_keeper_name text, safe_keeper_type_id integer)
LANGUAGE sql AS $$
    SELECT c.id, c.reader_rfid, c.cell_no, k.id, o.name, k.safe_keeper_type_id
    FROM mon_stations s
    JOIN mon_stations o ON o.library_id = s.library_id
    JOIN sk_safekeepers k ON k.id = o.id
    JOIN sk_storage_cells c ON c.safe_keeper_id = k.id
    WHERE s.sn = p_sn AND c.date_close IS NULL
    ORDER BY o.name, c.cell_no, c.id;
$$;
