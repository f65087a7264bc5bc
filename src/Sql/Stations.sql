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
