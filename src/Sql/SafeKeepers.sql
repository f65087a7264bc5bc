-- Камеры хранения и бронирования (SafekeepersController) и заказы, общие с мини-библиотеками (VendingsController).
-- Камера хранения — станция: строка mon_stations (имя, библиотека, SN, мониторинг) и строка sk_safekeepers с тем же id.
-- Мини-библиотека (вендинг) — такая же станция с типом библиомата sk_safekeeper_types.id = 3; в списках камер её нет.

-- Справочники, на id которых опирается код:
--   sk_safekeeper_types 3 — мини-библиотека (по нему функции камер и вендингов в этом файле отличают вендинги от камер);
--   sk_order_states 1 — новый заказ (контроллеры создают заказ с состоянием 1).
INSERT INTO sk_safekeeper_types (id, name) VALUES (3, 'Мини-библиотека') ON CONFLICT (id) DO NOTHING;
INSERT INTO sk_order_states (id, name) VALUES (1, 'Новый') ON CONFLICT (id) DO NOTHING;
SELECT setval(pg_get_serial_sequence('sk_safekeeper_types', 'id'), (SELECT max(id) FROM sk_safekeeper_types));
SELECT setval(pg_get_serial_sequence('sk_order_states', 'id'), (SELECT max(id) FROM sk_order_states));

-- Типы камер хранения и бронирования (без мини-библиотеки)
CREATE OR REPLACE FUNCTION public.web_safe_keepers_types_get()
RETURNS TABLE(id integer, name text) LANGUAGE sql AS $$
    SELECT t.id, t.name FROM sk_safekeeper_types t WHERE t.id <> 3 ORDER BY t.id;
$$;

-- Состояния заказов
CREATE OR REPLACE FUNCTION public.web_safe_keepers_orders_states_get()
RETURNS TABLE(id integer, name text) LANGUAGE sql AS $$
    SELECT s.id, s.name FROM sk_order_states s ORDER BY s.id;
$$;

-- Камеры хранения и бронирования владельца (библиотеки, если задана).
-- Ячейка занята, если в ней лежат вещи (sk_storage_cells без date_close) или книги заказа (заложены и ещё не забраны).
CREATE OR REPLACE FUNCTION public.web_safe_keepers_get(p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(id uuid, date_created timestamp, name text, cells_count integer, serial_number text, cells_state bigint,
    ip_address text, last_update timestamp, is_online boolean, type_id integer, type_name text, library_id uuid,
    library_name text, cell_shift integer, busy_cells_count integer, vacant_cells_count integer)
LANGUAGE sql AS $$
    SELECT k.id, k.date_created, s.name, k.cells_count, s.sn, k.cells_state, k.ip_address, s.last_update,
           COALESCE(s.last_update >= LOCALTIMESTAMP - interval '5 minutes', false), k.safe_keeper_type_id, t.name,
           s.library_id, l.name, k.cell_shift, b.busy, k.cells_count - b.busy
    FROM sk_safekeepers k
    JOIN mon_stations s ON s.id = k.id
    JOIN lib_libraries l ON l.id = s.library_id
    LEFT JOIN sk_safekeeper_types t ON t.id = k.safe_keeper_type_id
    CROSS JOIN LATERAL (
        SELECT count(DISTINCT c.cell_no)::integer AS busy FROM (
            SELECT sc.cell_no FROM sk_storage_cells sc WHERE sc.safe_keeper_id = k.id AND sc.date_close IS NULL
            UNION
            SELECT o.cell_number FROM sk_orders o JOIN sk_order_bodies ob ON ob.order_id = o.id
            WHERE o.safe_keeper_id = k.id AND ob.is_processed AND NOT ob.is_verified) c
        WHERE c.cell_no IS NOT NULL) b
    WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
      AND NOT k.is_deleted AND k.safe_keeper_type_id <> 3
    ORDER BY s.name, k.id;
$$;

-- Содержимое ячеек одной камеры (ячейки 1..cells_count; cell_shift — смещение их нумерации на устройстве).
-- Вещи читателя: открытая запись sk_storage_cells; книги заказа: заложены (is_processed) и не забраны (is_verified).
CREATE OR REPLACE FUNCTION public.web_safe_keeper_info_get(p_safekeeperid uuid, p_ownerid uuid)
RETURNS TABLE(station_id uuid, station_type_id integer, cell_no integer, user_fio text, user_code text, cell_content text,
    date_busy timestamp, is_busy boolean, cell_shift integer)
LANGUAGE sql AS $$
    SELECT k.id, s.station_type_id, n.no, COALESCE(sc.reader_fio, o.reader_fio), COALESCE(sc.reader_rfid, o.reader_rfid),
           o.content, COALESCE(sc.date_open, o.date_busy), (sc.cell_no IS NOT NULL OR o.cell_number IS NOT NULL), k.cell_shift
    FROM sk_safekeepers k
    JOIN mon_stations s ON s.id = k.id
    JOIN lib_libraries l ON l.id = s.library_id
    CROSS JOIN LATERAL generate_series(1, k.cells_count) AS n(no)
    LEFT JOIN LATERAL (
        SELECT c.cell_no, c.reader_fio, c.reader_rfid, c.date_open FROM sk_storage_cells c
        WHERE c.safe_keeper_id = k.id AND c.cell_no = n.no AND c.date_close IS NULL
        ORDER BY c.date_open DESC LIMIT 1) sc ON true
    LEFT JOIN LATERAL (
        SELECT r.cell_number, r.reader_fio, r.reader_rfid, min(ob.date_processed) AS date_busy,
               string_agg(COALESCE(ob.book_info, ob.book_rfid), '; ' ORDER BY ob.id) AS content
        FROM sk_orders r JOIN sk_order_bodies ob ON ob.order_id = r.id
        WHERE r.safe_keeper_id = k.id AND r.cell_number = n.no AND ob.is_processed AND NOT ob.is_verified
        GROUP BY r.id, r.cell_number, r.reader_fio, r.reader_rfid
        ORDER BY r.id DESC LIMIT 1) o ON true
    WHERE k.id = p_safekeeperid AND l.owner_id = p_ownerid
    ORDER BY n.no;
$$;

-- Заказы владельца: мини-библиотек (p_vending) или камер хранения и бронирования (остальных типов); одно тело двух списков ниже.
-- Поиск: номер, карта и ФИО читателя, имя камеры. p_sortid: 1 дата (по умолчанию), 2 номер, 3 ячейка, 4 ФИО читателя,
-- 5 состояние, 6 камера, 7 библиотека; p_sortdirection: 1 по убыванию.
CREATE OR REPLACE FUNCTION public.web_keeper_orders_get(p_libraryid uuid, p_ownerid uuid, p_datestart timestamp,
    p_dateend timestamp, p_searchstring text, p_sortid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer,
    p_vending boolean)
RETURNS TABLE(id integer, date_created timestamp, number text, cell_number integer, reader_rfid text, state_id integer,
    safe_keeper_id uuid, reader_fio text, login_id integer, login_last_name text, login_first_name text, login_second_name text,
    state_name text, safe_keeper_name text, library_id uuid, library_name text, rows_count bigint)
LANGUAGE sql AS $$
    SELECT o.id, o.date_created, o.number, o.cell_number, o.reader_rfid, o.state_id, o.safe_keeper_id, o.reader_fio, o.login_id,
           a.last_name, a.first_name, a.second_name, st.name, s.name, s.library_id, l.name, count(*) OVER ()
    FROM sk_orders o
    JOIN sk_safekeepers k ON k.id = o.safe_keeper_id
    JOIN mon_stations s ON s.id = k.id
    JOIN lib_libraries l ON l.id = s.library_id
    LEFT JOIN sk_order_states st ON st.id = o.state_id
    LEFT JOIN auth_logins a ON a.id = o.login_id
    WHERE l.owner_id = p_ownerid AND (k.safe_keeper_type_id = 3) = p_vending
      AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
      AND (p_datestart IS NULL OR o.date_created >= p_datestart)
      AND (p_dateend IS NULL OR o.date_created <= p_dateend)
      AND (COALESCE(p_searchstring, '') = '' OR o.number ILIKE '%' || p_searchstring || '%'
           OR o.reader_rfid ILIKE '%' || p_searchstring || '%' OR o.reader_fio ILIKE '%' || p_searchstring || '%'
           OR s.name ILIKE '%' || p_searchstring || '%')
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) <> 1 THEN CASE p_sortid WHEN 2 THEN o.number WHEN 3 THEN lpad(o.cell_number::text, 10, '0')
            WHEN 4 THEN o.reader_fio WHEN 5 THEN st.name WHEN 6 THEN s.name WHEN 7 THEN l.name END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 2 THEN o.number WHEN 3 THEN lpad(o.cell_number::text, 10, '0')
            WHEN 4 THEN o.reader_fio WHEN 5 THEN st.name WHEN 6 THEN s.name WHEN 7 THEN l.name END END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) <> 1 THEN o.date_created END,
        CASE WHEN p_sortdirection = 1 THEN o.date_created END DESC,
        o.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- Заказы камер хранения и бронирования (не мини-библиотек) владельца.
-- Поиск: номер, карта и ФИО читателя, имя камеры. p_sortid: 1 дата (по умолчанию), 2 номер, 3 ячейка, 4 ФИО читателя,
-- 5 состояние, 6 камера, 7 библиотека; p_sortdirection: 1 по убыванию.
CREATE OR REPLACE FUNCTION public.web_safe_keepers_orders_get(p_libraryid uuid, p_ownerid uuid, p_datestart timestamp,
    p_dateend timestamp, p_searchstring text, p_sortid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, date_created timestamp, number text, cell_number integer, reader_rfid text, state_id integer,
    safe_keeper_id uuid, reader_fio text, login_id integer, login_last_name text, login_first_name text, login_second_name text,
    state_name text, safe_keeper_name text, library_id uuid, library_name text, rows_count bigint)
LANGUAGE sql AS $$
    SELECT * FROM public.web_keeper_orders_get(p_libraryid, p_ownerid, p_datestart, p_dateend, p_searchstring, p_sortid, p_sortdirection,
        p_rowsonpage, p_rowsoffset, false);
$$;

-- Один заказ владельца (камеры или мини-библиотеки)
CREATE OR REPLACE FUNCTION public.web_safe_keeper_order_info_get(p_orderid integer, p_ownerid uuid)
RETURNS TABLE(id integer, date_created timestamp, number text, cell_number integer, reader_rfid text, state_id integer,
    safe_keeper_id uuid, reader_fio text, login_id integer, login_last_name text, login_first_name text, login_second_name text,
    state_name text, safe_keeper_name text, library_id uuid, library_name text)
LANGUAGE sql AS $$
    SELECT o.id, o.date_created, o.number, o.cell_number, o.reader_rfid, o.state_id, o.safe_keeper_id, o.reader_fio, o.login_id,
           a.last_name, a.first_name, a.second_name, st.name, s.name, s.library_id, l.name
    FROM sk_orders o
    JOIN mon_stations s ON s.id = o.safe_keeper_id
    JOIN lib_libraries l ON l.id = s.library_id
    LEFT JOIN sk_order_states st ON st.id = o.state_id
    LEFT JOIN auth_logins a ON a.id = o.login_id
    WHERE o.id = p_orderid AND l.owner_id = p_ownerid;
$$;

-- Заказ камеры или мини-библиотеки: p_opid 1 добавить, 2 изменить, 0 отменить (удалить вместе с книгами).
-- new_id: id нового/изменённого/удалённого заказа; -1, если камеры (при добавлении) или заказа нет.
CREATE OR REPLACE FUNCTION public.web_safe_keeper_order_modify(p_opid integer, p_id integer, p_number text, p_cellnumber integer,
    p_readerrfid text, p_readerfio text, p_stateid integer, p_safekeeperid uuid, p_loginid integer, INOUT new_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    new_id := -1;
    IF p_opid = 1 THEN
        IF EXISTS (SELECT 1 FROM sk_safekeepers k WHERE k.id = p_safekeeperid) THEN
            INSERT INTO sk_orders (date_created, number, cell_number, reader_rfid, state_id, safe_keeper_id, reader_fio, login_id)
            VALUES (LOCALTIMESTAMP, p_number, p_cellnumber, p_readerrfid, COALESCE(p_stateid, 1), p_safekeeperid, p_readerfio, p_loginid)
            RETURNING id INTO new_id;
        END IF;
    ELSIF p_opid = 2 THEN
        UPDATE sk_orders o SET number = COALESCE(p_number, o.number), cell_number = COALESCE(p_cellnumber, o.cell_number),
            reader_rfid = COALESCE(p_readerrfid, o.reader_rfid), reader_fio = COALESCE(p_readerfio, o.reader_fio),
            state_id = COALESCE(p_stateid, o.state_id), safe_keeper_id = COALESCE(p_safekeeperid, o.safe_keeper_id),
            login_id = COALESCE(p_loginid, o.login_id)
        WHERE o.id = p_id
        RETURNING o.id INTO new_id;
    ELSIF p_opid = 0 THEN
        DELETE FROM sk_orders o WHERE o.id = p_id RETURNING o.id INTO new_id;
    END IF;
    new_id := COALESCE(new_id, -1);
END;
$$;

-- Книги заказа
CREATE OR REPLACE FUNCTION public.web_safe_keeper_order_body_get(p_order_id integer)
RETURNS TABLE(id integer, date_created timestamp, book_rfid text, book_info text, is_verified boolean, date_verified timestamp,
    is_processed boolean, date_processed timestamp, order_id integer, modifier_id integer, order_number text, reader_fio text,
    reader_rfid text)
LANGUAGE sql AS $$
    SELECT b.id, b.date_created, b.book_rfid, b.book_info, b.is_verified, b.date_verified, b.is_processed, b.date_processed,
           b.order_id, b.modifier_id, o.number, o.reader_fio, o.reader_rfid
    FROM sk_order_bodies b
    JOIN sk_orders o ON o.id = b.order_id
    WHERE b.order_id = p_order_id
    ORDER BY b.id;
$$;

-- Книга в заказе: p_opid 1 добавить, 0 удалить (по p_id, иначе по заказу и RFID книги)
CREATE OR REPLACE FUNCTION public.web_safe_keeper_order_body_modify(p_opid integer, p_id integer, p_orderid integer, p_bookrfid text,
    p_bookinfo text, p_isverified boolean, p_isprocessed boolean, p_modifierid integer)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    IF p_opid = 1 THEN
        INSERT INTO sk_order_bodies (date_created, book_rfid, book_info, is_verified, order_id, is_processed, modifier_id)
        VALUES (LOCALTIMESTAMP, p_bookrfid, p_bookinfo, COALESCE(p_isverified, false), p_orderid, COALESCE(p_isprocessed, false), p_modifierid);
    ELSIF p_opid = 0 THEN
        DELETE FROM sk_order_bodies b
        WHERE (p_id IS NOT NULL AND b.id = p_id) OR (p_id IS NULL AND b.order_id = p_orderid AND b.book_rfid = p_bookrfid);
    END IF;
    RETURN 1;
END;
$$;

-- Отметить книгу заказа обработанной (заложена в ячейку)
CREATE OR REPLACE FUNCTION public.web_safe_keeper_order_book_processed_set(p_bookrfid text, p_orderid integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE sk_order_bodies SET is_processed = true, date_processed = LOCALTIMESTAMP
    WHERE order_id = p_orderid AND book_rfid = p_bookrfid;
    SELECT 1;
$$;

-- История читателей по камерам владельца (sk_histories).
-- Поиск: карта и ФИО читателя, камера, событие. p_sortid: 1 дата (по умолчанию), 2 ячейка, 3 камера, 4 событие, 5 ФИО читателя,
-- 6 библиотека; p_sortdirection: 1 по убыванию.
CREATE OR REPLACE FUNCTION public.web_safe_keeper_user_history_get(p_ownerid uuid, p_libraryid uuid, p_datestart timestamp,
    p_dateend timestamp, p_searchstring text, p_sortid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, date_created timestamp, cell_number integer, safe_keeper_id uuid, safe_keeper_name text,
    event_type_id integer, event_type_name text, reader_rfid text, reader_fio text, library_id uuid, library_name text, rows_count bigint)
LANGUAGE sql AS $$
    SELECT h.id, h.date_created, h.cell_number, h.safe_keeper_id, s.name, h.event_type_id, e.name, h.reader_rfid, h.reader_fio,
           s.library_id, l.name, count(*) OVER ()
    FROM sk_histories h
    JOIN mon_stations s ON s.id = h.safe_keeper_id
    JOIN lib_libraries l ON l.id = s.library_id
    LEFT JOIN sk_event_types e ON e.id = h.event_type_id
    WHERE l.owner_id = p_ownerid
      AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
      AND (p_datestart IS NULL OR h.date_created >= p_datestart)
      AND (p_dateend IS NULL OR h.date_created <= p_dateend)
      AND (COALESCE(p_searchstring, '') = '' OR h.reader_rfid ILIKE '%' || p_searchstring || '%'
           OR h.reader_fio ILIKE '%' || p_searchstring || '%' OR s.name ILIKE '%' || p_searchstring || '%'
           OR e.name ILIKE '%' || p_searchstring || '%')
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) <> 1 THEN CASE p_sortid WHEN 2 THEN lpad(h.cell_number::text, 10, '0') WHEN 3 THEN s.name
            WHEN 4 THEN e.name WHEN 5 THEN h.reader_fio WHEN 6 THEN l.name END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 2 THEN lpad(h.cell_number::text, 10, '0') WHEN 3 THEN s.name
            WHEN 4 THEN e.name WHEN 5 THEN h.reader_fio WHEN 6 THEN l.name END END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) <> 1 THEN h.date_created END,
        CASE WHEN p_sortdirection = 1 THEN h.date_created END DESC,
        h.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- История администраторов по камерам владельца (sk_history_masters); ФИО из записи истории, иначе из карточки администратора.
-- Поиск: карта и ФИО администратора, камера, событие. p_sortid: 1 дата (по умолчанию), 2 ячейка, 3 камера, 4 событие,
-- 5 ФИО администратора, 6 библиотека; p_sortdirection: 1 по убыванию.
CREATE OR REPLACE FUNCTION public.web_safe_keeper_admin_history_get(p_ownerid uuid, p_libraryid uuid, p_datestart timestamp,
    p_dateend timestamp, p_searchstring text, p_sortid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, date_created timestamp, cell_number integer, safe_keeper_id uuid, safe_keeper_name text,
    event_type_id integer, event_type_name text, admin_rfid text, admin_fio text, library_id uuid, library_name text, rows_count bigint)
LANGUAGE sql AS $$
    SELECT x.id, x.date_created, x.cell_number, x.safe_keeper_id, x.safe_keeper_name, x.event_type_id, x.event_type_name,
           x.admin_rfid, x.admin_fio, x.library_id, x.library_name, count(*) OVER ()
    FROM (
        SELECT h.id, h.date_created, h.cell_number, h.safe_keeper_id, s.name AS safe_keeper_name, h.event_type_id,
               e.name AS event_type_name, m.rfid AS admin_rfid,
               COALESCE(h.master_rfid_fio, concat_ws(' ', m.last_name, m.first_name, m.second_name)) AS admin_fio,
               s.library_id, l.name AS library_name
        FROM sk_history_masters h
        JOIN mon_stations s ON s.id = h.safe_keeper_id
        JOIN lib_libraries l ON l.id = s.library_id
        JOIN sk_masters_rfids m ON m.id = h.master_rfid_id
        LEFT JOIN sk_event_types e ON e.id = h.event_type_id
        WHERE l.owner_id = p_ownerid
          AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
          AND (p_datestart IS NULL OR h.date_created >= p_datestart)
          AND (p_dateend IS NULL OR h.date_created <= p_dateend)) x
    WHERE COALESCE(p_searchstring, '') = '' OR x.admin_rfid ILIKE '%' || p_searchstring || '%'
          OR x.admin_fio ILIKE '%' || p_searchstring || '%' OR x.safe_keeper_name ILIKE '%' || p_searchstring || '%'
          OR x.event_type_name ILIKE '%' || p_searchstring || '%'
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) <> 1 THEN CASE p_sortid WHEN 2 THEN lpad(x.cell_number::text, 10, '0')
            WHEN 3 THEN x.safe_keeper_name WHEN 4 THEN x.event_type_name WHEN 5 THEN x.admin_fio WHEN 6 THEN x.library_name END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 2 THEN lpad(x.cell_number::text, 10, '0')
            WHEN 3 THEN x.safe_keeper_name WHEN 4 THEN x.event_type_name WHEN 5 THEN x.admin_fio WHEN 6 THEN x.library_name END END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) <> 1 THEN x.date_created END,
        CASE WHEN p_sortdirection = 1 THEN x.date_created END DESC,
        x.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- Администраторы камер владельца. p_filterid: NULL/0 действующие, 1 удалённые, 2 все.
-- Поиск: RFID, фамилия, имя, отчество. p_sortid: 1 фамилия (по умолчанию), 2 RFID, 3 дата добавления; p_sortdirection: 1 по убыванию.
CREATE OR REPLACE FUNCTION public.web_safe_keeper_masters_get(p_ownerid uuid, p_searchstring text, p_sortid integer,
    p_filterid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, date_created timestamp, rfid text, first_name text, second_name text, last_name text,
    is_deleted boolean, rows_count bigint)
LANGUAGE sql AS $$
    SELECT m.id, m.date_created, m.rfid, m.first_name, m.second_name, m.last_name, m.is_deleted, count(*) OVER ()
    FROM sk_masters_rfids m
    WHERE m.owner_id = p_ownerid
      AND (CASE COALESCE(p_filterid, 0) WHEN 0 THEN NOT m.is_deleted WHEN 1 THEN m.is_deleted ELSE true END)
      AND (COALESCE(p_searchstring, '') = '' OR m.rfid ILIKE '%' || p_searchstring || '%'
           OR m.last_name ILIKE '%' || p_searchstring || '%' OR m.first_name ILIKE '%' || p_searchstring || '%'
           OR m.second_name ILIKE '%' || p_searchstring || '%')
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) <> 1 THEN CASE p_sortid WHEN 2 THEN m.rfid WHEN 3 THEN to_char(m.date_created, 'YYYYMMDDHH24MISSUS')
            ELSE concat_ws(' ', m.last_name, m.first_name, m.second_name) END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 2 THEN m.rfid WHEN 3 THEN to_char(m.date_created, 'YYYYMMDDHH24MISSUS')
            ELSE concat_ws(' ', m.last_name, m.first_name, m.second_name) END END DESC,
        m.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- Администратор владельца: p_opid 1 добавить, 2 изменить, 0 удалить (пометить is_deleted, история остаётся).
-- new_id: id нового/изменённого/удалённого администратора; -1, если у владельца такого нет.
CREATE OR REPLACE FUNCTION public.web_safe_keeper_master_modify(p_opid integer, p_id integer, p_rfid text, p_firstname text,
    p_secondname text, p_lastname text, p_ownerid uuid, INOUT new_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    new_id := -1;
    IF p_opid = 1 THEN
        INSERT INTO sk_masters_rfids (date_created, rfid, last_name, first_name, second_name, is_deleted, owner_id)
        VALUES (LOCALTIMESTAMP, p_rfid, p_lastname, p_firstname, p_secondname, false, p_ownerid)
        RETURNING id INTO new_id;
    ELSIF p_opid = 2 THEN
        UPDATE sk_masters_rfids m SET rfid = COALESCE(p_rfid, m.rfid), last_name = COALESCE(p_lastname, m.last_name),
            first_name = COALESCE(p_firstname, m.first_name), second_name = COALESCE(p_secondname, m.second_name)
        WHERE m.id = p_id AND m.owner_id = p_ownerid
        RETURNING m.id INTO new_id;
    ELSIF p_opid = 0 THEN
        UPDATE sk_masters_rfids m SET is_deleted = true WHERE m.id = p_id AND m.owner_id = p_ownerid
        RETURNING m.id INTO new_id;
    END IF;
    new_id := COALESCE(new_id, -1);
END;
$$;

-- Камеры (и мини-библиотеки) владельца с отметкой, привязаны ли они к администратору
CREATE OR REPLACE FUNCTION public.web_safe_keepers_by_master_id_get(p_ownerid uuid, p_masterid integer)
RETURNS TABLE(safe_keeper_id uuid, safe_keeper_name text, is_allow boolean)
LANGUAGE sql AS $$
    SELECT k.id, s.name, EXISTS (SELECT 1 FROM sk_safekeepers_masters_rfids r WHERE r.safe_keeper_id = k.id AND r.master_rfid_id = p_masterid)
    FROM sk_safekeepers k
    JOIN mon_stations s ON s.id = k.id
    JOIN lib_libraries l ON l.id = s.library_id
    WHERE l.owner_id = p_ownerid AND NOT k.is_deleted
    ORDER BY s.name, k.id;
$$;

-- Привязка камеры к администратору: p_opid 1 привязать, 0 отвязать
CREATE OR REPLACE FUNCTION public.web_safe_keeper_by_master_modify(p_opid integer, p_safekeeperid uuid, p_masterrfidid integer)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    IF p_opid = 1 THEN
        INSERT INTO sk_safekeepers_masters_rfids (master_rfid_id, safe_keeper_id, date_created)
        VALUES (p_masterrfidid, p_safekeeperid, LOCALTIMESTAMP) ON CONFLICT DO NOTHING;
    ELSIF p_opid = 0 THEN
        DELETE FROM sk_safekeepers_masters_rfids r WHERE r.master_rfid_id = p_masterrfidid AND r.safe_keeper_id = p_safekeeperid;
    END IF;
    RETURN 1;
END;
$$;

-- Мини-библиотеки (вендинг, VendingsController). Мини-библиотека — станция: строка mon_stations и строка sk_safekeepers
-- с тем же id и типом библиомата sk_safekeeper_types.id = 3 (справочная строка — в SafeKeepers.sql).
-- Заказы мини-библиотек — те же sk_orders; функции web_safe_keeper_order_* — в SafeKeepers.sql.

-- Мини-библиотеки владельца (библиотеки, если задана); тип — тип станции. На связи — станция обновлялась за последние 5 минут;
-- узел исправен — его отметка monitor_partN не старше последнего обновления станции
-- (1 считыватель, 2 картридер, 3 принтер, 4 АБИС, 5 контроллер, 6 транспортёр).
CREATE OR REPLACE FUNCTION public.web_vendings_get(p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(id uuid, name text, date_created timestamp, last_update timestamp, is_online boolean, sn text, type_id integer,
    type_name text, library_id uuid, is_reader_ok boolean, is_card_reader_ok boolean, is_printer_ok boolean, is_abis_ok boolean,
    is_controller_ok boolean, is_conveyor_ok boolean)
LANGUAGE sql AS $$
    SELECT s.id, s.name, s.date_created, s.last_update, COALESCE(s.last_update >= LOCALTIMESTAMP - interval '5 minutes', false),
           s.sn, s.station_type_id, t.name, s.library_id,
           COALESCE(s.monitor_part1 >= s.last_update, false), COALESCE(s.monitor_part2 >= s.last_update, false),
           COALESCE(s.monitor_part3 >= s.last_update, false), COALESCE(s.monitor_part4 >= s.last_update, false),
           COALESCE(s.monitor_part5 >= s.last_update, false), COALESCE(s.monitor_part6 >= s.last_update, false)
    FROM sk_safekeepers k
    JOIN mon_stations s ON s.id = k.id
    JOIN lib_libraries l ON l.id = s.library_id
    LEFT JOIN mon_station_types t ON t.id = s.station_type_id
    WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
      AND NOT k.is_deleted AND k.safe_keeper_type_id = 3
    ORDER BY s.name, s.id;
$$;

-- Книги, лежащие в мини-библиотеке (заложены и ещё не выданы). Поиск: название, код книги.
CREATE OR REPLACE FUNCTION public.web_vending_state_get(p_stationid uuid, p_searchstring text, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, book_name text, book_code text, cell_number integer, rows_count bigint)
LANGUAGE sql AS $$
    SELECT b.id, b.book_name, b.book_code, b.cell_number, count(*) OVER ()
    FROM sk_vending_books b
    WHERE b.vending_station_id = p_stationid AND b.date_out IS NULL
      AND (COALESCE(p_searchstring, '') = '' OR b.book_name ILIKE '%' || p_searchstring || '%'
           OR b.book_code ILIKE '%' || p_searchstring || '%')
    ORDER BY b.cell_number, b.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- Заказы мини-библиотек владельца.
-- Поиск: номер, карта и ФИО читателя, имя мини-библиотеки. p_sortid: 1 дата (по умолчанию), 2 номер, 3 ячейка, 4 ФИО читателя,
-- 5 состояние, 6 мини-библиотека, 7 библиотека; p_sortdirection: 1 по убыванию.
CREATE OR REPLACE FUNCTION public.web_vending_orders_get(p_libraryid uuid, p_ownerid uuid, p_datestart timestamp,
    p_dateend timestamp, p_searchstring text, p_sortid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, date_created timestamp, number text, cell_number integer, reader_rfid text, state_id integer,
    safe_keeper_id uuid, reader_fio text, login_id integer, login_last_name text, login_first_name text, login_second_name text,
    state_name text, safe_keeper_name text, library_id uuid, library_name text, rows_count bigint)
LANGUAGE sql AS $$
    SELECT * FROM public.web_keeper_orders_get(p_libraryid, p_ownerid, p_datestart, p_dateend, p_searchstring, p_sortid, p_sortdirection,
        p_rowsonpage, p_rowsoffset, true);
$$;

-- Отметить книгу заказа мини-библиотеки обработанной
CREATE OR REPLACE FUNCTION public.web_vending_order_book_processed_set(p_book_rfid text, p_order_id integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE sk_order_bodies SET is_processed = true, date_processed = LOCALTIMESTAMP
    WHERE order_id = p_order_id AND book_rfid = p_book_rfid;
    SELECT 1;
$$;

-- История событий мини-библиотек владельца (mon_stations_event_histories); имя читателя — по его карте среди читателей владельца.
-- Поиск: мини-библиотека, событие, сообщение, карта читателя. p_sortid: 1 дата (по умолчанию), 2 мини-библиотека, 3 событие,
-- 4 сообщение, 5 карта читателя, 6 имя читателя; p_sortdirection: 1 по убыванию.
CREATE OR REPLACE FUNCTION public.web_vendings_history_get(p_libraryid uuid, p_ownerid uuid, p_datestart timestamp,
    p_dateend timestamp, p_searchstring text, p_sortid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, date_event timestamp, station_id uuid, station_name text, event_id integer, event_name text,
    message text, user_code text, user_name text, rows_count bigint)
LANGUAGE sql AS $$
    SELECT h.id, h.date_event, h.station_id, s.name, h.event_id, e.name, h.message, h.user_code, r.name, count(*) OVER ()
    FROM mon_stations_event_histories h
    JOIN sk_safekeepers k ON k.id = h.station_id
    JOIN mon_stations s ON s.id = h.station_id
    JOIN lib_libraries l ON l.id = s.library_id
    LEFT JOIN mon_events e ON e.id = h.event_id
    LEFT JOIN LATERAL (SELECT rr.name FROM rdr_readers rr WHERE rr.owner_id = p_ownerid AND rr.rfid_code = h.user_code
                       ORDER BY rr.id LIMIT 1) r ON true
    WHERE l.owner_id = p_ownerid AND k.safe_keeper_type_id = 3
      AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
      AND (p_datestart IS NULL OR h.date_event >= p_datestart)
      AND (p_dateend IS NULL OR h.date_event <= p_dateend)
      AND (COALESCE(p_searchstring, '') = '' OR s.name ILIKE '%' || p_searchstring || '%'
           OR e.name ILIKE '%' || p_searchstring || '%' OR h.message ILIKE '%' || p_searchstring || '%'
           OR h.user_code ILIKE '%' || p_searchstring || '%')
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) <> 1 THEN CASE p_sortid WHEN 2 THEN s.name WHEN 3 THEN e.name WHEN 4 THEN h.message
            WHEN 5 THEN h.user_code WHEN 6 THEN r.name END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 2 THEN s.name WHEN 3 THEN e.name WHEN 4 THEN h.message
            WHEN 5 THEN h.user_code WHEN 6 THEN r.name END END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) <> 1 THEN h.date_event END,
        CASE WHEN p_sortdirection = 1 THEN h.date_event END DESC,
        h.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;
