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

-- Читатели (LibrarianController, api/Patrons): список, карточка, доп. RFID-карта, фото, дашборд
-- Фото читателя: последняя неудалённая строка rdr_reader_photos; карта: rdr_readers.rfid_code

-- Читатели владельца с поиском, сортировкой и страницами
-- p_sortid: 1 ID (по умолчанию), 2 серийный номер, 3 имя, 4 последнее посещение, 5 число посещений
-- (посещения читателя: его строки fd_visitors_photos); p_sortdirection: 1 по убыванию
CREATE OR REPLACE FUNCTION public.web_lib_readers_get(p_ownerid uuid, p_searchstring text, p_sortid integer, p_sortdirection integer,
    p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, date_created timestamp, name text, abis_code text, rfid_code text, serial_number text, email text,
    is_have_photo boolean, is_have_card boolean, rows_count bigint)
LANGUAGE sql AS $$
    SELECT r.id, r.date_created, r.name, r.abis_code, r.rfid_code, r.serial_number, r.email,
           EXISTS (SELECT 1 FROM rdr_reader_photos p WHERE p.reader_id = r.id AND p.photo IS NOT NULL AND NOT COALESCE(p.is_deleted, false)),
           r.rfid_code IS NOT NULL AND r.rfid_code <> '',
           count(*) OVER ()
    FROM rdr_readers r
    LEFT JOIN LATERAL (SELECT max(v.date_created) AS last_visit, count(*) AS visits FROM fd_visitors_photos v WHERE v.reader_id = r.id) v ON true
    WHERE r.owner_id = p_ownerid
      AND (COALESCE(p_searchstring, '') = '' OR r.name ILIKE '%' || p_searchstring || '%' OR r.abis_code ILIKE '%' || p_searchstring || '%'
           OR r.rfid_code ILIKE '%' || p_searchstring || '%' OR r.serial_number ILIKE '%' || p_searchstring || '%'
           OR r.email ILIKE '%' || p_searchstring || '%')
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN CASE p_sortid WHEN 2 THEN r.serial_number WHEN 3 THEN r.name END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 2 THEN r.serial_number WHEN 3 THEN r.name END END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 AND p_sortid = 4 THEN v.last_visit END,
        CASE WHEN p_sortdirection = 1 AND p_sortid = 4 THEN v.last_visit END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 AND p_sortid = 5 THEN v.visits END,
        CASE WHEN p_sortdirection = 1 AND p_sortid = 5 THEN v.visits END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN r.id END,
        CASE WHEN p_sortdirection = 1 THEN r.id END DESC
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- p_op_id 1: добавить читателя владельца, p_new_id = его id; 2: редактировать читателя владельца p_reader_id,
-- p_new_id = p_reader_id, или -1, если у владельца нет такого читателя
CREATE OR REPLACE FUNCTION public.web_lib_reader_modify(p_op_id integer, p_reader_id integer, p_name text, p_abis_code text,
    p_rfid_code text, p_serial_number text, p_email text, INOUT p_new_id integer, p_owner_id uuid)
LANGUAGE plpgsql AS $$
BEGIN
    IF p_op_id = 1 THEN
        INSERT INTO rdr_readers (date_created, name, abis_code, rfid_code, serial_number, email, owner_id)
        VALUES (localtimestamp, p_name, p_abis_code, p_rfid_code, p_serial_number, p_email, p_owner_id)
        RETURNING id INTO p_new_id;
    ELSIF p_op_id = 2 THEN
        UPDATE rdr_readers SET name = p_name, abis_code = p_abis_code, rfid_code = p_rfid_code,
            serial_number = p_serial_number, email = p_email
        WHERE id = p_reader_id AND owner_id = p_owner_id;
        p_new_id := CASE WHEN FOUND THEN p_reader_id ELSE -1 END;
    END IF;
END;
$$;

-- Привязать к читателю RFID-карту (NULL - отвязать)
CREATE OR REPLACE FUNCTION public.web_reader_rfid_code_set(p_readerid integer, p_rfidcode text)
RETURNS integer LANGUAGE sql AS $$
    UPDATE rdr_readers SET rfid_code = p_rfidcode WHERE id = p_readerid;
    SELECT 1;
$$;

-- Заменить фото читателя (NULL или пустое - удалить): прежние фото помечаются удалёнными
CREATE OR REPLACE FUNCTION public.web_reader_photo_modify(p_readerid integer, p_photo bytea)
RETURNS integer LANGUAGE sql AS $$
    UPDATE rdr_reader_photos SET is_deleted = true WHERE reader_id = p_readerid AND NOT COALESCE(is_deleted, false);
    INSERT INTO rdr_reader_photos (date_created, reader_id, photo, is_deleted)
    SELECT localtimestamp, r.id, p_photo, false FROM rdr_readers r
    WHERE r.id = p_readerid AND length(p_photo) > 0;
    SELECT 1;
$$;

-- Дашборд: читатели владельца, из них с фото и с RFID-картой
CREATE OR REPLACE FUNCTION public.web_readers_stats_get(p_ownerid uuid)
RETURNS TABLE(readers_count bigint, readers_with_photo_count bigint, readers_with_rfid_card_count bigint)
LANGUAGE sql AS $$
    SELECT count(*),
           count(*) FILTER (WHERE EXISTS (SELECT 1 FROM rdr_reader_photos p WHERE p.reader_id = r.id AND p.photo IS NOT NULL
                                          AND NOT COALESCE(p.is_deleted, false))),
           count(*) FILTER (WHERE r.rfid_code IS NOT NULL AND r.rfid_code <> '')
    FROM rdr_readers r
    WHERE r.owner_id = p_ownerid;
$$;
