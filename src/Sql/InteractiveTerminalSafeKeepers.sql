-- API станций (InteractiveTerminal, api.svc/it): камеры хранения и бронирования, возвраты и заказы.
-- Станция называет себя серийным номером p_sn (mon_stations.sn); камера - строка mon_stations и строка sk_safekeepers с тем же id.

-- ===== Камера хранения и бронирования: станция (mon_stations) и строка sk_safekeepers с тем же id =====

-- Зарегистрировать камеру: станция с этим SN (нет — заводится в библиотеке p_libraryid с типом станции p_stationtypeid)
-- и её строка камеры (если её ещё нет). new_id — id станции; NULL (пустой Guid), если нет библиотеки или типа.
CREATE OR REPLACE FUNCTION public.it_safe_keeper_add(p_sn text, p_libraryid uuid, p_stationtypeid integer, p_safekeepertypeid integer,
    p_name text, p_parentid uuid, p_cellscount integer, p_cellshift integer, p_ipaddress text, p_controllerip text, INOUT new_id uuid)
LANGUAGE plpgsql AS $$
BEGIN
    new_id := NULL;
    IF COALESCE(p_sn, '') = '' OR NOT EXISTS (SELECT 1 FROM sk_safekeeper_types t WHERE t.id = p_safekeepertypeid) THEN
        RETURN;
    END IF;
    SELECT s.id INTO new_id FROM mon_stations s WHERE s.sn = p_sn LIMIT 1;
    IF new_id IS NULL THEN
        IF NOT EXISTS (SELECT 1 FROM lib_libraries l WHERE l.id = p_libraryid)
           OR NOT EXISTS (SELECT 1 FROM mon_station_types t WHERE t.id = p_stationtypeid) THEN
            RETURN;
        END IF;
        new_id := gen_random_uuid();
        INSERT INTO mon_stations (id, date_created, name, station_type_id, sn, library_id)
        VALUES (new_id, LOCALTIMESTAMP, p_name, p_stationtypeid, p_sn, p_libraryid);
    END IF;
    INSERT INTO sk_safekeepers (id, date_created, cells_count, ip_address, is_deleted, safe_keeper_type_id, cell_shift, parent_id,
        controller_ip, storage_time)
    VALUES (new_id, LOCALTIMESTAMP, COALESCE(p_cellscount, 0), p_ipaddress, false, p_safekeepertypeid, COALESCE(p_cellshift, 0),
        p_parentid, p_controllerip, 0)
    ON CONFLICT (id) DO NOTHING;
END;
$$;

-- p_opid 1 — добавить камеру (как it_safe_keeper_add, без мастер-станции), 2 — изменить камеру с этим SN
-- (пустые параметры не меняют прежнее; библиотека — только библиотека того же владельца). new_id — id камеры.
CREATE OR REPLACE FUNCTION public.it_safe_keeper_modify(p_opid integer, p_name text, p_cellscount integer, p_cellshift integer,
    p_sn text, p_ipaddress text, p_stationtypeid integer, p_safekeepertypeid integer, p_libraryid uuid, INOUT new_id uuid)
LANGUAGE plpgsql AS $$
BEGIN
    IF p_opid = 1 THEN
        SELECT a.new_id INTO new_id FROM public.it_safe_keeper_add(p_sn, p_libraryid, p_stationtypeid, p_safekeepertypeid, p_name,
            NULL, p_cellscount, p_cellshift, p_ipaddress, NULL, NULL) a;
    ELSIF p_opid = 2 THEN
        UPDATE sk_safekeepers k SET cells_count = COALESCE(p_cellscount, k.cells_count), cell_shift = COALESCE(p_cellshift, k.cell_shift),
            ip_address = COALESCE(p_ipaddress, k.ip_address),
            safe_keeper_type_id = COALESCE((SELECT t.id FROM sk_safekeeper_types t WHERE t.id = p_safekeepertypeid), k.safe_keeper_type_id)
        FROM mon_stations s WHERE s.id = k.id AND s.sn = p_sn RETURNING k.id INTO new_id;
        UPDATE mon_stations s SET name = COALESCE(p_name, s.name),
            station_type_id = COALESCE((SELECT t.id FROM mon_station_types t WHERE t.id = p_stationtypeid), s.station_type_id),
            library_id = COALESCE((SELECT n.id FROM lib_libraries n JOIN lib_libraries o ON o.owner_id = n.owner_id
                                   WHERE n.id = p_libraryid AND o.id = s.library_id), s.library_id)
        WHERE s.id = new_id;
    END IF;
END;
$$;

-- Камера с этим SN (не удалённая)
CREATE OR REPLACE FUNCTION public.it_safe_keeper_get(p_sn text)
RETURNS TABLE(id uuid, name text, cells_count integer, cells_state bigint, safe_keeper_type_id integer, cell_shift integer, storage_time integer)
LANGUAGE sql AS $$
    SELECT k.id, s.name, k.cells_count, k.cells_state, k.safe_keeper_type_id, k.cell_shift, k.storage_time
    FROM sk_safekeepers k JOIN mon_stations s ON s.id = k.id
    WHERE s.sn = p_sn AND NOT k.is_deleted;
$$;

-- Ведомые камеры (parent_id — эта мастер-станция); на связи (is_online = 1) — станция обновлялась за последние 5 минут
CREATE OR REPLACE FUNCTION public.it_safe_keeper_childs_get(p_sn text)
RETURNS TABLE(id uuid, date_created timestamp, name text, cells_count integer, serial_number text, cells_state bigint,
    controller_ip text, last_date_alive timestamp, is_online integer, safe_keeper_type_id integer, library_id uuid,
    library_name text, cell_shift integer, storage_time integer)
LANGUAGE sql AS $$
    SELECT k.id, k.date_created, c.name, k.cells_count, c.sn, k.cells_state, k.controller_ip, c.last_update,
           CASE WHEN c.last_update >= LOCALTIMESTAMP - interval '5 minutes' THEN 1 ELSE 0 END,
           k.safe_keeper_type_id, c.library_id, l.name, k.cell_shift, k.storage_time
    FROM mon_stations m
    JOIN sk_safekeepers k ON k.parent_id = m.id
    JOIN mon_stations c ON c.id = k.id
    JOIN lib_libraries l ON l.id = c.library_id
    WHERE m.sn = p_sn AND NOT k.is_deleted
    ORDER BY k.cell_shift, c.name, k.id;
$$;

-- Администраторы (карты мастеров), привязанные к камере; удалённые тоже — с признаком is_deleted
CREATE OR REPLACE FUNCTION public.it_safe_keeper_masters_get(p_sn text)
RETURNS TABLE(id integer, date_created timestamp, rfid text, first_name text, second_name text, last_name text, is_deleted boolean)
LANGUAGE sql AS $$
    SELECT m.id, m.date_created, m.rfid, m.first_name, m.second_name, m.last_name, m.is_deleted
    FROM sk_masters_rfids m
    JOIN sk_safekeepers_masters_rfids km ON km.master_rfid_id = m.id
    JOIN mon_stations s ON s.id = km.safe_keeper_id
    WHERE s.sn = p_sn
    ORDER BY m.last_name, m.id;
$$;

-- Видеокамера станции (mon_stations.device_camera_id) и её регистратор: адрес, порт, канал регистратора;
-- логин и пароль — камеры, если заданы, иначе регистратора
CREATE OR REPLACE FUNCTION public.it_safe_keeper_camera_get(p_sn text)
RETURNS TABLE(camera_id integer, hardware_id text, ip text, port integer, login text, password text, channel_no integer,
    camera_ip text, brightness integer, contrast integer, sharpness integer)
LANGUAGE sql AS $$
    SELECT c.id, d.hardware_id, d.ip, d.port, COALESCE(c.login, d.login), COALESCE(c.password, d.password), c.channel_no,
           c.ip, c.brightness, c.contrast, c.sharpness
    FROM mon_stations s JOIN fd_device_cameras c ON c.id = s.device_camera_id JOIN fd_devices d ON d.id = c.device_id
    WHERE s.sn = p_sn;
$$;

-- Перевести станцию в другую библиотеку того же владельца
CREATE OR REPLACE FUNCTION public.it_safe_keeper_library_modify(p_sn text, p_libraryid uuid)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_stations s SET library_id = n.id
    FROM lib_libraries o, lib_libraries n
    WHERE s.sn = p_sn AND o.id = s.library_id AND n.id = p_libraryid AND n.owner_id = o.owner_id;
    SELECT 1;
$$;

-- Число камер (не удалённых) в библиотеке станции; мини-библиотеки (тип 3, SafeKeepers.sql) — не камеры
CREATE OR REPLACE FUNCTION public.it_safe_keepers_count_get(p_sn text)
RETURNS TABLE(count integer) LANGUAGE sql AS $$
    SELECT count(*)::integer
    FROM mon_stations s JOIN mon_stations o ON o.library_id = s.library_id JOIN sk_safekeepers k ON k.id = o.id
    WHERE s.sn = p_sn AND NOT k.is_deleted AND k.safe_keeper_type_id <> 3;
$$;

-- ===== История камеры =====

-- Событие ячейки (p_eventdate — время события на станции, NULL — сейчас)
CREATE OR REPLACE FUNCTION public.it_safe_keeper_history_add(p_cellnumber integer, p_sn text, p_eventtypeid integer, p_readerrfid text,
    p_readerfio text, p_eventdate timestamp)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO sk_histories (date_created, cell_number, safe_keeper_id, event_type_id, reader_rfid, reader_fio)
    SELECT COALESCE(p_eventdate, LOCALTIMESTAMP), p_cellnumber, k.id, t.id, p_readerrfid, p_readerfio
    FROM sk_safekeepers k JOIN mon_stations s ON s.id = k.id JOIN sk_event_types t ON t.id = p_eventtypeid
    WHERE s.sn = p_sn AND p_cellnumber IS NOT NULL;
    SELECT 1;
$$;

-- Событие администратора p_masterrfidid (карта мастера владельца библиотеки станции); ФИО берётся из карты
CREATE OR REPLACE FUNCTION public.it_safe_keeper_history_master_add(p_cellnumber integer, p_sn text, p_eventtypeid integer,
    p_masterrfidid integer, p_eventdate timestamp)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO sk_history_masters (date_created, cell_number, safe_keeper_id, event_type_id, master_rfid_id, master_rfid_fio)
    SELECT COALESCE(p_eventdate, LOCALTIMESTAMP), p_cellnumber, k.id, t.id, m.id, concat_ws(' ', m.last_name, m.first_name, m.second_name)
    FROM sk_safekeepers k JOIN mon_stations s ON s.id = k.id JOIN lib_libraries l ON l.id = s.library_id
    JOIN sk_masters_rfids m ON m.id = p_masterrfidid AND m.owner_id = l.owner_id
    JOIN sk_event_types t ON t.id = p_eventtypeid
    WHERE s.sn = p_sn;
    SELECT 1;
$$;

-- История ячейки камеры, новые сначала
CREATE OR REPLACE FUNCTION public.it_safe_keeper_history_by_cell_number_get(p_sn text, p_cell integer)
RETURNS TABLE(id integer, date_created timestamp, safe_keeper_id uuid, event_type_id integer, reader_rfid text, reader_fio text)
LANGUAGE sql AS $$
    SELECT h.id, h.date_created, h.safe_keeper_id, h.event_type_id, h.reader_rfid, h.reader_fio
    FROM sk_histories h JOIN mon_stations s ON s.id = h.safe_keeper_id
    WHERE s.sn = p_sn AND h.cell_number = p_cell
    ORDER BY h.date_created DESC, h.id DESC;
$$;

-- ===== Возвраты книг через камеру: sk_returns открыт, пока date_closed пуст; книги — sk_returns_bodies (book_id — код книги) =====

-- p_return_id NULL — открыть возврат читателя p_patron_code (нет у владельца — заводится с именем p_patron_name) в ячейке
-- p_cell_number; иначе закрыть открытый возврат p_return_id. Мастер — карта p_master_code владельца. new_id — id возврата;
-- станции (владельца p_owner_id, если задан), возврата или карты читателя нет — new_id не меняется (контроллер вернёт -1).
CREATE OR REPLACE FUNCTION public.it_safe_keeper_return_modify(p_sn text, p_return_id integer, p_cell_number integer, p_patron_code text,
    p_patron_name text, p_master_code text, p_owner_id uuid, INOUT new_id integer)
LANGUAGE plpgsql AS $$
DECLARE
    v_station uuid;
    v_owner uuid;
    v_master integer;
    v_patron integer;
    v_id integer;
BEGIN
    SELECT s.id, l.owner_id INTO v_station, v_owner
    FROM mon_stations s JOIN lib_libraries l ON l.id = s.library_id
    WHERE s.sn = p_sn AND (p_owner_id IS NULL OR l.owner_id = p_owner_id) LIMIT 1;
    IF v_station IS NULL THEN
        RETURN;
    END IF;
    SELECT m.id INTO v_master FROM sk_masters_rfids m
    WHERE m.owner_id = v_owner AND m.rfid = p_master_code AND NOT m.is_deleted ORDER BY m.id LIMIT 1;
    IF p_return_id IS NULL THEN
        IF COALESCE(p_patron_code, '') = '' THEN
            RETURN;
        END IF;
        SELECT r.id INTO v_patron FROM rdr_readers r WHERE r.owner_id = v_owner AND r.rfid_code = p_patron_code ORDER BY r.id LIMIT 1;
        IF v_patron IS NULL THEN
            INSERT INTO rdr_readers (date_created, name, rfid_code, owner_id)
            VALUES (LOCALTIMESTAMP, p_patron_name, p_patron_code, v_owner) RETURNING id INTO v_patron;
        END IF;
        INSERT INTO sk_returns (station_id, date_created, cell_number, patron_id, master_id)
        VALUES (v_station, LOCALTIMESTAMP, COALESCE(p_cell_number, 0), v_patron, v_master) RETURNING id INTO v_id;
    ELSE
        UPDATE sk_returns r SET date_closed = LOCALTIMESTAMP, master_id = COALESCE(v_master, r.master_id)
        WHERE r.id = p_return_id AND r.station_id = v_station AND r.date_closed IS NULL RETURNING r.id INTO v_id;
    END IF;
    new_id := COALESCE(v_id, new_id);
END;
$$;

-- Книга в открытый возврат станции; книги с этим кодом в библиотеке станции нет — заводится с названием p_bookname
CREATE OR REPLACE FUNCTION public.it_safe_keeper_return_body_add(p_sn text, p_bookcode text, p_bookname text, p_returnid integer)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    v_library uuid;
BEGIN
    SELECT s.library_id INTO v_library FROM sk_returns r JOIN mon_stations s ON s.id = r.station_id
    WHERE s.sn = p_sn AND r.id = p_returnid AND r.date_closed IS NULL LIMIT 1;
    IF v_library IS NULL OR COALESCE(p_bookcode, '') = '' THEN
        RETURN 0;
    END IF;
    INSERT INTO sk_returns_bodies (book_id, return_id) VALUES (p_bookcode, p_returnid);
    IF NOT EXISTS (SELECT 1 FROM lib_books b WHERE b.library_id = v_library AND b.book_code = p_bookcode) THEN
        INSERT INTO lib_books (date_created, book_code, book_name, is_book, library_id, is_special)
        VALUES (LOCALTIMESTAMP, p_bookcode, p_bookname, 1, v_library, false);
    END IF;
    RETURN 1;
END;
$$;

-- Открытые возвраты станции с читателем
CREATE OR REPLACE FUNCTION public.it_safe_keeper_returns_get(p_sn text)
RETURNS TABLE(return_id integer, date_created timestamp, cell_number integer, patron_name text, patron_code text)
LANGUAGE sql AS $$
    SELECT r.id, r.date_created, r.cell_number, p.name, p.rfid_code
    FROM sk_returns r JOIN mon_stations s ON s.id = r.station_id LEFT JOIN rdr_readers p ON p.id = r.patron_id
    WHERE s.sn = p_sn AND r.date_closed IS NULL
    ORDER BY r.id;
$$;

-- Книги открытых возвратов станции; название — из книг библиотеки станции
CREATE OR REPLACE FUNCTION public.it_safe_keeper_return_bodies_get(p_sn text)
RETURNS TABLE(return_id integer, book_code text, book_name text)
LANGUAGE sql AS $$
    SELECT r.id, rb.book_id,
           (SELECT b.book_name FROM lib_books b WHERE b.library_id = s.library_id AND b.book_code = rb.book_id ORDER BY b.id LIMIT 1)
    FROM sk_returns_bodies rb JOIN sk_returns r ON r.id = rb.return_id JOIN mon_stations s ON s.id = r.station_id
    WHERE s.sn = p_sn AND r.date_closed IS NULL
    ORDER BY r.id, rb.id;
$$;

-- ===== Заказы (бронирование): sk_orders камеры и их книги sk_order_bodies =====

-- Заказы камеры; modifier_fio — сотрудник, оформивший заказ
CREATE OR REPLACE FUNCTION public.it_orders_by_safe_keeper_get(p_sn text)
RETURNS TABLE(id integer, date_created timestamp, number text, cell_number integer, reader_rfid text, state_id integer,
    reader_fio text, modifier_fio text)
LANGUAGE sql AS $$
    SELECT o.id, o.date_created, o.number, o.cell_number, o.reader_rfid, o.state_id, o.reader_fio,
           concat_ws(' ', a.last_name, a.first_name, a.second_name)
    FROM sk_orders o JOIN mon_stations s ON s.id = o.safe_keeper_id LEFT JOIN auth_logins a ON a.id = o.login_id
    WHERE s.sn = p_sn
    ORDER BY o.date_created, o.id;
$$;

-- Заказы камеры для читательского билета p_rfidcode
CREATE OR REPLACE FUNCTION public.it_orders_by_rfid_code_get(p_sn text, p_rfidcode text)
RETURNS TABLE(id integer, date_created timestamp, number text, cell_number integer, reader_rfid text, state_id integer,
    reader_fio text, modifier_fio text)
LANGUAGE sql AS $$
    SELECT o.id, o.date_created, o.number, o.cell_number, o.reader_rfid, o.state_id, o.reader_fio,
           concat_ws(' ', a.last_name, a.first_name, a.second_name)
    FROM sk_orders o JOIN mon_stations s ON s.id = o.safe_keeper_id LEFT JOIN auth_logins a ON a.id = o.login_id
    WHERE s.sn = p_sn AND o.reader_rfid = p_rfidcode
    ORDER BY o.date_created, o.id;
$$;

-- Книги заказов камеры
CREATE OR REPLACE FUNCTION public.it_orders_bodies_by_safe_keeper_get(p_sn text)
RETURNS TABLE(id integer, date_created timestamp, book_rfid text, book_info text, is_verified boolean, date_verified timestamp,
    order_id integer, order_number text, reader_fio text, reader_rfid text)
LANGUAGE sql AS $$
    SELECT b.id, b.date_created, b.book_rfid, b.book_info, b.is_verified, b.date_verified, o.id, o.number, o.reader_fio, o.reader_rfid
    FROM sk_order_bodies b JOIN sk_orders o ON o.id = b.order_id JOIN mon_stations s ON s.id = o.safe_keeper_id
    WHERE s.sn = p_sn
    ORDER BY o.id, b.id;
$$;

-- Состояние заказа камеры
CREATE OR REPLACE FUNCTION public.it_order_state_modify(p_orderid integer, p_sn text, p_stateid integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE sk_orders o SET state_id = t.id
    FROM mon_stations s, sk_order_states t
    WHERE s.id = o.safe_keeper_id AND s.sn = p_sn AND o.id = p_orderid AND t.id = p_stateid;
    SELECT 1;
$$;

-- Книга заказа приложена мастером к считывателю при закладке (plpgsql: SafeKeepers.sql выполняется после этого файла)
CREATE OR REPLACE FUNCTION public.it_order_book_processed_set(p_bookrfid text, p_orderid integer)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    RETURN public.web_safe_keeper_order_book_processed_set(p_bookrfid, p_orderid);
END;
$$;

-- Читатель забрал книгу заказа из камеры
CREATE OR REPLACE FUNCTION public.it_order_book_verified_set(p_bookrfid text, p_orderid integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE sk_order_bodies SET is_verified = true, date_verified = LOCALTIMESTAMP
    WHERE order_id = p_orderid AND book_rfid = p_bookrfid;
    SELECT 1;
$$;
