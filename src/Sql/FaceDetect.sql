-- API службы FaceDetect (FaceDetectServiceController, api.svc/fd): регистраторы, видеокамеры, привязка камер к станциям,
-- фото читателей и посетителей, лог. Камера станции — mon_stations.device_camera_id; камера хранения — та же станция,
-- у которой есть строка sk_safekeepers с тем же id.

-- Регистраторы библиотеки
CREATE OR REPLACE FUNCTION public.fd_devices_get(p_libraryid uuid)
RETURNS TABLE(id integer, hardware_id text, ip text, port integer, login text, password text, date_created timestamp,
    date_last_online timestamp, last_processed_id integer) LANGUAGE sql AS $$
    SELECT d.id, d.hardware_id, d.ip, d.port, d.login, d.password, d.date_created, d.date_last_online, d.last_processed_id
    FROM fd_devices d WHERE d.library_id = p_libraryid ORDER BY d.id;
$$;

-- Добавить (p_id пуст) или редактировать регистратор; new_id — ID регистратора, -1 если его нет
CREATE OR REPLACE FUNCTION public.fd_device_modify(p_id integer, p_ip text, p_port integer, p_login text, p_password text,
    p_libraryid uuid, INOUT new_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    IF p_id IS NULL OR p_id <= 0 THEN
        INSERT INTO fd_devices (date_created, ip, port, login, password, library_id, last_processed_id)
        VALUES (localtimestamp, p_ip, COALESCE(p_port, 0), p_login, p_password, p_libraryid, 0)
        RETURNING id INTO new_id;
    ELSE
        UPDATE fd_devices SET ip = COALESCE(p_ip, ip), port = COALESCE(p_port, port), login = COALESCE(p_login, login),
               password = COALESCE(p_password, password), library_id = COALESCE(p_libraryid, library_id)
        WHERE id = p_id
        RETURNING id INTO new_id;
        new_id := COALESCE(new_id, -1);
    END IF;
END;
$$;

-- Регистратор на связи
CREATE OR REPLACE FUNCTION public.fd_device_online_set(p_deviceid integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE fd_devices SET date_last_online = localtimestamp WHERE id = p_deviceid;
    SELECT 1;
$$;

-- Последняя обработанная регистратором запись
CREATE OR REPLACE FUNCTION public.fd_device_processed_id_set(p_deviceid integer, p_processedid integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE fd_devices SET last_processed_id = p_processedid WHERE id = p_deviceid;
    SELECT 1;
$$;

-- Служба FaceDetect библиотеки на связи: строка mon_services типа 'FaceDetect' (тип заводится при первом вызове,
-- named_service_online_set в BookUpdater.sql)
CREATE OR REPLACE FUNCTION public.fd_service_online_set(p_libraryid uuid, p_version text)
RETURNS integer LANGUAGE sql AS $$
    SELECT public.named_service_online_set('FaceDetect', p_libraryid, p_version);
$$;

-- Видеокамеры регистраторов библиотеки
CREATE OR REPLACE FUNCTION public.fd_device_cameras_get(p_libraryid uuid)
RETURNS TABLE(id integer, name text, device_id integer, channel_no integer, date_created timestamp, is_active boolean, ip text,
    brightness integer, contrast integer, sharpness integer) LANGUAGE sql AS $$
    SELECT c.id, c.name, c.device_id, c.channel_no, c.date_created, c.is_active, c.ip, c.brightness, c.contrast, c.sharpness
    FROM fd_device_cameras c JOIN fd_devices d ON d.id = c.device_id
    WHERE d.library_id = p_libraryid ORDER BY c.id;
$$;

-- Видеокамеры библиотеки, не привязанные ни к одной станции
CREATE OR REPLACE FUNCTION public.fd_device_cameras_without_stations_get(p_libraryid uuid)
RETURNS TABLE(id integer, name text, device_id integer, channel_no integer, date_created timestamp, is_active boolean, ip text,
    brightness integer, contrast integer, sharpness integer) LANGUAGE sql AS $$
    SELECT c.id, c.name, c.device_id, c.channel_no, c.date_created, c.is_active, c.ip, c.brightness, c.contrast, c.sharpness
    FROM fd_device_cameras c JOIN fd_devices d ON d.id = c.device_id
    WHERE d.library_id = p_libraryid AND NOT EXISTS (SELECT 1 FROM mon_stations s WHERE s.device_camera_id = c.id)
    ORDER BY c.id;
$$;

-- Видеокамеры регистратора p_id с данными подключения к регистратору
CREATE OR REPLACE FUNCTION public.fd_device_cameras_by_id_get(p_id integer)
RETURNS TABLE(id integer, name text, device_id integer, channel_no integer, date_created timestamp, is_active boolean,
    date_last_online timestamp, hardware_id text, ip text, login text, password text, port integer) LANGUAGE sql AS $$
    SELECT c.id, c.name, c.device_id, c.channel_no, c.date_created, c.is_active, d.date_last_online, d.hardware_id, d.ip, d.login, d.password, d.port
    FROM fd_device_cameras c JOIN fd_devices d ON d.id = c.device_id
    WHERE c.device_id = p_id ORDER BY c.channel_no, c.id;
$$;

-- Добавить (p_id пуст) или редактировать видеокамеру регистратора
CREATE OR REPLACE FUNCTION public.fd_device_camera_modify(p_id integer, p_name text, p_ipaddress text, p_brightness integer,
    p_contrast integer, p_sharpness integer, p_deviceid integer, p_channelno integer, p_isactive boolean)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    IF p_id IS NULL OR p_id <= 0 THEN
        INSERT INTO fd_device_cameras (name, device_id, channel_no, is_active, date_created, is_usb, ip, brightness, contrast, sharpness)
        VALUES (p_name, p_deviceid, COALESCE(p_channelno, 0), p_isactive, localtimestamp, false, p_ipaddress,
                COALESCE(p_brightness, 0), COALESCE(p_contrast, 0), COALESCE(p_sharpness, 0));
    ELSE
        UPDATE fd_device_cameras SET name = COALESCE(p_name, name), ip = COALESCE(p_ipaddress, ip),
               brightness = COALESCE(p_brightness, brightness), contrast = COALESCE(p_contrast, contrast),
               sharpness = COALESCE(p_sharpness, sharpness), device_id = COALESCE(p_deviceid, device_id),
               channel_no = COALESCE(p_channelno, channel_no), is_active = COALESCE(p_isactive, is_active)
        WHERE id = p_id;
    END IF;
    RETURN 1;
END;
$$;

-- Станции библиотеки с привязанными видеокамерами
CREATE OR REPLACE FUNCTION public.fd_stations_get(p_libraryid uuid)
RETURNS TABLE(id uuid, name text, station_type_id integer, station_type_name text, sn text, device_camera_id integer) LANGUAGE sql AS $$
    SELECT s.id, s.name, s.station_type_id, t.name, s.sn, s.device_camera_id
    FROM mon_stations s LEFT JOIN mon_station_types t ON t.id = s.station_type_id
    WHERE s.library_id = p_libraryid ORDER BY s.name, s.sn;
$$;

-- Привязать видеокамеру к станции самообслуживания по её серийному номеру (p_cameraid пуст — отвязать)
CREATE OR REPLACE FUNCTION public.fd_add_camera_to_station(p_sn text, p_cameraid integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_stations SET device_camera_id = p_cameraid WHERE sn = p_sn;
    SELECT 1;
$$;

-- Привязать видеокамеру к камере хранения и бронирования по её серийному номеру
CREATE OR REPLACE FUNCTION public.fd_station_camera_add_modify(p_sn text, p_cameraid integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_stations s SET device_camera_id = p_cameraid
    WHERE s.sn = p_sn AND EXISTS (SELECT 1 FROM sk_safekeepers k WHERE k.id = s.id);
    SELECT 1;
$$;

-- Видеокамера станции самообслуживания: кратко и полностью
CREATE OR REPLACE FUNCTION public.fd_station_camera_get(p_sn text)
RETURNS TABLE(camera_id integer, hardware_id text, ip text, port integer, login text, password text, channel_no integer) LANGUAGE sql AS $$
    SELECT c.id, d.hardware_id, d.ip, d.port, d.login, d.password, c.channel_no
    FROM mon_stations s JOIN fd_device_cameras c ON c.id = s.device_camera_id JOIN fd_devices d ON d.id = c.device_id
    WHERE s.sn = p_sn;
$$;

CREATE OR REPLACE FUNCTION public.fd_station_camera_full_info_get(p_sn text)
RETURNS TABLE(camera_id integer, hardware_id text, ip text, port integer, login text, password text, channel_no integer,
    camera_ip text, brightness integer, contrast integer, sharpness integer) LANGUAGE sql AS $$
    SELECT c.id, d.hardware_id, d.ip, d.port, d.login, d.password, c.channel_no, c.ip, c.brightness, c.contrast, c.sharpness
    FROM mon_stations s JOIN fd_device_cameras c ON c.id = s.device_camera_id JOIN fd_devices d ON d.id = c.device_id
    WHERE s.sn = p_sn;
$$;

-- Видеокамера камеры хранения и бронирования: кратко и полностью
CREATE OR REPLACE FUNCTION public.fd_safe_keeper_camera_get(p_sn text)
RETURNS TABLE(camera_id integer, hardware_id text, ip text, port integer, login text, password text, channel_no integer) LANGUAGE sql AS $$
    SELECT c.id, d.hardware_id, d.ip, d.port, d.login, d.password, c.channel_no
    FROM mon_stations s JOIN sk_safekeepers k ON k.id = s.id
    JOIN fd_device_cameras c ON c.id = s.device_camera_id JOIN fd_devices d ON d.id = c.device_id
    WHERE s.sn = p_sn;
$$;

CREATE OR REPLACE FUNCTION public.fd_safe_keeper_camera_full_info_get(p_sn text)
RETURNS TABLE(camera_id integer, hardware_id text, ip text, port integer, login text, password text, channel_no integer,
    camera_ip text, brightness integer, contrast integer, sharpness integer) LANGUAGE sql AS $$
    SELECT c.id, d.hardware_id, d.ip, d.port, d.login, d.password, c.channel_no, c.ip, c.brightness, c.contrast, c.sharpness
    FROM mon_stations s JOIN sk_safekeepers k ON k.id = s.id
    JOIN fd_device_cameras c ON c.id = s.device_camera_id JOIN fd_devices d ON d.id = c.device_id
    WHERE s.sn = p_sn;
$$;

-- Запись в лог службы
CREATE OR REPLACE FUNCTION public.fd_log_add(p_deviceid integer, p_cameraid integer, p_logtype integer, p_message text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO fd_logs (device_id, device_camera_id, log_type, date_created, message)
    VALUES (p_deviceid, p_cameraid, COALESCE(p_logtype, 0), localtimestamp, p_message);
    SELECT 1;
$$;

-- Фото читателей владельца библиотеки (читатели принадлежат владельцу): новые после p_startid, с фото и без
CREATE OR REPLACE FUNCTION public.fd_reader_photos_get(p_startid integer, p_libraryid uuid)
RETURNS TABLE(id integer, reader_id integer, name text, photo bytea) LANGUAGE sql AS $$
    SELECT p.id, p.reader_id, r.name, p.photo
    FROM rdr_reader_photos p JOIN rdr_readers r ON r.id = p.reader_id JOIN lib_libraries l ON l.owner_id = r.owner_id
    WHERE l.id = p_libraryid AND p.id > COALESCE(p_startid, 0) AND NOT COALESCE(p.is_deleted, false)
    ORDER BY p.id;
$$;

CREATE OR REPLACE FUNCTION public.fd_reader_with_photos_ids_get(p_startid integer, p_libraryid uuid)
RETURNS TABLE(id integer, reader_id integer) LANGUAGE sql AS $$
    SELECT p.id, p.reader_id
    FROM rdr_reader_photos p JOIN rdr_readers r ON r.id = p.reader_id JOIN lib_libraries l ON l.owner_id = r.owner_id
    WHERE l.id = p_libraryid AND p.id > COALESCE(p_startid, 0) AND NOT COALESCE(p.is_deleted, false)
    ORDER BY p.id;
$$;

-- Читатели библиотеки, у которых фото удалены: есть удалённые фото и не осталось действующего
-- (фото, заменённое новым в api/Patrons/Photo, тоже помечается удалённым, но читатель с новым фото сюда не попадает)
CREATE OR REPLACE FUNCTION public.fd_reader_deleted_photo_ids_get(p_libraryid uuid)
RETURNS TABLE(reader_id integer) LANGUAGE sql AS $$
    SELECT DISTINCT p.reader_id
    FROM rdr_reader_photos p JOIN rdr_readers r ON r.id = p.reader_id JOIN lib_libraries l ON l.owner_id = r.owner_id
    WHERE l.id = p_libraryid AND p.is_deleted
      AND NOT EXISTS (SELECT 1 FROM rdr_reader_photos q WHERE q.reader_id = p.reader_id AND NOT COALESCE(q.is_deleted, false))
    ORDER BY 1;
$$;

-- Фото читателя (не удалённые)
CREATE OR REPLACE FUNCTION public.fd_reader_photo_by_id_get(p_readerid integer)
RETURNS TABLE(photo bytea) LANGUAGE sql AS $$
    SELECT p.photo FROM rdr_reader_photos p
    WHERE p.reader_id = p_readerid AND NOT COALESCE(p.is_deleted, false) AND p.photo IS NOT NULL
    ORDER BY p.id;
$$;

-- Удалить фото читателя (помечаются удалёнными, чтобы служба узнала о них через fd_reader_deleted_photo_ids_get)
CREATE OR REPLACE FUNCTION public.fd_reader_photo_delete(p_readerid integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE rdr_reader_photos SET is_deleted = true WHERE reader_id = p_readerid;
    SELECT 1;
$$;

-- Фото посетителя с камеры: снимок лица, его признаки и полный кадр
CREATE OR REPLACE FUNCTION public.fd_visitor_photo_add(p_cameraid integer, p_readerid integer, p_age integer, p_attraction integer,
    p_beard integer, p_emotion integer, p_eyes integer, p_glasses integer, p_mask integer, p_mouth integer, p_similarity integer,
    p_race integer, p_sex integer, p_photo bytea, p_fullcadre bytea)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    v_id integer;
BEGIN
    INSERT INTO fd_visitors_photos (camera_id, reader_id, date_created, photo)
    VALUES (p_cameraid, p_readerid, localtimestamp, p_photo) RETURNING id INTO v_id;
    INSERT INTO fd_visitors_values (visitor_photo_id, age, attraction, beard, emotion, eyes, glasses, mask, mouth, similarity, race, sex)
    VALUES (v_id, COALESCE(p_age, 0), COALESCE(p_attraction, 0), COALESCE(p_beard, 0), COALESCE(p_emotion, 0), COALESCE(p_eyes, 0),
            COALESCE(p_glasses, 0), COALESCE(p_mask, 0), COALESCE(p_mouth, 0), COALESCE(p_similarity, 0), COALESCE(p_race, 0), COALESCE(p_sex, 0));
    INSERT INTO fd_visitors_full_cadres (visitor_photo_id, full_cadre) VALUES (v_id, p_fullcadre);
    RETURN 1;
END;
$$;
