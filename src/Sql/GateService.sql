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
    PERFORM setval(pg_get_serial_sequence('mon_service_types', 'id'), (SELECT max(t.id) FROM mon_service_types t WHERE t.id > 0));
    UPDATE mon_services SET date_last_online = localtimestamp, version = p_version
    WHERE type_id = p_typeid AND library_id = p_libraryid;
    IF NOT FOUND THEN
        INSERT INTO mon_services (type_id, date_last_online, version, library_id)
        VALUES (p_typeid, localtimestamp, p_version, p_libraryid);
    END IF;
    RETURN 1;
END;
$$;

-- API RFID-ядра (RFIDCoreServiceController, api.svc/core): события СКУД, ворота на связи, выдана ли книга, книги умной полки офлайн

-- Проход СКУД: событие в acs_events_histories с антенной p_readerport считывателя p_readerid (id считывателя СКУД;
-- антенна NULL, если такой нет)
CREATE OR REPLACE FUNCTION public.core_acs_event_add(p_readerid text, p_readerport integer, p_rfidcode text, p_clientname text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO acs_events_histories (event_date, rfid_code, client_name, antenna_id)
    VALUES (localtimestamp, p_rfidcode, p_clientname,
            (SELECT a.id FROM acs_reader_antennas a
             WHERE a.reader_id::text = p_readerid AND a.reader_port_number = p_readerport ORDER BY a.id LIMIT 1));
    SELECT 1;
$$;

-- Ворота на связи (last_update = сейчас) или нет (last_update = NULL)
CREATE OR REPLACE FUNCTION public.core_gate_is_alive_set(p_gateid uuid, p_isalive boolean)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_gates SET last_update = CASE WHEN p_isalive THEN localtimestamp END WHERE id = p_gateid;
    SELECT 1;
$$;

-- Выдана ли книга: true - АБИС сообщила её состояние 1 "Выдана" (lib_books.state_id) или последняя запись книги в мини-библиотеке
-- (sk_vending_books) забрана читателем (date_out задана), false - книга известна (lib_books или мини-библиотека), но не выдана,
-- NULL - книга не найдена
CREATE OR REPLACE FUNCTION public.core_is_book_checkout_get(p_bookcode text)
RETURNS TABLE(is_checkout boolean)
LANGUAGE sql AS $$
    SELECT EXISTS (SELECT 1 FROM lib_books b WHERE b.book_code = p_bookcode AND b.state_id = 1) OR COALESCE((SELECT v.date_out IS NOT NULL FROM sk_vending_books v WHERE v.book_code = p_bookcode ORDER BY v.date_in DESC, v.id DESC LIMIT 1),
                    CASE WHEN EXISTS (SELECT 1 FROM lib_books b WHERE b.book_code = p_bookcode) THEN false END);
$$;

-- Все книги умной полки с серийным номером p_sn - не на полке
CREATE OR REPLACE FUNCTION public.core_ss_set_books_ofline(p_sn text)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_book_shelves_stats SET is_online = false
    WHERE station_id IN (SELECT s.id FROM mon_stations s WHERE s.sn = p_sn);
    SELECT 1;
$$;
