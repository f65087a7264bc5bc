-- Умные полки (SmartShelvesController): станции типа 2 (справочник в Stations.sql). Книги на полке - mon_book_shelves_stats;
-- взятия, постановки и возвраты - события станции 11, 10 и 5 (count события - число книг, NULL = 1),
-- у события возврата message - код книги. Рейтинг книги - средняя оценка читателей (lib_book_user_ratings).

-- Умные полки владельца (все или одной библиотеки); онлайн и узлы - как в web_stations_get, числами 1/0
CREATE OR REPLACE FUNCTION public.web_smart_shelves_get(p_library_id uuid, p_owner_id uuid)
RETURNS TABLE(id uuid, name text, date_created timestamp, last_update timestamp, is_online integer, sn text,
    type_id integer, type_name text, library_id uuid,
    is_reader_ok integer, is_card_reader_ok integer, is_printer_ok integer, is_abis_ok integer,
    is_controller_ok integer, is_conveyor_ok integer)
LANGUAGE sql AS $$
    SELECT s.id, s.name, s.date_created, s.last_update, COALESCE(s.last_update >= localtimestamp - interval '5 minutes', false)::integer,
           s.sn, s.station_type_id, t.name, s.library_id,
           COALESCE(s.monitor_part1 >= s.last_update, false)::integer,
           COALESCE(s.monitor_part2 >= s.last_update, false)::integer,
           COALESCE(s.monitor_part3 >= s.last_update, false)::integer,
           COALESCE(s.monitor_part4 >= s.last_update, false)::integer,
           COALESCE(s.monitor_part5 >= s.last_update, false)::integer,
           COALESCE(s.monitor_part6 >= s.last_update, false)::integer
    FROM mon_stations s
    JOIN lib_libraries l ON l.id = s.library_id
    LEFT JOIN mon_station_types t ON t.id = s.station_type_id
    WHERE s.station_type_id = 2 AND l.owner_id = p_owner_id
      AND (p_library_id IS NULL OR s.library_id = p_library_id)
    ORDER BY s.name, s.id;
$$;

-- Книги, которые сейчас на полке (is_online), с поиском по названию и коду и страницами
CREATE OR REPLACE FUNCTION public.web_smart_shelf_books_online_get(p_stationid uuid, p_searchstring text, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, book_id integer, book_name text, book_code text, count_takes integer, book_rate numeric,
    book_rate_count bigint, rows_count bigint)
LANGUAGE sql AS $$
    SELECT st.id, st.book_id, b.book_name, b.book_code, st.count_takes,
           (SELECT round(avg(r.rate), 2) FROM lib_book_user_ratings r WHERE r.book_id = b.id),
           (SELECT count(r.rate) FROM lib_book_user_ratings r WHERE r.book_id = b.id),
           count(*) OVER ()
    FROM mon_book_shelves_stats st
    JOIN lib_books b ON b.id = st.book_id
    WHERE st.station_id = p_stationid AND st.is_online
      AND (COALESCE(p_searchstring, '') = '' OR b.book_name ILIKE '%' || p_searchstring || '%' OR b.book_code ILIKE '%' || p_searchstring || '%')
    ORDER BY b.book_name, st.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- Дашборд полки: книг взято, поставлено и возвращено сегодня и всего
CREATE OR REPLACE FUNCTION public.web_smart_shelf_dashboard_get(p_stationid uuid)
RETURNS TABLE(takes_count_today bigint, takes_count_overall bigint, put_count_today bigint, put_count_overall bigint,
    returns_count_today bigint, returns_count_overall bigint)
LANGUAGE sql AS $$
    SELECT COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 11 AND h.date_event >= current_date), 0)::bigint,
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 11), 0)::bigint,
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 10 AND h.date_event >= current_date), 0)::bigint,
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 10), 0)::bigint,
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 5 AND h.date_event >= current_date), 0)::bigint,
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 5), 0)::bigint
    FROM mon_stations_event_histories h
    WHERE h.station_id = p_stationid;
$$;

-- Возвраты на полку за период, новые первыми: книга по коду из message в библиотеке полки, читатель владельца по коду
CREATE OR REPLACE FUNCTION public.web_smart_shelf_returns_get(p_stationid uuid, p_datestart timestamp, p_dateend timestamp,
    p_searchstring text, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(date_event timestamp, user_code text, book_name text, book_code text, reader_name text, book_rate numeric,
    book_rate_count bigint, rows_count bigint)
LANGUAGE sql AS $$
    WITH x AS (
        SELECT h.id, h.date_event, h.user_code, b.id AS book_id, b.book_name, h.message AS book_code,
               (SELECT r.name FROM rdr_readers r WHERE r.owner_id = l.owner_id AND h.user_code IN (r.rfid_code, r.abis_code)
                ORDER BY r.id LIMIT 1) AS reader_name
        FROM mon_stations_event_histories h
        JOIN mon_stations s ON s.id = h.station_id
        JOIN lib_libraries l ON l.id = s.library_id
        LEFT JOIN LATERAL (SELECT lb.id, lb.book_name FROM lib_books lb WHERE lb.library_id = s.library_id AND lb.book_code = h.message
                           ORDER BY lb.id LIMIT 1) b ON true
        WHERE h.station_id = p_stationid AND h.event_id = 5
          AND (p_datestart IS NULL OR h.date_event >= p_datestart)
          AND (p_dateend IS NULL OR h.date_event <= p_dateend)
    )
    SELECT x.date_event, x.user_code, x.book_name, x.book_code, x.reader_name,
           (SELECT round(avg(r.rate), 2) FROM lib_book_user_ratings r WHERE r.book_id = x.book_id),
           (SELECT count(r.rate) FROM lib_book_user_ratings r WHERE r.book_id = x.book_id),
           count(*) OVER ()
    FROM x
    WHERE COALESCE(p_searchstring, '') = ''
       OR concat_ws(' ', x.user_code, x.book_name, x.book_code, x.reader_name) ILIKE '%' || p_searchstring || '%'
    ORDER BY x.date_event DESC, x.id DESC
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;
