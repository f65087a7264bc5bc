-- Отчёты по оборудованию (ReportsController): фигуры считаются по строкам, что записали устройства, только для владельца p_ownerid.
--
-- Какое оборудование к какому отчёту относится:
--   противокражные ворота: mon_gates, тревоги mon_gates_eas (uid метки = lib_books.book_code);
--   камеры хранения и бронирования: станции mon_stations, у которых есть sk_safekeepers с тем же id;
--     закладки вещей sk_storage_cells (date_open, их пишет api.svc/it/StoragePutThings), заказы sk_orders,
--     выдачи sk_vending_books (date_out, api.svc/it/VendingTakeBook);
--   умные полки: станции с типом 2 (mon_station_types, справочник в Stations.sql);
--   станции самообслуживания: прочие станции (не умные полки и не камеры хранения);
--   настольные считыватели: mon_devices, операции = mon_device_data.device_ok_count за час hour_value дня date_value;
--   СКУД: считыватели acs_readers, проходы acs_events_histories через антенну -> зону -> вход (acs_entrances.library_id).
-- События станций (mon_events, справочник в Stations.sql), на id которых опираются отчёты: станции самообслуживания - 4 выдача, 5 возврат;
--   умные полки (как в функциях умных полок Stations.sql) - 11 книгу взяли с полки, 5 возврат; количество книг = count (NULL = 1).
-- Дни периода считаются целиком (date_event::date между датами); среднедневные фигуры — по всем дням периода, включая дни без событий.
-- «Живое» оборудование: last_update не старше 5 минут (как онлайн в Gates.sql и Stations.sql).
-- Последняя книга станции или полки — название книги библиотеки с кодом из message события (иначе сам message).

-- Дашборд: количество оборудования каждого вида (p_libraryid NULL = все библиотеки владельца)
CREATE OR REPLACE FUNCTION public.web_report_dashboard_get(p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(eas_count integer, stations_count integer, desktop_devices_count integer, safe_keepers_count integer,
    smart_shelves_count integer, acs_count integer, overall_count integer)
LANGUAGE sql AS $$
    WITH lib AS (SELECT l.id FROM lib_libraries l WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR l.id = p_libraryid)),
    c AS (
        SELECT (SELECT count(*) FROM mon_gates g WHERE g.library_id IN (SELECT id FROM lib))::int AS eas,
               (SELECT count(*) FROM mon_stations s WHERE s.library_id IN (SELECT id FROM lib) AND s.station_type_id <> 2
                   AND NOT EXISTS (SELECT 1 FROM sk_safekeepers k WHERE k.id = s.id))::int AS stations,
               (SELECT count(*) FROM mon_devices d WHERE d.library_id IN (SELECT id FROM lib))::int AS desktop,
               (SELECT count(*) FROM mon_stations s JOIN sk_safekeepers k ON k.id = s.id AND NOT k.is_deleted
                   WHERE s.library_id IN (SELECT id FROM lib))::int AS safekeepers,
               (SELECT count(*) FROM mon_stations s WHERE s.library_id IN (SELECT id FROM lib) AND s.station_type_id = 2
                   AND NOT EXISTS (SELECT 1 FROM sk_safekeepers k WHERE k.id = s.id))::int AS shelves,
               (SELECT count(DISTINCT a.reader_id) FROM acs_reader_antennas a JOIN acs_zones z ON z.id = a.zone_id
                   JOIN acs_entrances en ON en.id = z.entrance_id WHERE en.library_id IN (SELECT id FROM lib))::int AS acs)
    SELECT eas, stations, desktop, safekeepers, shelves, acs, eas + stations + desktop + safekeepers + shelves + acs FROM c;
$$;

-- Отчёт по противокражным системам за период: тревоги по дням, книги (разные метки), самые/наименее активные ворота, последняя тревога
CREATE OR REPLACE FUNCTION public.web_report_gates_get(p_datefrom timestamp, p_dateto timestamp, p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(alarms_per_day integer, alarms_by_period bigint, max_avg_alarms_per_day integer, min_avg_alarms_per_day integer,
    books_by_period bigint, most_active_system text, least_active_system text, last_system text, last_system_id uuid,
    last_system_library_id uuid, last_alarm_date timestamp)
LANGUAGE sql AS $$
    WITH eq AS (SELECT g.id, g.name, g.library_id FROM mon_gates g JOIN lib_libraries l ON l.id = g.library_id
                WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR g.library_id = p_libraryid)),
    ev AS (SELECT e.gate_id AS eq_id, e.date_value AS d, 1 AS n, e.uid AS item FROM mon_gates_eas e JOIN eq ON eq.id = e.gate_id
           WHERE (p_datefrom IS NULL OR e.date_value::date >= p_datefrom::date) AND (p_dateto IS NULL OR e.date_value::date <= p_dateto::date)),
    days AS (SELECT x::date AS day FROM generate_series(COALESCE(p_datefrom, (SELECT min(d) FROM ev), localtimestamp)::date,
                                                          COALESCE(p_dateto, localtimestamp)::date, interval '1 day') x),
    daily AS (SELECT days.day, COALESCE(sum(ev.n), 0) AS n FROM days LEFT JOIN ev ON ev.d::date = days.day GROUP BY days.day),
    act AS (SELECT eq.name, COALESCE(sum(ev.n), 0) AS n FROM eq LEFT JOIN ev ON ev.eq_id = eq.id GROUP BY eq.id, eq.name),
    lst AS (SELECT eq.name, eq.id, eq.library_id, ev.d FROM ev JOIN eq ON eq.id = ev.eq_id ORDER BY ev.d DESC LIMIT 1)
    SELECT (SELECT round(avg(n))::int FROM daily), (SELECT COALESCE(sum(n), 0) FROM ev),
           (SELECT max(n)::int FROM daily), (SELECT min(n)::int FROM daily), (SELECT count(DISTINCT item) FROM ev),
           (SELECT name FROM act WHERE n > 0 ORDER BY n DESC, name LIMIT 1), (SELECT name FROM act ORDER BY n, name LIMIT 1),
           lst.name, lst.id, lst.library_id, lst.d
    FROM (SELECT 1) one LEFT JOIN lst ON true;
$$;

-- Расширенный отчёт по противокражным системам: тревоги каждых ворот за сутки, неделю, месяц, год и всё время
CREATE OR REPLACE FUNCTION public.web_report_gates_advanced_get(p_ownerid uuid)
RETURNS TABLE(id uuid, name text, alarms_today bigint, alarms_by_last_week bigint, alarms_by_current_month bigint,
    alarms_by_current_year bigint, alarms_overall bigint, last_alarm timestamp, last_book text, is_alive boolean)
LANGUAGE sql AS $$
    SELECT g.id, g.name,
           count(e.id) FILTER (WHERE e.date_value >= date_trunc('day', localtimestamp)),
           count(e.id) FILTER (WHERE e.date_value >= date_trunc('week', localtimestamp)),
           count(e.id) FILTER (WHERE e.date_value >= date_trunc('month', localtimestamp)),
           count(e.id) FILTER (WHERE e.date_value >= date_trunc('year', localtimestamp)),
           count(e.id), max(e.date_value),
           (SELECT b.book_name FROM (SELECT e2.uid FROM mon_gates_eas e2 WHERE e2.gate_id = g.id ORDER BY e2.date_value DESC, e2.id DESC LIMIT 1) x
                JOIN lib_books b ON b.book_code = x.uid AND b.library_id = g.library_id LIMIT 1),
           COALESCE(g.last_update > localtimestamp - interval '5 minutes', false)
    FROM mon_gates g
    JOIN lib_libraries l ON l.id = g.library_id
    LEFT JOIN mon_gates_eas e ON e.gate_id = g.id
    WHERE l.owner_id = p_ownerid
    GROUP BY g.id
    ORDER BY g.name, g.id;
$$;

-- Отчёт по станциям самообслуживания за период: возвраты по дням, выдачи, читатели, самая/наименее активная станция, последний возврат
CREATE OR REPLACE FUNCTION public.web_report_stations_get(p_datefrom timestamp, p_dateto timestamp, p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(checkins_per_day integer, checkouts_by_period bigint, checkins_by_period bigint, max_avg_checkins_per_day integer,
    min_avg_checkins_per_day integer, readers_by_period bigint, most_active_station text, least_active_station text,
    last_station text, last_station_id uuid, last_station_library_id uuid, last_checkin_date timestamp)
LANGUAGE sql AS $$
    WITH eq AS (SELECT s.id, s.name, s.library_id FROM mon_stations s JOIN lib_libraries l ON l.id = s.library_id
                WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
                  AND s.station_type_id <> 2 AND NOT EXISTS (SELECT 1 FROM sk_safekeepers k WHERE k.id = s.id)),
    ev AS (SELECT h.station_id AS eq_id, h.date_event AS d, h.event_id, COALESCE(h.count, 1) AS n, h.user_code
           FROM mon_stations_event_histories h JOIN eq ON eq.id = h.station_id
           WHERE h.event_id IN (4, 5)
             AND (p_datefrom IS NULL OR h.date_event::date >= p_datefrom::date) AND (p_dateto IS NULL OR h.date_event::date <= p_dateto::date)),
    days AS (SELECT x::date AS day FROM generate_series(COALESCE(p_datefrom, (SELECT min(d) FROM ev), localtimestamp)::date,
                                                          COALESCE(p_dateto, localtimestamp)::date, interval '1 day') x),
    daily AS (SELECT days.day, COALESCE(sum(ev.n) FILTER (WHERE ev.event_id = 5), 0) AS n FROM days LEFT JOIN ev ON ev.d::date = days.day GROUP BY days.day),
    act AS (SELECT eq.name, COALESCE(sum(ev.n), 0) AS n FROM eq LEFT JOIN ev ON ev.eq_id = eq.id GROUP BY eq.id, eq.name),
    lst AS (SELECT eq.name, eq.id, eq.library_id, ev.d FROM ev JOIN eq ON eq.id = ev.eq_id WHERE ev.event_id = 5 ORDER BY ev.d DESC LIMIT 1)
    SELECT (SELECT round(avg(n))::int FROM daily),
           (SELECT COALESCE(sum(n), 0) FROM ev WHERE event_id = 4), (SELECT COALESCE(sum(n), 0) FROM ev WHERE event_id = 5),
           (SELECT max(n)::int FROM daily), (SELECT min(n)::int FROM daily), (SELECT count(DISTINCT user_code) FROM ev),
           (SELECT name FROM act WHERE n > 0 ORDER BY n DESC, name LIMIT 1), (SELECT name FROM act ORDER BY n, name LIMIT 1),
           lst.name, lst.id, lst.library_id, lst.d
    FROM (SELECT 1) one LEFT JOIN lst ON true;
$$;

-- Общее тело расширенных отчётов по станциям и умным полкам: p_outevent - событие выдачи (4 выдача на станции,
-- 11 книгу взяли с полки), 5 - возврат; p_smartshelves - умные полки (тип 2) или прочие станции
CREATE OR REPLACE FUNCTION public.web_report_station_events_advanced(p_ownerid uuid, p_outevent integer, p_smartshelves boolean)
RETURNS TABLE(id uuid, name text, outs_today bigint, checkins_today bigint, outs_by_last_week bigint, checkins_by_last_week bigint,
    outs_by_current_month bigint, checkins_by_current_month bigint, outs_by_current_year bigint, checkins_by_current_year bigint,
    outs_overall bigint, checkins_overall bigint, last_operation_date timestamp, last_operation_event_id integer, last_book text, is_alive boolean)
LANGUAGE sql AS $$
    SELECT s.id, s.name,
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = p_outevent AND h.date_event >= date_trunc('day', localtimestamp)), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 5 AND h.date_event >= date_trunc('day', localtimestamp)), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = p_outevent AND h.date_event >= date_trunc('week', localtimestamp)), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 5 AND h.date_event >= date_trunc('week', localtimestamp)), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = p_outevent AND h.date_event >= date_trunc('month', localtimestamp)), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 5 AND h.date_event >= date_trunc('month', localtimestamp)), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = p_outevent AND h.date_event >= date_trunc('year', localtimestamp)), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 5 AND h.date_event >= date_trunc('year', localtimestamp)), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = p_outevent), 0),
           COALESCE(sum(COALESCE(h.count, 1)) FILTER (WHERE h.event_id = 5), 0),
           o.date_event, o.event_id, o.message,
           COALESCE(s.last_update > localtimestamp - interval '5 minutes', false)
    FROM mon_stations s
    JOIN lib_libraries l ON l.id = s.library_id
    LEFT JOIN mon_stations_event_histories h ON h.station_id = s.id AND h.event_id IN (p_outevent, 5)
    LEFT JOIN LATERAL (SELECT h2.date_event, h2.event_id,
                              COALESCE((SELECT b.book_name FROM lib_books b WHERE b.library_id = s.library_id AND b.book_code = h2.message
                                        ORDER BY b.id LIMIT 1), h2.message) AS message
                       FROM mon_stations_event_histories h2
                       WHERE h2.station_id = s.id AND h2.event_id IN (p_outevent, 5) ORDER BY h2.date_event DESC, h2.id DESC LIMIT 1) o ON true
    WHERE l.owner_id = p_ownerid AND (s.station_type_id = 2) = p_smartshelves AND NOT EXISTS (SELECT 1 FROM sk_safekeepers k WHERE k.id = s.id)
    GROUP BY s.id, o.date_event, o.event_id, o.message
    ORDER BY s.name, s.id;
$$;

-- Расширенный отчёт по станциям самообслуживания: выдачи и возвраты каждой станции за сутки, неделю, месяц, год и всё время
CREATE OR REPLACE FUNCTION public.web_report_stations_advanced_get(p_ownerid uuid)
RETURNS TABLE(id uuid, name text, checkouts_today bigint, checkins_today bigint, checkouts_by_last_week bigint, checkins_by_last_week bigint,
    checkouts_by_current_month bigint, checkins_by_current_month bigint, checkouts_by_current_year bigint, checkins_by_current_year bigint,
    checkouts_overall bigint, checkins_overall bigint, last_operation_date timestamp, last_operation_event_id integer, last_book text, is_alive boolean)
LANGUAGE sql AS $$
    SELECT * FROM public.web_report_station_events_advanced(p_ownerid, 4, false);
$$;

-- Отчёт по умным полкам за период: возвраты по дням, читатели, самая/наименее активная полка, последний возврат
CREATE OR REPLACE FUNCTION public.web_report_smart_shelves_get(p_datefrom timestamp, p_dateto timestamp, p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(returns_per_day integer, returns_by_period bigint, max_avg_returns_per_day integer, min_avg_returns_per_day integer,
    readers_by_period bigint, most_active_station text, least_active_station text, last_station text, last_station_id uuid,
    last_station_library_id uuid, last_return_date timestamp)
LANGUAGE sql AS $$
    WITH eq AS (SELECT s.id, s.name, s.library_id FROM mon_stations s JOIN lib_libraries l ON l.id = s.library_id
                WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
                  AND s.station_type_id = 2 AND NOT EXISTS (SELECT 1 FROM sk_safekeepers k WHERE k.id = s.id)),
    ev AS (SELECT h.station_id AS eq_id, h.date_event AS d, h.event_id, COALESCE(h.count, 1) AS n, h.user_code
           FROM mon_stations_event_histories h JOIN eq ON eq.id = h.station_id
           WHERE h.event_id IN (11, 5)
             AND (p_datefrom IS NULL OR h.date_event::date >= p_datefrom::date) AND (p_dateto IS NULL OR h.date_event::date <= p_dateto::date)),
    days AS (SELECT x::date AS day FROM generate_series(COALESCE(p_datefrom, (SELECT min(d) FROM ev), localtimestamp)::date,
                                                          COALESCE(p_dateto, localtimestamp)::date, interval '1 day') x),
    daily AS (SELECT days.day, COALESCE(sum(ev.n) FILTER (WHERE ev.event_id = 5), 0) AS n FROM days LEFT JOIN ev ON ev.d::date = days.day GROUP BY days.day),
    act AS (SELECT eq.name, COALESCE(sum(ev.n), 0) AS n FROM eq LEFT JOIN ev ON ev.eq_id = eq.id GROUP BY eq.id, eq.name),
    lst AS (SELECT eq.name, eq.id, eq.library_id, ev.d FROM ev JOIN eq ON eq.id = ev.eq_id WHERE ev.event_id = 5 ORDER BY ev.d DESC LIMIT 1)
    SELECT (SELECT round(avg(n))::int FROM daily), (SELECT COALESCE(sum(n), 0) FROM ev WHERE event_id = 5),
           (SELECT max(n)::int FROM daily), (SELECT min(n)::int FROM daily), (SELECT count(DISTINCT user_code) FROM ev),
           (SELECT name FROM act WHERE n > 0 ORDER BY n DESC, name LIMIT 1), (SELECT name FROM act ORDER BY n, name LIMIT 1),
           lst.name, lst.id, lst.library_id, lst.d
    FROM (SELECT 1) one LEFT JOIN lst ON true;
$$;

-- Расширенный отчёт по умным полкам: взятые и возвращённые книги каждой полки за сутки, неделю, месяц, год и всё время
CREATE OR REPLACE FUNCTION public.web_report_smart_shelves_advanced_get(p_ownerid uuid)
RETURNS TABLE(id uuid, name text, booktakes_today bigint, checkins_today bigint, booktakes_by_last_week bigint, checkins_by_last_week bigint,
    booktakes_by_current_month bigint, checkins_by_current_month bigint, booktakes_by_current_year bigint, checkins_by_current_year bigint,
    booktakes_overall bigint, checkins_overall bigint, last_operation_date timestamp, last_operation_event_id integer, last_book text, is_alive boolean)
LANGUAGE sql AS $$
    SELECT * FROM public.web_report_station_events_advanced(p_ownerid, 11, true);
$$;

-- Отчёт по камерам хранения и бронирования за период: закладки вещей по дням, самая/наименее активная камера, последняя закладка
CREATE OR REPLACE FUNCTION public.web_report_safe_keepers_get(p_datefrom timestamp, p_dateto timestamp, p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(put_things_per_day integer, put_things_by_period bigint, max_avg_put_things_per_day integer, min_avg_put_things_per_day integer,
    most_active_station text, least_active_station text, last_station text, last_station_id uuid, last_station_library_id uuid,
    last_put_things_date timestamp)
LANGUAGE sql AS $$
    WITH eq AS (SELECT s.id, s.name, s.library_id FROM mon_stations s JOIN sk_safekeepers k ON k.id = s.id AND NOT k.is_deleted
                JOIN lib_libraries l ON l.id = s.library_id
                WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR s.library_id = p_libraryid)),
    ev AS (SELECT c.safe_keeper_id AS eq_id, c.date_open AS d, 1 AS n FROM sk_storage_cells c JOIN eq ON eq.id = c.safe_keeper_id
           WHERE (p_datefrom IS NULL OR c.date_open::date >= p_datefrom::date) AND (p_dateto IS NULL OR c.date_open::date <= p_dateto::date)),
    days AS (SELECT x::date AS day FROM generate_series(COALESCE(p_datefrom, (SELECT min(d) FROM ev), localtimestamp)::date,
                                                          COALESCE(p_dateto, localtimestamp)::date, interval '1 day') x),
    daily AS (SELECT days.day, COALESCE(sum(ev.n), 0) AS n FROM days LEFT JOIN ev ON ev.d::date = days.day GROUP BY days.day),
    act AS (SELECT eq.name, COALESCE(sum(ev.n), 0) AS n FROM eq LEFT JOIN ev ON ev.eq_id = eq.id GROUP BY eq.id, eq.name),
    lst AS (SELECT eq.name, eq.id, eq.library_id, ev.d FROM ev JOIN eq ON eq.id = ev.eq_id ORDER BY ev.d DESC LIMIT 1)
    SELECT (SELECT round(avg(n))::int FROM daily), (SELECT COALESCE(sum(n), 0) FROM ev),
           (SELECT max(n)::int FROM daily), (SELECT min(n)::int FROM daily),
           (SELECT name FROM act WHERE n > 0 ORDER BY n DESC, name LIMIT 1), (SELECT name FROM act ORDER BY n, name LIMIT 1),
           lst.name, lst.id, lst.library_id, lst.d
    FROM (SELECT 1) one LEFT JOIN lst ON true;
$$;

-- Расширенный отчёт по камерам хранения и бронирования: складирования (закладки вещей), заказы и выдачи каждой камеры по периодам;
-- последняя операция — самая поздняя из них, last_operation_event_id — её вид: 1 складирование, 2 заказ, 3 выдача
CREATE OR REPLACE FUNCTION public.web_report_safe_keepers_advanced_get(p_ownerid uuid)
RETURNS TABLE(id uuid, name text, keepings_today bigint, orders_today bigint, vendings_today bigint,
    keepings_by_last_week bigint, orders_by_last_week bigint, vendings_by_last_week bigint,
    keepings_by_current_month bigint, orders_by_current_month bigint, vendings_by_current_month bigint,
    keepings_by_current_year bigint, orders_by_current_year bigint, vendings_by_current_year bigint,
    keepings_overall bigint, orders_overall bigint, vendings_overall bigint,
    last_operation_date timestamp, last_operation_event_id integer, is_alive boolean)
LANGUAGE sql AS $$
    WITH p AS (SELECT date_trunc('day', localtimestamp) AS d0, date_trunc('week', localtimestamp) AS w0,
                      date_trunc('month', localtimestamp) AS m0, date_trunc('year', localtimestamp) AS y0),
    ops AS (SELECT c.safe_keeper_id AS sid, 1 AS kind, c.date_open AS d FROM sk_storage_cells c
            UNION ALL SELECT o.safe_keeper_id, 2, o.date_created FROM sk_orders o
            UNION ALL SELECT v.vending_station_id, 3, v.date_out FROM sk_vending_books v WHERE v.date_out IS NOT NULL)
    SELECT s.id, s.name,
           count(*) FILTER (WHERE ops.kind = 1 AND ops.d >= p.d0), count(*) FILTER (WHERE ops.kind = 2 AND ops.d >= p.d0),
           count(*) FILTER (WHERE ops.kind = 3 AND ops.d >= p.d0),
           count(*) FILTER (WHERE ops.kind = 1 AND ops.d >= p.w0), count(*) FILTER (WHERE ops.kind = 2 AND ops.d >= p.w0),
           count(*) FILTER (WHERE ops.kind = 3 AND ops.d >= p.w0),
           count(*) FILTER (WHERE ops.kind = 1 AND ops.d >= p.m0), count(*) FILTER (WHERE ops.kind = 2 AND ops.d >= p.m0),
           count(*) FILTER (WHERE ops.kind = 3 AND ops.d >= p.m0),
           count(*) FILTER (WHERE ops.kind = 1 AND ops.d >= p.y0), count(*) FILTER (WHERE ops.kind = 2 AND ops.d >= p.y0),
           count(*) FILTER (WHERE ops.kind = 3 AND ops.d >= p.y0),
           count(*) FILTER (WHERE ops.kind = 1), count(*) FILTER (WHERE ops.kind = 2), count(*) FILTER (WHERE ops.kind = 3),
           o.d, o.kind,
           COALESCE(s.last_update > localtimestamp - interval '5 minutes', false)
    FROM mon_stations s
    JOIN sk_safekeepers k ON k.id = s.id AND NOT k.is_deleted
    JOIN lib_libraries l ON l.id = s.library_id
    CROSS JOIN p
    LEFT JOIN ops ON ops.sid = s.id
    LEFT JOIN LATERAL (SELECT o2.d, o2.kind FROM ops o2 WHERE o2.sid = s.id ORDER BY o2.d DESC, o2.kind LIMIT 1) o ON true
    WHERE l.owner_id = p_ownerid
    GROUP BY s.id, o.d, o.kind
    ORDER BY s.name, s.id;
$$;

-- Отчёт по настольным считывателям за период: операции (успешные проверки) по дням, самое/наименее активное место, последняя операция
CREATE OR REPLACE FUNCTION public.web_report_desktop_readers_get(p_datefrom timestamp, p_dateto timestamp, p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(operations_per_day integer, operations_by_period bigint, max_avg_operations_per_day integer, min_avg_operations_per_day integer,
    most_active_device text, least_active_device text, last_device text, last_device_id uuid, last_device_library_id uuid,
    last_operation_date timestamp)
LANGUAGE sql AS $$
    WITH eq AS (SELECT d.id, d.name, d.library_id FROM mon_devices d JOIN lib_libraries l ON l.id = d.library_id
                WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR d.library_id = p_libraryid)),
    ev AS (SELECT x.device_id AS eq_id, date_trunc('day', x.date_value) + x.hour_value * interval '1 hour' AS d, x.device_ok_count AS n
           FROM mon_device_data x JOIN eq ON eq.id = x.device_id
           WHERE x.device_ok_count > 0
             AND (p_datefrom IS NULL OR x.date_value::date >= p_datefrom::date) AND (p_dateto IS NULL OR x.date_value::date <= p_dateto::date)),
    days AS (SELECT x::date AS day FROM generate_series(COALESCE(p_datefrom, (SELECT min(d) FROM ev), localtimestamp)::date,
                                                          COALESCE(p_dateto, localtimestamp)::date, interval '1 day') x),
    daily AS (SELECT days.day, COALESCE(sum(ev.n), 0) AS n FROM days LEFT JOIN ev ON ev.d::date = days.day GROUP BY days.day),
    act AS (SELECT eq.name, COALESCE(sum(ev.n), 0) AS n FROM eq LEFT JOIN ev ON ev.eq_id = eq.id GROUP BY eq.id, eq.name),
    lst AS (SELECT eq.name, eq.id, eq.library_id, ev.d FROM ev JOIN eq ON eq.id = ev.eq_id ORDER BY ev.d DESC LIMIT 1)
    SELECT (SELECT round(avg(n))::int FROM daily), (SELECT COALESCE(sum(n), 0) FROM ev),
           (SELECT max(n)::int FROM daily), (SELECT min(n)::int FROM daily),
           (SELECT name FROM act WHERE n > 0 ORDER BY n DESC, name LIMIT 1), (SELECT name FROM act ORDER BY n, name LIMIT 1),
           lst.name, lst.id, lst.library_id, lst.d
    FROM (SELECT 1) one LEFT JOIN lst ON true;
$$;

-- Расширенный отчёт по настольным считывателям: операции каждого места за сутки, неделю, месяц, год и всё время
CREATE OR REPLACE FUNCTION public.web_report_desktop_readers_advanced_get(p_ownerid uuid)
RETURNS TABLE(id uuid, name text, operations_today bigint, operations_by_last_week bigint, operations_by_current_month bigint,
    operations_by_current_year bigint, operations_overall bigint, last_operation timestamp)
LANGUAGE sql AS $$
    SELECT d.id, d.name,
           COALESCE(sum(x.device_ok_count) FILTER (WHERE x.date_value >= date_trunc('day', localtimestamp)), 0),
           COALESCE(sum(x.device_ok_count) FILTER (WHERE x.date_value >= date_trunc('week', localtimestamp)), 0),
           COALESCE(sum(x.device_ok_count) FILTER (WHERE x.date_value >= date_trunc('month', localtimestamp)), 0),
           COALESCE(sum(x.device_ok_count) FILTER (WHERE x.date_value >= date_trunc('year', localtimestamp)), 0),
           COALESCE(sum(x.device_ok_count), 0), max(date_trunc('day', x.date_value) + x.hour_value * interval '1 hour')
    FROM mon_devices d
    JOIN lib_libraries l ON l.id = d.library_id
    LEFT JOIN mon_device_data x ON x.device_id = d.id AND x.device_ok_count > 0
    WHERE l.owner_id = p_ownerid
    GROUP BY d.id
    ORDER BY d.name, d.id;
$$;

-- Отчёт по СКУД за период: проходы по дням, разные карты, самый/наименее активный вход, последний проход
CREATE OR REPLACE FUNCTION public.web_report_skud_get(p_datefrom timestamp, p_dateto timestamp, p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(passes_per_day integer, passes_by_period bigint, max_avg_passes_per_day integer, min_avg_passes_per_day integer,
    readers_by_period bigint, most_active_entrance text, least_active_entrance text, last_entrance text, last_entrance_id integer,
    last_entrance_library_id uuid, last_pass_date timestamp)
LANGUAGE sql AS $$
    WITH eq AS (SELECT en.id, en.name, en.library_id FROM acs_entrances en JOIN lib_libraries l ON l.id = en.library_id
                WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR en.library_id = p_libraryid)),
    ev AS (SELECT z.entrance_id AS eq_id, h.event_date AS d, 1 AS n, h.rfid_code
           FROM acs_events_histories h JOIN acs_reader_antennas a ON a.id = h.antenna_id JOIN acs_zones z ON z.id = a.zone_id
           JOIN eq ON eq.id = z.entrance_id
           WHERE (p_datefrom IS NULL OR h.event_date::date >= p_datefrom::date) AND (p_dateto IS NULL OR h.event_date::date <= p_dateto::date)),
    days AS (SELECT x::date AS day FROM generate_series(COALESCE(p_datefrom, (SELECT min(d) FROM ev), localtimestamp)::date,
                                                          COALESCE(p_dateto, localtimestamp)::date, interval '1 day') x),
    daily AS (SELECT days.day, COALESCE(sum(ev.n), 0) AS n FROM days LEFT JOIN ev ON ev.d::date = days.day GROUP BY days.day),
    act AS (SELECT eq.name, COALESCE(sum(ev.n), 0) AS n FROM eq LEFT JOIN ev ON ev.eq_id = eq.id GROUP BY eq.id, eq.name),
    lst AS (SELECT eq.name, eq.id, eq.library_id, ev.d FROM ev JOIN eq ON eq.id = ev.eq_id ORDER BY ev.d DESC LIMIT 1)
    SELECT (SELECT round(avg(n))::int FROM daily), (SELECT COALESCE(sum(n), 0) FROM ev),
           (SELECT max(n)::int FROM daily), (SELECT min(n)::int FROM daily), (SELECT count(DISTINCT rfid_code) FROM ev),
           (SELECT name FROM act WHERE n > 0 ORDER BY n DESC, name LIMIT 1), (SELECT name FROM act ORDER BY n, name LIMIT 1),
           lst.name, lst.id, lst.library_id, lst.d
    FROM (SELECT 1) one LEFT JOIN lst ON true;
$$;

-- Расширенный отчёт по СКУД: проходы и разные карты через каждый контроллер доступа (по антеннам в зонах входов владельца)
-- last_operation_event_id: направление зоны последнего прохода (acs_direction_types)
CREATE OR REPLACE FUNCTION public.web_report_skud_advanced_get(p_ownerid uuid)
RETURNS TABLE(id integer, name text, passes_today bigint, unique_passes_today bigint, passes_by_last_week bigint, unique_passes_by_last_week bigint,
    passes_by_current_month bigint, unique_passes_by_current_month bigint, passes_by_current_year bigint, unique_passes_by_current_year bigint,
    passes_overall bigint, unique_passes_overall bigint, last_operation_date timestamp, last_operation_event_id integer)
LANGUAGE sql AS $$
    WITH ant AS (SELECT a.id, a.reader_id, z.direction_type_id FROM acs_reader_antennas a JOIN acs_zones z ON z.id = a.zone_id
                 JOIN acs_entrances en ON en.id = z.entrance_id JOIN lib_libraries l ON l.id = en.library_id WHERE l.owner_id = p_ownerid),
    ev AS (SELECT ant.reader_id, ant.direction_type_id, h.id, h.event_date AS d, h.rfid_code FROM acs_events_histories h JOIN ant ON ant.id = h.antenna_id)
    SELECT r.id, r.name,
           count(ev.id) FILTER (WHERE ev.d >= date_trunc('day', localtimestamp)),
           count(DISTINCT ev.rfid_code) FILTER (WHERE ev.d >= date_trunc('day', localtimestamp)),
           count(ev.id) FILTER (WHERE ev.d >= date_trunc('week', localtimestamp)),
           count(DISTINCT ev.rfid_code) FILTER (WHERE ev.d >= date_trunc('week', localtimestamp)),
           count(ev.id) FILTER (WHERE ev.d >= date_trunc('month', localtimestamp)),
           count(DISTINCT ev.rfid_code) FILTER (WHERE ev.d >= date_trunc('month', localtimestamp)),
           count(ev.id) FILTER (WHERE ev.d >= date_trunc('year', localtimestamp)),
           count(DISTINCT ev.rfid_code) FILTER (WHERE ev.d >= date_trunc('year', localtimestamp)),
           count(ev.id), count(DISTINCT ev.rfid_code), max(ev.d),
           (SELECT e2.direction_type_id FROM ev e2 WHERE e2.reader_id = r.id ORDER BY e2.d DESC, e2.id DESC LIMIT 1)
    FROM acs_readers r
    LEFT JOIN ev ON ev.reader_id = r.id
    WHERE r.id IN (SELECT reader_id FROM ant)
    GROUP BY r.id
    ORDER BY r.name, r.id;
$$;
