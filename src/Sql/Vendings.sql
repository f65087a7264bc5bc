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
    SELECT o.id, o.date_created, o.number, o.cell_number, o.reader_rfid, o.state_id, o.safe_keeper_id, o.reader_fio, o.login_id,
           a.last_name, a.first_name, a.second_name, st.name, s.name, s.library_id, l.name, count(*) OVER ()
    FROM sk_orders o
    JOIN sk_safekeepers k ON k.id = o.safe_keeper_id
    JOIN mon_stations s ON s.id = k.id
    JOIN lib_libraries l ON l.id = s.library_id
    LEFT JOIN sk_order_states st ON st.id = o.state_id
    LEFT JOIN auth_logins a ON a.id = o.login_id
    WHERE l.owner_id = p_ownerid AND k.safe_keeper_type_id = 3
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
