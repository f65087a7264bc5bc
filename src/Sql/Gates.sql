-- Противокражные ворота (GatesController): типы, карточка, графики тревог и счётчиков, история тревог, мониторинг
-- Ворота онлайн, если last_update (его ставят сервис ворот и RFID-ядро) не старше 5 минут; счётчик Monogate так же по date_last_online

-- Типы ворот с их типами конфигурации
CREATE OR REPLACE FUNCTION public.web_gates_types_get()
RETURNS TABLE(type_id integer, type_name text, cfg_type_id integer, cfg_type_name text)
LANGUAGE sql AS $$
    SELECT t.id, t.name, c.id, c.name
    FROM mon_gate_types t
    LEFT JOIN mon_gate_cfg_types c ON c.type_id = t.id
    ORDER BY t.id, c.id;
$$;

-- Ворота владельца (по библиотеке, если она задана) со счётчиком посетителей Monogate
CREATE OR REPLACE FUNCTION public.web_gates_get(p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(id uuid, name text, ip text, port integer, type_id integer, cfg_type_id integer, type_name text, cfg_type_name text,
    last_update timestamp, is_online integer, library_id uuid, library_name text, counter_name text, counter_ip text,
    counter_port integer, is_counter_online integer)
LANGUAGE sql AS $$
    SELECT g.id, g.name, g.ip, g.port, g.type_id, g.cfg_type_id, t.name, c.name, g.last_update,
           CASE WHEN g.last_update >= localtimestamp - interval '5 minutes' THEN 1 ELSE 0 END,
           g.library_id, l.name, m.name, m.ip, m.port,
           CASE WHEN m.id IS NULL THEN NULL WHEN m.date_last_online >= localtimestamp - interval '5 minutes' THEN 1 ELSE 0 END
    FROM mon_gates g
    JOIN lib_libraries l ON l.id = g.library_id
    LEFT JOIN mon_gate_types t ON t.id = g.type_id
    LEFT JOIN mon_gate_cfg_types c ON c.id = g.cfg_type_id
    LEFT JOIN LATERAL (SELECT d.id, d.name, d.ip, d.port, d.date_last_online FROM mon_mono_gate_count_devices d
                       WHERE d.gate_id = g.id ORDER BY d.date_created, d.id LIMIT 1) m ON true
    WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR g.library_id = p_libraryid)
    ORDER BY l.name, g.name, g.id;
$$;

-- Добавить (p_id IS NULL) или редактировать ворота; счётчик посетителей, если он задан, добавляется или правится вместе с ними
-- (правится тот счётчик, что показывает web_gates_get: первый по дате; другие счётчики Monogate ворот не трогаются)
CREATE OR REPLACE FUNCTION public.web_gate_modify(p_id uuid, p_name text, p_ip text, p_port integer, p_typeid integer,
    p_cfgtypeid integer, p_libraryid uuid, p_countername text, p_counterip text, p_counterport integer)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE v_id uuid := p_id;
BEGIN
    IF v_id IS NULL THEN
        v_id := gen_random_uuid();
        INSERT INTO mon_gates (id, name, ip, port, type_id, cfg_type_id, library_id, date_created)
        VALUES (v_id, p_name, p_ip, p_port, p_typeid, p_cfgtypeid, p_libraryid, localtimestamp);
    ELSE
        UPDATE mon_gates SET name = p_name, ip = p_ip, port = p_port, type_id = COALESCE(p_typeid, type_id),
            cfg_type_id = COALESCE(p_cfgtypeid, cfg_type_id), library_id = COALESCE(p_libraryid, library_id)
        WHERE id = v_id;
        IF NOT FOUND THEN RETURN -1; END IF;
    END IF;
    IF p_countername IS NOT NULL OR p_counterip IS NOT NULL THEN
        UPDATE mon_mono_gate_count_devices SET name = p_countername, ip = p_counterip, port = COALESCE(p_counterport, 0)
        WHERE id = (SELECT d.id FROM mon_mono_gate_count_devices d WHERE d.gate_id = v_id ORDER BY d.date_created, d.id LIMIT 1);
        IF NOT FOUND THEN
            INSERT INTO mon_mono_gate_count_devices (id, name, ip, port, gate_id, date_created)
            VALUES (gen_random_uuid(), p_countername, p_counterip, COALESCE(p_counterport, 0), v_id, localtimestamp);
        END IF;
    END IF;
    RETURN 1;
END;
$$;

-- Число тревог ворот по дням периода (для графика)
CREATE OR REPLACE FUNCTION public.web_gate_alarms_get(p_gateid uuid, p_startdate timestamp, p_enddate timestamp)
RETURNS TABLE(date timestamp, alarms_count integer)
LANGUAGE sql AS $$
    SELECT date_trunc('day', e.date_value), count(*)::integer
    FROM mon_gates_eas e
    WHERE e.gate_id = p_gateid
      AND (p_startdate IS NULL OR e.date_value >= p_startdate)
      AND (p_enddate IS NULL OR e.date_value <= p_enddate)
    GROUP BY 1 ORDER BY 1;
$$;

-- Вошедшие и вышедшие посетители по дням периода (для графика)
CREATE OR REPLACE FUNCTION public.web_gate_counters_get(p_gateid uuid, p_startdate timestamp, p_enddate timestamp)
RETURNS TABLE(date timestamp, value_in integer, value_out integer)
LANGUAGE sql AS $$
    SELECT date_trunc('day', c.date_value), COALESCE(sum(c.value_in), 0)::integer, COALESCE(sum(c.value_out), 0)::integer
    FROM mon_gates_counters c
    WHERE c.gate_id = p_gateid
      AND (p_startdate IS NULL OR c.date_value >= p_startdate)
      AND (p_enddate IS NULL OR c.date_value <= p_enddate)
    GROUP BY 1 ORDER BY 1;
$$;

-- Тревоги ворот с книгой библиотеки ворот по метке; поиск по метке и названию книги
-- p_sortid: 1 дата (по умолчанию), 2 метка, 3 название книги; p_sortdirection: 1 по убыванию
CREATE OR REPLACE FUNCTION public.web_gate_history_get(p_gateid uuid, p_datestart timestamp, p_dateend timestamp, p_searchstring text,
    p_sortid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id bigint, gate_id uuid, date_value timestamp, uid text, book_name text, book_code text, is_book integer, rows_count bigint)
LANGUAGE sql AS $$
    SELECT e.id, e.gate_id, e.date_value, e.uid, b.book_name, b.book_code, b.is_book, count(*) OVER ()
    FROM mon_gates_eas e
    JOIN mon_gates g ON g.id = e.gate_id
    LEFT JOIN LATERAL (SELECT lb.book_name, lb.book_code, lb.is_book FROM lib_books lb
                       WHERE lb.book_code = e.uid AND lb.library_id = g.library_id ORDER BY lb.id LIMIT 1) b ON true
    WHERE e.gate_id = p_gateid
      AND (p_datestart IS NULL OR e.date_value >= p_datestart)
      AND (p_dateend IS NULL OR e.date_value <= p_dateend)
      AND (COALESCE(p_searchstring, '') = '' OR e.uid ILIKE '%' || p_searchstring || '%' OR b.book_name ILIKE '%' || p_searchstring || '%')
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN CASE p_sortid WHEN 2 THEN e.uid WHEN 3 THEN b.book_name END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 2 THEN e.uid WHEN 3 THEN b.book_name END END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN e.date_value END,
        CASE WHEN p_sortdirection = 1 THEN e.date_value END DESC,
        e.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- Мониторинг ворот: события с фильтром по типу события (p_filterid), сортировкой и страницами
-- p_sortid: 1 дата (по умолчанию), 2 событие, 3 тип события, 4 количество; p_sortdirection: 1 по убыванию
CREATE OR REPLACE FUNCTION public.web_gate_monitoring_get(p_gateid uuid, p_datestart timestamp, p_dateend timestamp, p_sortid integer,
    p_filterid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id bigint, gate_id uuid, date_event timestamp, event_id integer, event_name text, event_type_id integer,
    event_type_name text, count integer, rows_count bigint)
LANGUAGE sql AS $$
    SELECT h.id, h.gate_id, h.date_value, h.event_id, e.name, e.event_type_id, t.name, h.count, count(*) OVER ()
    FROM mon_gates_event_histories h
    LEFT JOIN mon_events e ON e.id = h.event_id
    LEFT JOIN mon_event_types t ON t.id = e.event_type_id
    WHERE h.gate_id = p_gateid
      AND (p_datestart IS NULL OR h.date_value >= p_datestart)
      AND (p_dateend IS NULL OR h.date_value <= p_dateend)
      AND (p_filterid IS NULL OR e.event_type_id = p_filterid)
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN CASE p_sortid WHEN 2 THEN e.name WHEN 3 THEN t.name END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 2 THEN e.name WHEN 3 THEN t.name END END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 AND p_sortid = 4 THEN h.count END,
        CASE WHEN p_sortdirection = 1 AND p_sortid = 4 THEN h.count END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN h.date_value END,
        CASE WHEN p_sortdirection = 1 THEN h.date_value END DESC,
        h.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;
