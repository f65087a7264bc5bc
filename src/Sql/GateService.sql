-- API сервиса противокражных ворот (GateServiceController, api.svc/gate): счётчики, тревоги, мониторинг, онлайн, счётчики Monogate

-- Запись счётчика посетителей ворот
CREATE OR REPLACE FUNCTION public.gate_gate_counters_add(p_gateid uuid, p_date timestamp, p_valuein integer, p_valueout integer)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO mon_gates_counters (gate_id, date_value, value_in, value_out)
    VALUES (p_gateid, COALESCE(p_date, localtimestamp), p_valuein, p_valueout);
    SELECT 1;
$$;

-- Сработка противокражной системы (метка книги)
CREATE OR REPLACE FUNCTION public.gate_gate_eas_add(p_gateid uuid, p_date timestamp, p_bookcode text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO mon_gates_eas (gate_id, date_value, uid) VALUES (p_gateid, COALESCE(p_date, localtimestamp), p_bookcode);
    SELECT 1;
$$;

-- Событие мониторинга ворот (p_eventid - mon_events.id, сообщение в comment)
CREATE OR REPLACE FUNCTION public.gate_gate_event_add(p_gateid uuid, p_eventid integer, p_message text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO mon_gates_event_histories (date_value, gate_id, event_id, comment, count)
    VALUES (localtimestamp, p_gateid, p_eventid, p_message, 1);
    SELECT 1;
$$;

-- Ворота на связи: last_update = сейчас
CREATE OR REPLACE FUNCTION public.gate_gate_online_set(p_gateid uuid)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_gates SET last_update = localtimestamp WHERE id = p_gateid;
    SELECT 1;
$$;

-- Ворота библиотеки
CREATE OR REPLACE FUNCTION public.gate_gates_info_get(p_libraryid uuid)
RETURNS TABLE(id uuid, name text, ip text, port integer, type_id integer, last_update timestamp)
LANGUAGE sql AS $$
    SELECT g.id, g.name, g.ip, g.port, g.type_id, g.last_update
    FROM mon_gates g WHERE g.library_id = p_libraryid
    ORDER BY g.name, g.id;
$$;

-- p_opid 1: добавить счётчик Monogate ворот p_gateid (id = p_id, если задан); 2: редактировать счётчик p_id
CREATE OR REPLACE FUNCTION public.gate_monogate_counter_modify(p_opid integer, p_id uuid, p_name text, p_ip text, p_port integer, p_gateid uuid)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO mon_mono_gate_count_devices (id, name, ip, port, gate_id, date_created)
    SELECT COALESCE(p_id, gen_random_uuid()), p_name, p_ip, COALESCE(p_port, 0), p_gateid, localtimestamp
    WHERE p_opid = 1;
    UPDATE mon_mono_gate_count_devices SET name = p_name, ip = p_ip, port = COALESCE(p_port, port), gate_id = COALESCE(p_gateid, gate_id)
    WHERE p_opid = 2 AND id = p_id;
    SELECT 1;
$$;

-- Счётчик Monogate на связи
CREATE OR REPLACE FUNCTION public.gate_monogate_counter_online_set(p_id uuid)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_mono_gate_count_devices SET date_last_online = localtimestamp WHERE id = p_id;
    SELECT 1;
$$;

-- Счётчики Monogate ворот
CREATE OR REPLACE FUNCTION public.gate_monogate_counters_get(p_gateid uuid)
RETURNS TABLE(id uuid, name text, ip text, gate_id uuid, date_last_online timestamp)
LANGUAGE sql AS $$
    SELECT d.id, d.name, d.ip, d.gate_id, d.date_last_online
    FROM mon_mono_gate_count_devices d WHERE d.gate_id = p_gateid
    ORDER BY d.date_created, d.id;
$$;

-- Служба (тип p_typeid) библиотеки на связи: её строка mon_services добавляется или обновляется (время и версия);
-- типа p_typeid ещё нет в mon_service_types (их никто не заводит) — он заводится с этим id при первом вызове
CREATE OR REPLACE FUNCTION public.gate_service_online_set(p_typeid integer, p_libraryid uuid, p_version text)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO mon_service_types (id) SELECT p_typeid WHERE p_typeid IS NOT NULL ON CONFLICT (id) DO NOTHING;
    PERFORM setval(pg_get_serial_sequence('mon_service_types', 'id'), (SELECT max(t.id) FROM mon_service_types t));
    UPDATE mon_services SET date_last_online = localtimestamp, version = p_version
    WHERE type_id = p_typeid AND library_id = p_libraryid;
    IF NOT FOUND THEN
        INSERT INTO mon_services (type_id, date_last_online, version, library_id)
        VALUES (p_typeid, localtimestamp, p_version, p_libraryid);
    END IF;
    RETURN 1;
END;
$$;
