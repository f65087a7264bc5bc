-- API отправителя статистики (StatSenderServiceController, api.svc/stat): чтение фигур этой установки для отправки
-- и регистрация владельцев, библиотек и самого сервиса.
-- Выборки с p_lastid отдают строки с id больше p_lastid (NULL = все) по возрастанию id; всё только владельца p_ownerid.

-- Результаты проверок настольных устройств
CREATE OR REPLACE FUNCTION public.stat_device_data_get(p_lastid integer, p_ownerid uuid)
RETURNS TABLE(id integer, date_value timestamp, device_id uuid, hour_value integer, soft_online_count integer,
    device_ok_count integer, device_error_count integer)
LANGUAGE sql AS $$
    SELECT x.id, x.date_value, x.device_id, x.hour_value, x.soft_online_count, x.device_ok_count, x.device_error_count
    FROM mon_device_data x JOIN mon_devices d ON d.id = x.device_id JOIN lib_libraries l ON l.id = d.library_id
    WHERE l.owner_id = p_ownerid AND x.id > COALESCE(p_lastid, 0)
    ORDER BY x.id;
$$;

-- Настольные устройства
CREATE OR REPLACE FUNCTION public.stat_devices_get(p_ownerid uuid)
RETURNS TABLE(id uuid, name text, type_id integer, library_id uuid)
LANGUAGE sql AS $$
    SELECT d.id, d.name, d.type_id, d.library_id
    FROM mon_devices d JOIN lib_libraries l ON l.id = d.library_id
    WHERE l.owner_id = p_ownerid
    ORDER BY d.date_created, d.id;
$$;

-- Счётчики ворот
CREATE OR REPLACE FUNCTION public.stat_gates_counters_get(p_lastid integer, p_ownerid uuid)
RETURNS TABLE(id integer, date_value timestamp, value_in integer, value_out integer, gate_id uuid)
LANGUAGE sql AS $$
    SELECT c.id, c.date_value, c.value_in, c.value_out, c.gate_id
    FROM mon_gates_counters c JOIN mon_gates g ON g.id = c.gate_id JOIN lib_libraries l ON l.id = g.library_id
    WHERE l.owner_id = p_ownerid AND c.id > COALESCE(p_lastid, 0)
    ORDER BY c.id;
$$;

-- Тревоги ворот
CREATE OR REPLACE FUNCTION public.stat_gates_eas_get(p_lastid integer, p_ownerid uuid)
RETURNS TABLE(id integer, date_value timestamp, uid text, gate_id uuid)
LANGUAGE sql AS $$
    SELECT e.id, e.date_value, e.uid, e.gate_id
    FROM mon_gates_eas e JOIN mon_gates g ON g.id = e.gate_id JOIN lib_libraries l ON l.id = g.library_id
    WHERE l.owner_id = p_ownerid AND e.id > COALESCE(p_lastid, 0)
    ORDER BY e.id;
$$;

-- История событий ворот
CREATE OR REPLACE FUNCTION public.stat_gates_event_history_get(p_lastid integer, p_ownerid uuid)
RETURNS TABLE(id integer, date_value timestamp, count integer, comment text, event_id integer, gate_id uuid)
LANGUAGE sql AS $$
    SELECT h.id, h.date_value, h.count, h.comment, h.event_id, h.gate_id
    FROM mon_gates_event_histories h JOIN mon_gates g ON g.id = h.gate_id JOIN lib_libraries l ON l.id = g.library_id
    WHERE l.owner_id = p_ownerid AND h.id > COALESCE(p_lastid, 0)
    ORDER BY h.id;
$$;

-- Ворота
CREATE OR REPLACE FUNCTION public.stat_gates_info_get(p_ownerid uuid)
RETURNS TABLE(id uuid, name text, ip text, port integer, type_id integer, last_update timestamp, library_id uuid)
LANGUAGE sql AS $$
    SELECT g.id, g.name, g.ip, g.port, g.type_id, g.last_update, g.library_id
    FROM mon_gates g JOIN lib_libraries l ON l.id = g.library_id
    WHERE l.owner_id = p_ownerid
    ORDER BY g.date_created, g.id;
$$;

-- Записи встроенного ПО (internals) со счётчиками последних отправленных строк
CREATE OR REPLACE FUNCTION public.stat_internals_get()
RETURNS TABLE(id uuid, payment_date timestamp, payment_demo_mode integer, last_device_data_id integer, last_gate_events_id integer,
    last_gate_alarms_id integer, last_gate_counters_id integer, last_station_events_id integer, date_bp timestamp, internal_date timestamp)
LANGUAGE sql AS $$
    SELECT i.id, i.payment_date, i.payment_demo_mode, i.last_device_data_id::int, i.last_gate_events_id::int, i.last_gate_alarms_id::int,
           i.last_gate_counters_id::int, i.last_station_events_id::int, i.date_bp, i.date_created
    FROM internals i
    ORDER BY i.date_created, i.id;
$$;

-- Обновить запись встроенного ПО этой установки (все её записи internals); NULL оставляет значение
CREATE OR REPLACE FUNCTION public.stat_internal_update(p_paymentdate timestamp, p_paymentdemomode integer, p_lastdevicedataid bigint,
    p_lastgateeventsid bigint, p_lastgatealarmsid bigint, p_lastgatecountersid bigint, p_laststyationeventsid bigint)
RETURNS integer LANGUAGE sql AS $$
    UPDATE internals SET payment_date = COALESCE(p_paymentdate, payment_date),
        payment_demo_mode = COALESCE(p_paymentdemomode, payment_demo_mode),
        last_device_data_id = COALESCE(p_lastdevicedataid, last_device_data_id),
        last_gate_events_id = COALESCE(p_lastgateeventsid, last_gate_events_id),
        last_gate_alarms_id = COALESCE(p_lastgatealarmsid, last_gate_alarms_id),
        last_gate_counters_id = COALESCE(p_lastgatecountersid, last_gate_counters_id),
        last_station_events_id = COALESCE(p_laststyationeventsid, last_station_events_id);
    SELECT 1;
$$;

-- Библиотеки владельца
CREATE OR REPLACE FUNCTION public.stat_libraries_get(p_ownerid uuid)
RETURNS TABLE(id uuid, name text, full_name text, manager text, phone text, address text, date_created timestamp,
    tag_service_count integer, tag_service_count_hash text, ts integer, comment text)
LANGUAGE sql AS $$
    SELECT l.id, l.name, l.fullname, l.manager, l.phone, l.address, l.date_created, l.tag_service_count, l.tag_service_count_hash, l.ts, l.comment
    FROM lib_libraries l
    WHERE l.owner_id = p_ownerid
    ORDER BY l.date_created, l.id;
$$;

-- Добавить библиотеку с id p_guid или изменить её
CREATE OR REPLACE FUNCTION public.stat_library_modify(p_guid uuid, p_name text, p_fullname text, p_manager text, p_phone text,
    p_address text, p_tagservicecount integer, p_tagservicecounthash text, p_ownerid uuid)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO lib_libraries (id, name, fullname, manager, phone, address, date_created, tag_service_count, tag_service_count_hash, owner_id, ts)
    VALUES (p_guid, p_name, p_fullname, p_manager, p_phone, p_address, localtimestamp, COALESCE(p_tagservicecount, 0), p_tagservicecounthash, p_ownerid, 0)
    ON CONFLICT (id) DO UPDATE SET name = EXCLUDED.name, fullname = EXCLUDED.fullname, manager = EXCLUDED.manager, phone = EXCLUDED.phone,
        address = EXCLUDED.address, tag_service_count = EXCLUDED.tag_service_count, tag_service_count_hash = EXCLUDED.tag_service_count_hash,
        owner_id = EXCLUDED.owner_id;
    SELECT 1;
$$;

-- Устройства подсчёта посетителей моно-ворот
CREATE OR REPLACE FUNCTION public.stat_mono_gate_count_devices_get(p_ownerid uuid)
RETURNS TABLE(id uuid, name text, ip text, port integer, date_last_online timestamp, gate_id uuid, library_id uuid)
LANGUAGE sql AS $$
    SELECT m.id, m.name, m.ip, m.port, m.date_last_online, m.gate_id, g.library_id
    FROM mon_mono_gate_count_devices m JOIN mon_gates g ON g.id = m.gate_id JOIN lib_libraries l ON l.id = g.library_id
    WHERE l.owner_id = p_ownerid
    ORDER BY m.date_created, m.id;
$$;

-- Добавить владельца с id p_guid (с новой записью internals) или изменить его имя и версию
CREATE OR REPLACE FUNCTION public.stat_owner_modify(p_guid uuid, p_name text, p_version integer)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE v_internal uuid;
BEGIN
    -- p_version не пишется: версия владельца - его лицензия (VersionWorker), анонимный вызов её не меняет
    UPDATE owners SET name = p_name WHERE id = p_guid;
    IF NOT FOUND THEN
        INSERT INTO internals (id, last_device_data_id, last_gate_events_id, last_gate_alarms_id, last_gate_counters_id,
            last_station_events_id, date_created, is_reader_for_internal)
        VALUES (gen_random_uuid(), 0, 0, 0, 0, 0, localtimestamp, false) RETURNING id INTO v_internal;
        INSERT INTO owners (id, name, date_created, version, internal_id) VALUES (p_guid, p_name, localtimestamp, 0, v_internal);
    END IF;
    RETURN 1;
END $$;

-- Владельцы
CREATE OR REPLACE FUNCTION public.stat_owners_get()
RETURNS TABLE(name text, id uuid, version integer)
LANGUAGE sql AS $$
    SELECT o.name, o.id, o.version FROM owners o ORDER BY o.date_created, o.id;
$$;

-- Отправитель статистики библиотеки на связи: его строка mon_services типа 'StatSender' (как службы FaceDetect и BookUpdater;
-- тип заводится при первом вызове, named_service_online_set в BookUpdater.sql) добавляется или обновляется (время и версия).
-- Строки других служб библиотеки (их версии) не меняются.
CREATE OR REPLACE FUNCTION public.stat_service_online_set(p_libraryid uuid, p_version text)
RETURNS integer LANGUAGE sql AS $$
    SELECT public.named_service_online_set('StatSender', p_libraryid, p_version);
$$;

-- Сервисы библиотек владельца
CREATE OR REPLACE FUNCTION public.stat_services_get(p_ownerid uuid)
RETURNS TABLE(id integer, type_id integer, version text)
LANGUAGE sql AS $$
    SELECT s.id, s.type_id, s.version
    FROM mon_services s JOIN lib_libraries l ON l.id = s.library_id
    WHERE l.owner_id = p_ownerid
    ORDER BY s.id;
$$;

-- История событий станций
CREATE OR REPLACE FUNCTION public.stat_stations_event_history_get(p_lastid integer, p_ownerid uuid)
RETURNS TABLE(id integer, date_event timestamp, count integer, event_id integer, message text, user_code text, pair_id integer, station_id uuid)
LANGUAGE sql AS $$
    SELECT h.id, h.date_event, h.count, h.event_id, h.message, h.user_code, h.pair_id, h.station_id
    FROM mon_stations_event_histories h JOIN mon_stations s ON s.id = h.station_id JOIN lib_libraries l ON l.id = s.library_id
    WHERE l.owner_id = p_ownerid AND h.id > COALESCE(p_lastid, 0)
    ORDER BY h.id;
$$;

-- Станции
CREATE OR REPLACE FUNCTION public.stat_stations_get(p_ownerid uuid)
RETURNS TABLE(id uuid, name text, date_created timestamp, sn text, type_id integer, library_id uuid)
LANGUAGE sql AS $$
    SELECT s.id, s.name, s.date_created, s.sn, s.station_type_id, s.library_id
    FROM mon_stations s JOIN lib_libraries l ON l.id = s.library_id
    WHERE l.owner_id = p_ownerid
    ORDER BY s.date_created, s.id;
$$;
