-- API синхронизации (SynchronizationServiceController, api.svc/bbp): снимки мониторинга других установок в таблицы monitor_*.
-- Справочники (владельцы, библиотеки, станции, ворота, устройства, снимки) добавляются или обновляются по id;
-- события и данные добавляются с id строки в установке-источнике (p_internalguid), а очистка удаляет строки
-- этой установки начиная с p_startid (NULL = все её строки), чтобы их можно было прислать заново.

-- Устройство (настольный считыватель)
CREATE OR REPLACE FUNCTION public.monitor_device_add(p_libraryid uuid, p_deviceid uuid, p_name text, p_typeid integer)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_devices (device_id, date_created, name, type_id, library_id)
    VALUES (p_deviceid, localtimestamp, p_name, p_typeid, p_libraryid)
    ON CONFLICT (device_id) DO UPDATE SET name = EXCLUDED.name, type_id = EXCLUDED.type_id, library_id = EXCLUDED.library_id;
    SELECT 1;
$$;

-- Результат проверки устройства за час
CREATE OR REPLACE FUNCTION public.monitor_device_data_add(p_internalguid uuid, p_id integer, p_deviceid uuid, p_datevalue timestamp,
    p_hourvalue integer, p_softonlinecount integer, p_deviceokcount integer, p_deviceerrorcount integer)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_device_data (id, id_key, internal_guid, date_created, device_id, date_value, hour_value, soft_online_count,
        device_ok_count, device_error_count)
    VALUES (p_id, gen_random_uuid(), p_internalguid, localtimestamp, p_deviceid, p_datevalue, COALESCE(p_hourvalue, 0),
        COALESCE(p_softonlinecount, 0), COALESCE(p_deviceokcount, 0), COALESCE(p_deviceerrorcount, 0));
    SELECT 1;
$$;

CREATE OR REPLACE FUNCTION public.monitor_device_data_clear(p_internalguid uuid, p_startid integer)
RETURNS integer LANGUAGE sql AS $$
    DELETE FROM monitor_device_data WHERE internal_guid = p_internalguid AND id >= COALESCE(p_startid, 0);
    SELECT 1;
$$;

-- Ворота
CREATE OR REPLACE FUNCTION public.monitor_gate_add(p_libraryid uuid, p_id uuid, p_name text, p_typeid integer, p_ip text, p_port integer,
    p_lastupdate timestamp)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_gates (id, name, ip, port, type_id, last_update, library_id)
    VALUES (p_id, p_name, p_ip, p_port, p_typeid, p_lastupdate, p_libraryid)
    ON CONFLICT (id) DO UPDATE SET name = EXCLUDED.name, ip = EXCLUDED.ip, port = EXCLUDED.port, type_id = EXCLUDED.type_id,
        last_update = EXCLUDED.last_update, library_id = EXCLUDED.library_id;
    SELECT 1;
$$;

-- Тревога ворот
CREATE OR REPLACE FUNCTION public.monitor_gate_alarms_add(p_internalguid uuid, p_id bigint, p_gateid uuid, p_datevalue timestamp, p_uid text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_gates_eas (id, id_key, internal_guid, gate_id, date_value, uid)
    VALUES (p_id, gen_random_uuid(), p_internalguid, p_gateid, p_datevalue, p_uid);
    SELECT 1;
$$;

CREATE OR REPLACE FUNCTION public.monitor_gate_alarms_clear(p_internalguid uuid, p_startid bigint)
RETURNS integer LANGUAGE sql AS $$
    DELETE FROM monitor_gates_eas WHERE internal_guid = p_internalguid AND id >= COALESCE(p_startid, 0);
    SELECT 1;
$$;

-- Значения счётчиков ворот
CREATE OR REPLACE FUNCTION public.monitor_gate_counters_add(p_internalguid uuid, p_id bigint, p_gateid uuid, p_datevalue timestamp,
    p_valuein integer, p_valueout integer)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_gates_counters (id, id_key, internal_guid, gate_id, date_value, value_in, value_out)
    VALUES (p_id, gen_random_uuid(), p_internalguid, p_gateid, p_datevalue, p_valuein, p_valueout);
    SELECT 1;
$$;

CREATE OR REPLACE FUNCTION public.monitor_gate_counters_clear(p_internalguid uuid, p_startid bigint)
RETURNS integer LANGUAGE sql AS $$
    DELETE FROM monitor_gates_counters WHERE internal_guid = p_internalguid AND id >= COALESCE(p_startid, 0);
    SELECT 1;
$$;

-- Событие ворот
CREATE OR REPLACE FUNCTION public.monitor_gate_event_add(p_internalguid uuid, p_id bigint, p_gateid uuid, p_datevalue timestamp,
    p_eventid integer, p_comment text, p_count integer)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_gates_event_histories (id, id_key, internal_guid, date_value, gate_id, event_id, comment, count)
    VALUES (p_id, gen_random_uuid(), p_internalguid, p_datevalue, p_gateid, p_eventid, p_comment, COALESCE(p_count, 0));
    SELECT 1;
$$;

CREATE OR REPLACE FUNCTION public.monitor_gate_events_clear(p_internalguid uuid, p_startid bigint)
RETURNS integer LANGUAGE sql AS $$
    DELETE FROM monitor_gates_event_histories WHERE internal_guid = p_internalguid AND id >= COALESCE(p_startid, 0);
    SELECT 1;
$$;

-- Установка (monitor_internals) по её снимку p_guid_snapshot: имя, фирма, дата оплаты и комментарий отсюда, режим и IP из снимка
CREATE OR REPLACE FUNCTION public.monitor_internal_add_by_snap_shot(p_guid_snapshot uuid, p_firmid integer, p_paymentdate timestamp,
    p_customname text, p_comment text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_internals (guid, custom_name, firm_id, date_created, payment_date, payment_demo_mode, ip, comment)
    SELECT p_guid_snapshot, p_customname, p_firmid, localtimestamp, COALESCE(p_paymentdate, s.payment_date), s.payment_demo_mode, s.ip,
           COALESCE(p_comment, s.comment)
    FROM (SELECT 1) one LEFT JOIN monitor_internals_snapshots s ON s.guid = p_guid_snapshot
    ON CONFLICT (guid) DO UPDATE SET custom_name = EXCLUDED.custom_name, firm_id = EXCLUDED.firm_id, payment_date = EXCLUDED.payment_date,
        payment_demo_mode = EXCLUDED.payment_demo_mode, ip = EXCLUDED.ip, comment = EXCLUDED.comment;
    SELECT 1;
$$;

-- Снимок установки: что она прислала о себе
CREATE OR REPLACE FUNCTION public.monitor_internals_snapshot_add(p_guid uuid, p_comment text, p_paymentdate timestamp,
    p_paymentdemomode integer, p_ip text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_internals_snapshots (guid, date_created, payment_date, payment_demo_mode, ip, comment)
    VALUES (p_guid, localtimestamp, p_paymentdate, p_paymentdemomode, p_ip, p_comment)
    ON CONFLICT (guid) DO UPDATE SET date_created = EXCLUDED.date_created, payment_date = EXCLUDED.payment_date,
        payment_demo_mode = EXCLUDED.payment_demo_mode, ip = EXCLUDED.ip, comment = EXCLUDED.comment;
    SELECT 1;
$$;

-- Библиотека владельца p_ownerid (владелец добавлен раньше через monitor_owner_add)
CREATE OR REPLACE FUNCTION public.monitor_library_add(p_internalguid uuid, p_libraryid uuid, p_ownerid uuid, p_name text, p_fullname text,
    p_manager text, p_phone text, p_address text, p_tagservicecount integer, p_tagservicecounthash text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_libraries (id, owner_id, date_created, name, full_name, manager, phone, address, tag_service_count, tag_service_count_hash)
    VALUES (p_libraryid, p_ownerid, localtimestamp, p_name, p_fullname, p_manager, p_phone, p_address, p_tagservicecount, p_tagservicecounthash)
    ON CONFLICT (id) DO UPDATE SET owner_id = EXCLUDED.owner_id, name = EXCLUDED.name, full_name = EXCLUDED.full_name, manager = EXCLUDED.manager,
        phone = EXCLUDED.phone, address = EXCLUDED.address, tag_service_count = EXCLUDED.tag_service_count,
        tag_service_count_hash = EXCLUDED.tag_service_count_hash;
    SELECT 1;
$$;

-- Владелец установки p_internalguid
CREATE OR REPLACE FUNCTION public.monitor_owner_add(p_internalguid uuid, p_id uuid, p_nameoriginal text, p_version integer)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_owners (id, internal_guid, date_created, name_original, version)
    VALUES (p_id, p_internalguid, localtimestamp, p_nameoriginal, p_version)
    ON CONFLICT (id) DO UPDATE SET internal_guid = EXCLUDED.internal_guid, name_original = EXCLUDED.name_original, version = EXCLUDED.version;
    SELECT 1;
$$;

-- Снимок сервиса (TagService) установки: по (установка, id сервиса в ней)
CREATE OR REPLACE FUNCTION public.monitor_service_snapshot_add(p_internalguid uuid, p_id integer, p_typeid integer, p_version text)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    UPDATE monitor_services_snapshots SET type_id = p_typeid, version = p_version WHERE internal_guid = p_internalguid AND id_local = p_id;
    IF NOT FOUND THEN
        INSERT INTO monitor_services_snapshots (id, id_local, internal_guid, type_id, version)
        VALUES (gen_random_uuid(), p_id, p_internalguid, p_typeid, p_version);
    END IF;
    RETURN 1;
END $$;

-- Станция
CREATE OR REPLACE FUNCTION public.monitor_station_add(p_libraryid uuid, p_id uuid, p_name text, p_stationtypeid integer, p_sn text,
    p_datecreated timestamp)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_stations (id, date_created, name, station_type_id, last_update, sn, library_id)
    VALUES (p_id, COALESCE(p_datecreated, localtimestamp), p_name, p_stationtypeid, localtimestamp, p_sn, p_libraryid)
    ON CONFLICT (id) DO UPDATE SET name = EXCLUDED.name, station_type_id = EXCLUDED.station_type_id, last_update = EXCLUDED.last_update,
        sn = EXCLUDED.sn, library_id = EXCLUDED.library_id;
    SELECT 1;
$$;

-- Событие станции
CREATE OR REPLACE FUNCTION public.monitor_station_event_add(p_internalguid uuid, p_id bigint, p_stationid uuid, p_dateevent timestamp,
    p_eventid integer, p_message text, p_count integer, p_usercode text, p_pairid integer)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO monitor_stations_event_histories (id, id_key, internal_guid, station_id, date_event, event_id, message, count, user_code, pair_id)
    VALUES (p_id, gen_random_uuid(), p_internalguid, p_stationid, p_dateevent, p_eventid, p_message, p_count, p_usercode, p_pairid);
    SELECT 1;
$$;

CREATE OR REPLACE FUNCTION public.monitor_station_events_clear(p_internalguid uuid, p_startid bigint)
RETURNS integer LANGUAGE sql AS $$
    DELETE FROM monitor_stations_event_histories WHERE internal_guid = p_internalguid AND id >= COALESCE(p_startid, 0);
    SELECT 1;
$$;
