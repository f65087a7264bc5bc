-- Станции самообслуживания (StationsController; карточка и мониторинг общие для умных полок, камер хранения и вендинга)

-- Редактировать карточку станции
CREATE OR REPLACE FUNCTION public.web_station_modify(p_id uuid, p_name text, p_libraryid uuid)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_stations SET name = COALESCE(p_name, name), library_id = COALESCE(p_libraryid, library_id)
    WHERE id = p_id;
    SELECT 1;
$$;

-- Мониторинг станции: события истории с поиском, фильтром по типу события, сортировкой и страницами
-- p_sortid: 1 дата, 2 событие, 3 сообщение, 4 карта читателя; p_sortdirection: 1 по убыванию
CREATE OR REPLACE FUNCTION public.web_station_monitoring_get(p_stationid uuid, p_datestart timestamp, p_dateend timestamp,
    p_searchstring text, p_sortid integer, p_filterid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, station_id uuid, date_event timestamp, event_id integer, event_name text, event_type_id integer,
    event_type_name text, message text, count integer, user_code text, pair_id integer, rows_count bigint)
LANGUAGE sql AS $$
    SELECT h.id, h.station_id, h.date_event, h.event_id, e.name, e.event_type_id, t.name, h.message, h.count, h.user_code, h.pair_id,
           count(*) OVER ()
    FROM mon_stations_event_histories h
    JOIN mon_events e ON e.id = h.event_id
    LEFT JOIN mon_event_types t ON t.id = e.event_type_id
    WHERE (p_stationid IS NULL OR h.station_id = p_stationid)
      AND (p_datestart IS NULL OR h.date_event >= p_datestart)
      AND (p_dateend IS NULL OR h.date_event <= p_dateend)
      AND (p_filterid IS NULL OR e.event_type_id = p_filterid)
      AND (COALESCE(p_searchstring, '') = '' OR e.name ILIKE '%' || p_searchstring || '%'
           OR h.message ILIKE '%' || p_searchstring || '%' OR h.user_code ILIKE '%' || p_searchstring || '%')
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN CASE p_sortid WHEN 2 THEN e.name WHEN 3 THEN h.message WHEN 4 THEN h.user_code END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 2 THEN e.name WHEN 3 THEN h.message WHEN 4 THEN h.user_code END END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN h.date_event END,
        CASE WHEN p_sortdirection = 1 THEN h.date_event END DESC,
        h.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- Справочники, на id которых опираются функции ниже (станции присылают эти id в событиях и при регистрации):
-- тип станции 2 - умная полка (web_smart_shelves_get); события станций - статистика, дашборд и возвраты умной полки.
-- Событие 3 (завершение сессии) в pair_id несёт id события 1 (авторизация), с которого сессия началась; станция через
-- api.svc/it/StationEventAdd pair_id не передаёт - тогда сессия начата последней до неё авторизацией того же читателя.
INSERT INTO mon_station_types (id, name) VALUES
    (1, 'Станция самообслуживания'),
    (2, 'Умная полка')
ON CONFLICT (id) DO NOTHING;
INSERT INTO mon_event_types (id, name) VALUES
    (1, 'Информация'),
    (2, 'Ошибка')
ON CONFLICT (id) DO NOTHING;
INSERT INTO mon_events (id, name, event_type_id, is_single_event) VALUES
    (1, 'Авторизация читателя', 1, 1),
    (2, 'Отказ в авторизации', 2, 1),
    (3, 'Завершение сессии', 1, 1),
    (4, 'Выдача книги', 1, 1),
    (5, 'Возврат книги', 1, 1),
    (6, 'Продление книги', 1, 1),
    (7, 'Печать чека', 1, 1),
    (8, 'Оценка книги', 1, 1),
    (9, 'Просмотр формуляра', 1, 1),
    (10, 'Книга поставлена на полку', 1, 1),
    (11, 'Книга взята с полки', 1, 1)
ON CONFLICT (id) DO NOTHING;
-- identity-счётчики дальше занятых id, чтобы строки без явного id не столкнулись с ними
SELECT setval(pg_get_serial_sequence('mon_station_types', 'id'), (SELECT max(id) FROM mon_station_types));
SELECT setval(pg_get_serial_sequence('mon_event_types', 'id'), (SELECT max(id) FROM mon_event_types));
SELECT setval(pg_get_serial_sequence('mon_events', 'id'), (SELECT max(id) FROM mon_events));

-- Типы станций
CREATE OR REPLACE FUNCTION public.web_stations_types_get()
RETURNS TABLE(id integer, name text)
LANGUAGE sql AS $$
    SELECT t.id, t.name FROM mon_station_types t ORDER BY t.id;
$$;

-- Станции владельца (все или одной библиотеки). Онлайн - last_update не старше 5 минут;
-- узел исправен, если станция назвала его исправным в последнем отчёте (it_station_states_update: monitor_partN >= last_update):
-- part1 RFID-считыватель, part2 картридер, part3 принтер, part4 АБИС, part5 контроллер, part6 конвейер
CREATE OR REPLACE FUNCTION public.web_stations_get(p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(id uuid, name text, date_created timestamp, last_update timestamp, is_online boolean, sn text,
    type_id integer, type_name text, library_id uuid, library_name text, ip text,
    is_reader_ok boolean, is_card_reader_ok boolean, is_printer_ok boolean, is_abis_ok boolean,
    is_controller_ok boolean, is_conveyor_ok boolean)
LANGUAGE sql AS $$
    SELECT s.id, s.name, s.date_created, s.last_update, COALESCE(s.last_update >= localtimestamp - interval '5 minutes', false),
           s.sn, s.station_type_id, t.name, s.library_id, l.name, s.ip,
           COALESCE(s.monitor_part1 >= s.last_update, false),
           COALESCE(s.monitor_part2 >= s.last_update, false),
           COALESCE(s.monitor_part3 >= s.last_update, false),
           COALESCE(s.monitor_part4 >= s.last_update, false),
           COALESCE(s.monitor_part5 >= s.last_update, false),
           COALESCE(s.monitor_part6 >= s.last_update, false)
    FROM mon_stations s
    JOIN lib_libraries l ON l.id = s.library_id
    LEFT JOIN mon_station_types t ON t.id = s.station_type_id
    WHERE l.owner_id = p_ownerid
      AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
    ORDER BY s.name, s.id;
$$;

-- Статистика станции за период (события mon_stations_event_histories; count события - число операций, NULL = 1).
-- Средние в день - на число дней периода (без границ - от первого до последнего события), проценты - целые.
CREATE OR REPLACE FUNCTION public.web_station_stats_get(p_stationid uuid, p_datestart timestamp, p_dateend timestamp)
RETURNS TABLE(avg_session_duration_sec integer, session_count bigint, readers_count bigint, reader_decline_count bigint,
    reader_account_count bigint, book_borrow_count bigint, book_return_count bigint, book_renew_count bigint,
    print_count bigint, rate_count bigint, books_put_count bigint,
    avg_book_borrow_count_day integer, avg_book_return_count_day integer, avg_readers_count_day integer,
    avg_books_put_day integer, avg_rate_count_day integer,
    renew_count_by_account_percent integer, print_count_by_session_percent integer, login_success_percent integer)
LANGUAGE sql AS $$
    WITH h AS (
        SELECT * FROM mon_stations_event_histories h
        WHERE h.station_id = p_stationid
          AND (p_datestart IS NULL OR h.date_event >= p_datestart)
          AND (p_dateend IS NULL OR h.date_event <= p_dateend)
    ), c AS (
        SELECT
            (SELECT avg(extract(epoch FROM e.date_event - b.date_event)) FROM h e
             CROSS JOIN LATERAL (SELECT b.date_event FROM h b
                                 WHERE b.event_id = 1 AND (b.id = e.pair_id OR (e.pair_id IS NULL AND b.date_event <= e.date_event
                                       AND (e.user_code IS NULL OR b.user_code = e.user_code)))
                                 ORDER BY b.date_event DESC, b.id DESC LIMIT 1) b
             WHERE e.event_id = 3) AS avg_session,
            COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 1), 0) AS sessions,
            count(DISTINCT h.user_code) FILTER (WHERE h.event_id = 1) AS readers,
            COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 2), 0) AS declines,
            COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 9), 0) AS accounts,
            COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 4), 0) AS borrows,
            COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 5), 0) AS returns,
            COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 6), 0) AS renews,
            COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 7), 0) AS prints,
            COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 8), 0) AS rates,
            COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 10), 0) AS puts,
            GREATEST(COALESCE(p_dateend, max(h.date_event))::date - COALESCE(p_datestart, min(h.date_event))::date + 1, 1) AS days
        FROM h
    )
    SELECT round(c.avg_session)::integer, c.sessions, c.readers, c.declines, c.accounts, c.borrows, c.returns, c.renews,
           c.prints, c.rates, c.puts,
           round(c.borrows::numeric / c.days)::integer, round(c.returns::numeric / c.days)::integer,
           round(c.readers::numeric / c.days)::integer, round(c.puts::numeric / c.days)::integer,
           round(c.rates::numeric / c.days)::integer,
           round(100.0 * c.renews / NULLIF(c.accounts, 0))::integer,
           round(100.0 * c.prints / NULLIF(c.sessions, 0))::integer,
           round(100.0 * c.sessions / NULLIF(c.sessions + c.declines, 0))::integer
    FROM c;
$$;

-- История операций станций владельца (все или одной библиотеки); имя пользователя - читатель владельца
-- с этим кодом (RFID или АБИС). p_sortid: 1 дата, 2 станция, 3 событие, 4 сообщение, 5 код, 6 имя пользователя
CREATE OR REPLACE FUNCTION public.web_stations_history_get(p_libraryid uuid, p_ownerid uuid, p_datestart timestamp, p_dateend timestamp,
    p_searchstring text, p_sortid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, date_event timestamp, station_id uuid, station_name text, event_id integer, event_name text,
    message text, user_code text, user_name text, rows_count bigint)
LANGUAGE sql AS $$
    WITH x AS (
        SELECT h.id, h.date_event, h.station_id, s.name AS station_name, h.event_id, e.name AS event_name, h.message, h.user_code,
               (SELECT r.name FROM rdr_readers r WHERE r.owner_id = l.owner_id AND h.user_code IN (r.rfid_code, r.abis_code)
                ORDER BY r.id LIMIT 1) AS user_name
        FROM mon_stations_event_histories h
        JOIN mon_stations s ON s.id = h.station_id
        JOIN lib_libraries l ON l.id = s.library_id
        LEFT JOIN mon_events e ON e.id = h.event_id
        WHERE l.owner_id = p_ownerid
          AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
          AND (p_datestart IS NULL OR h.date_event >= p_datestart)
          AND (p_dateend IS NULL OR h.date_event <= p_dateend)
    )
    SELECT x.id, x.date_event, x.station_id, x.station_name, x.event_id, x.event_name, x.message, x.user_code, x.user_name,
           count(*) OVER ()
    FROM x
    WHERE COALESCE(p_searchstring, '') = ''
       OR concat_ws(' ', x.station_name, x.event_name, x.message, x.user_code, x.user_name) ILIKE '%' || p_searchstring || '%'
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN CASE p_sortid WHEN 2 THEN x.station_name WHEN 3 THEN x.event_name
            WHEN 4 THEN x.message WHEN 5 THEN x.user_code WHEN 6 THEN x.user_name END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 2 THEN x.station_name WHEN 3 THEN x.event_name
            WHEN 4 THEN x.message WHEN 5 THEN x.user_code WHEN 6 THEN x.user_name END END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN x.date_event END,
        CASE WHEN p_sortdirection = 1 THEN x.date_event END DESC,
        x.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- Баннеры владельца (владелец баннера - владелец логина, который его создал), удалённые не показываются
CREATE OR REPLACE FUNCTION public.web_station_banners_get(p_ownerid uuid)
RETURNS TABLE(id integer, name text, date_created timestamp, period_from timestamp, period_to timestamp, "interval" integer,
    image bytea, login_id integer, is_deleted boolean, login_name text, is_enabled boolean)
LANGUAGE sql AS $$
    SELECT b.id, b.name, b.date_created, b.period_from, b.period_to, b."interval", b.image, b.login_id, b.is_deleted,
           a.login, b.is_enabled
    FROM mon_stations_banners b
    JOIN auth_logins a ON a.id = b.login_id
    WHERE a.owner_id = p_ownerid AND NOT b.is_deleted
    ORDER BY b.id;
$$;

-- Баннер: p_opid 1 добавить, 2 изменить, 0 удалить (пометка is_deleted). new_id - id баннера;
-- остаётся -1, если баннер не найден среди баннеров владельца p_loginid. Без изображения/интервала при изменении остаются прежние
CREATE OR REPLACE FUNCTION public.web_station_banner_modify(p_bannerid integer, p_bannername text, p_periodfrom timestamp,
    p_periodto timestamp, p_interval integer, p_image bytea, p_isdeleted boolean, p_isenabled boolean, p_loginid integer,
    p_opid integer, INOUT new_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    new_id := -1;
    IF p_opid = 1 THEN
        INSERT INTO mon_stations_banners (name, date_created, period_from, period_to, "interval", image, is_deleted, login_id, is_enabled)
        VALUES (p_bannername, localtimestamp, p_periodfrom, p_periodto, p_interval, p_image, COALESCE(p_isdeleted, false), p_loginid, p_isenabled)
        RETURNING id INTO new_id;
    ELSE
        UPDATE mon_stations_banners b
        SET name = CASE WHEN p_opid = 2 THEN p_bannername ELSE b.name END,
            period_from = CASE WHEN p_opid = 2 THEN p_periodfrom ELSE b.period_from END,
            period_to = CASE WHEN p_opid = 2 THEN p_periodto ELSE b.period_to END,
            "interval" = CASE WHEN p_opid = 2 THEN COALESCE(p_interval, b."interval") ELSE b."interval" END,
            image = CASE WHEN p_opid = 2 THEN COALESCE(p_image, b.image) ELSE b.image END,
            is_enabled = CASE WHEN p_opid = 2 THEN p_isenabled ELSE b.is_enabled END,
            is_deleted = CASE WHEN p_opid = 0 THEN true ELSE COALESCE(p_isdeleted, b.is_deleted) END
        FROM auth_logins a, auth_logins me
        WHERE b.id = p_bannerid AND NOT b.is_deleted AND a.id = b.login_id AND me.id = p_loginid AND a.owner_id = me.owner_id
        RETURNING b.id INTO new_id;
        new_id := COALESCE(new_id, -1);
    END IF;
END;
$$;

-- Привязать (p_opid true) или отвязать (false) станцию к баннеру; только баннер и станция владельца
CREATE OR REPLACE FUNCTION public.web_station_to_banner_attach(p_bannerid integer, p_stationid uuid, p_ownerid uuid, p_opid boolean)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    IF p_opid THEN
        INSERT INTO mon_stations_banners_tasks (banner_id, station_id, date_created, owner_id)
        SELECT b.id, s.id, localtimestamp, p_ownerid
        FROM mon_stations_banners b
        JOIN auth_logins a ON a.id = b.login_id AND a.owner_id = p_ownerid
        CROSS JOIN mon_stations s
        JOIN lib_libraries l ON l.id = s.library_id AND l.owner_id = p_ownerid
        WHERE b.id = p_bannerid AND NOT b.is_deleted AND s.id = p_stationid
        ON CONFLICT (banner_id, station_id) DO NOTHING;
    ELSE
        DELETE FROM mon_stations_banners_tasks t
        WHERE t.banner_id = p_bannerid AND t.station_id = p_stationid AND t.owner_id = p_ownerid;
    END IF;
    RETURN 1;
END;
$$;

-- Станции владельца с отметкой, привязаны ли они к баннеру
CREATE OR REPLACE FUNCTION public.web_stations_by_banner_id_get(p_bannerid integer, p_ownerid uuid)
RETURNS TABLE(id uuid, station_name text, is_checked boolean)
LANGUAGE sql AS $$
    SELECT s.id, s.name,
           EXISTS (SELECT 1 FROM mon_stations_banners_tasks t WHERE t.station_id = s.id AND t.banner_id = p_bannerid)
    FROM mon_stations s
    JOIN lib_libraries l ON l.id = s.library_id
    WHERE l.owner_id = p_ownerid
    ORDER BY s.name, s.id;
$$;

-- Доступность станции владельца по часам суток p_date (по умолчанию сегодня): доля минут часа, в которые
-- станция присылала состояние (строки mon_stations_monitorings), в процентах
CREATE OR REPLACE FUNCTION public.web_station_alive_monitoring_get(p_ownerid uuid, p_stationid uuid, p_date timestamp)
RETURNS TABLE(hour_value integer, alive_percents integer)
LANGUAGE sql AS $$
    SELECT hr.h, (SELECT (count(DISTINCT date_trunc('minute', m.date_created)) * 100 / 60)::integer
                  FROM mon_stations_monitorings m
                  WHERE m.station_id = s.id
                    AND m.date_created >= COALESCE(p_date, localtimestamp)::date + make_interval(hours => hr.h)
                    AND m.date_created < COALESCE(p_date, localtimestamp)::date + make_interval(hours => hr.h + 1))
    FROM mon_stations s
    JOIN lib_libraries l ON l.id = s.library_id
    CROSS JOIN generate_series(0, 23) AS hr(h)
    WHERE s.id = p_stationid AND l.owner_id = p_ownerid
    ORDER BY hr.h;
$$;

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
    SELECT COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 11 AND h.date_event >= current_date), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 11), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 10 AND h.date_event >= current_date), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 10), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 5 AND h.date_event >= current_date), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 5), 0)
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
