-- API станций самообслуживания (InteractiveTerminal, api.svc/it). Станция анонимна и называет себя серийным номером p_sn
-- (mon_stations.sn); всё, что функция читает или меняет, принадлежит этой станции, её библиотеке или владельцу библиотеки.
-- Камера хранения, вендинг (мини-библиотека) и умная полка — тоже станции: строка mon_stations и, у камер и вендингов,
-- строка sk_safekeepers с тем же id.

-- ===== Станция: регистрация, настройки, информация, история, мониторинг, баннеры, координаты =====

-- Зарегистрировать станцию: id станции с этим SN, если она уже есть, иначе новой станции.
-- NULL (контроллер вернёт пустой Guid), если нет такой библиотеки или типа станции.
CREATE OR REPLACE FUNCTION public.it_station_add(p_sn text, p_libraryid uuid, p_typeid integer, p_name text, INOUT new_id uuid)
LANGUAGE plpgsql AS $$
BEGIN
    new_id := NULL;
    SELECT s.id INTO new_id FROM mon_stations s WHERE s.sn = p_sn LIMIT 1;
    IF new_id IS NULL AND COALESCE(p_sn, '') <> ''
       AND EXISTS (SELECT 1 FROM lib_libraries l WHERE l.id = p_libraryid)
       AND EXISTS (SELECT 1 FROM mon_station_types t WHERE t.id = p_typeid) THEN
        new_id := gen_random_uuid();
        INSERT INTO mon_stations (id, date_created, name, station_type_id, sn, library_id)
        VALUES (new_id, LOCALTIMESTAMP, p_name, p_typeid, p_sn, p_libraryid);
    END IF;
END;
$$;

-- Настройки станции (текст, который хранит сама станция)
CREATE OR REPLACE FUNCTION public.it_station_config_get(p_sn text)
RETURNS TABLE(config text) LANGUAGE sql AS $$
    SELECT c.config FROM mon_stations_configs c JOIN mon_stations s ON s.id = c.station_id WHERE s.sn = p_sn;
$$;

CREATE OR REPLACE FUNCTION public.it_station_config_set(p_sn text, p_config text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO mon_stations_configs (station_id, config, date_created)
    SELECT s.id, p_config, LOCALTIMESTAMP FROM mon_stations s WHERE s.sn = p_sn
    ON CONFLICT (station_id) DO UPDATE SET config = EXCLUDED.config, date_created = EXCLUDED.date_created;
    SELECT 1;
$$;

-- Информация о станции и её библиотеке
CREATE OR REPLACE FUNCTION public.it_station_info_get(p_sn text)
RETURNS TABLE(id uuid, station_type_id integer, name text, library_id uuid, library_name text)
LANGUAGE sql AS $$
    SELECT s.id, s.station_type_id, s.name, s.library_id, l.name
    FROM mon_stations s JOIN lib_libraries l ON l.id = s.library_id
    WHERE s.sn = p_sn;
$$;

CREATE OR REPLACE FUNCTION public.it_station_type_get(p_sn text)
RETURNS TABLE(station_type_id integer) LANGUAGE sql AS $$
    SELECT s.station_type_id FROM mon_stations s WHERE s.sn = p_sn;
$$;

-- Событие в историю станции. p_ishourtype: почасовое событие — за текущий час одна запись события,
-- её count растёт на p_count; иначе каждое событие — новая запись. Событие 3 (завершение сессии) в pair_id получает
-- id последнего события 1 (авторизация) станции — начало сессии (так его читает web_station_stats_get, Stations.sql).
CREATE OR REPLACE FUNCTION public.it_station_event_add(p_sn text, p_eventid integer, p_usercode text, p_message text,
    p_count integer, p_ishourtype boolean)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    v_station uuid;
BEGIN
    SELECT s.id INTO v_station FROM mon_stations s WHERE s.sn = p_sn LIMIT 1;
    IF v_station IS NULL THEN
        RETURN 0;
    END IF;
    IF p_ishourtype THEN
        UPDATE mon_stations_event_histories h
        SET count = COALESCE(h.count, 1) + COALESCE(p_count, 1), message = COALESCE(p_message, h.message)
        WHERE h.station_id = v_station AND h.event_id = p_eventid
          AND h.date_event >= date_trunc('hour', LOCALTIMESTAMP);
        IF FOUND THEN
            RETURN 1;
        END IF;
    END IF;
    INSERT INTO mon_stations_event_histories (station_id, date_event, event_id, message, count, user_code, pair_id)
    VALUES (v_station, LOCALTIMESTAMP, p_eventid, p_message, p_count, p_usercode,
        CASE WHEN p_eventid = 3 THEN (SELECT max(h.id) FROM mon_stations_event_histories h WHERE h.station_id = v_station AND h.event_id = 1) END);
    RETURN 1;
END;
$$;

-- Мониторинг: станция жива (last_update, отметка в mon_stations_monitorings), её IP; monitor_partN — время,
-- когда узел N в последний раз сообщил, что исправен (узел исправен, если monitor_partN = last_update).
-- Каждый вызов пишется в mon_stations_states_update_logs.
CREATE OR REPLACE FUNCTION public.it_station_states_update(p_sn text, p_part1 boolean, p_part2 boolean, p_part3 boolean,
    p_part4 boolean, p_part5 boolean, p_part6 boolean, p_part7 boolean, p_part8 boolean, p_part9 boolean, p_part10 boolean,
    p_part11 boolean, p_ip text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO mon_stations_states_update_logs (date_created, sn) VALUES (LOCALTIMESTAMP, p_sn);
    UPDATE mon_stations SET last_update = LOCALTIMESTAMP, ip = COALESCE(p_ip, ip),
        monitor_part1 = CASE WHEN p_part1 THEN LOCALTIMESTAMP ELSE monitor_part1 END,
        monitor_part2 = CASE WHEN p_part2 THEN LOCALTIMESTAMP ELSE monitor_part2 END,
        monitor_part3 = CASE WHEN p_part3 THEN LOCALTIMESTAMP ELSE monitor_part3 END,
        monitor_part4 = CASE WHEN p_part4 THEN LOCALTIMESTAMP ELSE monitor_part4 END,
        monitor_part5 = CASE WHEN p_part5 THEN LOCALTIMESTAMP ELSE monitor_part5 END,
        monitor_part6 = CASE WHEN p_part6 THEN LOCALTIMESTAMP ELSE monitor_part6 END,
        monitor_part7 = CASE WHEN p_part7 THEN LOCALTIMESTAMP ELSE monitor_part7 END,
        monitor_part8 = CASE WHEN p_part8 THEN LOCALTIMESTAMP ELSE monitor_part8 END,
        monitor_part9 = CASE WHEN p_part9 THEN LOCALTIMESTAMP ELSE monitor_part9 END,
        monitor_part10 = CASE WHEN p_part10 THEN LOCALTIMESTAMP ELSE monitor_part10 END,
        monitor_part11 = CASE WHEN p_part11 THEN LOCALTIMESTAMP ELSE monitor_part11 END
    WHERE sn = p_sn;
    INSERT INTO mon_stations_monitorings (date_created, station_id)
    SELECT LOCALTIMESTAMP, s.id FROM mon_stations s WHERE s.sn = p_sn;
    SELECT 1;
$$;

-- Баннеры, назначенные станции: не удалённые, не выключенные, в периоде показа
CREATE OR REPLACE FUNCTION public.it_stations_banners_get(p_sn text)
RETURNS TABLE(id integer, name text, date_created timestamp, period_from timestamp, period_to timestamp, "interval" integer, image bytea)
LANGUAGE sql AS $$
    SELECT b.id, b.name, b.date_created, b.period_from, b.period_to, b.interval, b.image
    FROM mon_stations_banners b
    JOIN mon_stations_banners_tasks t ON t.banner_id = b.id
    JOIN mon_stations s ON s.id = t.station_id
    WHERE s.sn = p_sn AND NOT b.is_deleted AND b.is_enabled IS NOT FALSE
      AND (b.period_from IS NULL OR b.period_from <= LOCALTIMESTAMP)
      AND (b.period_to IS NULL OR b.period_to >= LOCALTIMESTAMP)
    ORDER BY b.id;
$$;

-- Координаты станции (в хранении фонда)
CREATE OR REPLACE FUNCTION public.it_coordinates_get(p_sn text)
RETURNS TABLE(column1 text) LANGUAGE sql AS $$
    SELECT s.coordinates FROM mon_stations s WHERE s.sn = p_sn;
$$;

-- Станции библиотеки этой станции (и она сама) с координатами
CREATE OR REPLACE FUNCTION public.it_stations_with_coordinates_get(p_sn text)
RETURNS TABLE(station_id uuid, station_name text, station_type_id integer, sn text, coordinates text, ip text)
LANGUAGE sql AS $$
    SELECT o.id, o.name, o.station_type_id, o.sn, o.coordinates, o.ip
    FROM mon_stations s JOIN mon_stations o ON o.library_id = s.library_id
    WHERE s.sn = p_sn
    ORDER BY o.name, o.id;
$$;

-- ===== Голосовой помощник =====

-- Активные шаблоны вопросов и ответов, привязанные к станции
CREATE OR REPLACE FUNCTION public.it_gpt_get_active_templates_for_station(p_sn text)
RETURNS TABLE(id integer, question_text text, answer_text text, font_size integer, font_color text, border_color text)
LANGUAGE sql AS $$
    SELECT t.id, t.question_text, t.answer_text, t.font_size, t.font_color, t.border_color
    FROM gpt_voice_response_templates t
    JOIN gpt_voice_template_stations ts ON ts.template_id = t.id
    JOIN mon_stations s ON s.id = ts.station_id
    WHERE s.sn = p_sn AND t.is_active IS NOT FALSE AND ts.is_active IS NOT FALSE
    ORDER BY t.id;
$$;

-- Вопрос и ответ помощника на станции; ответ, совпавший с ответом активного шаблона станции, отмечается этим шаблоном
CREATE OR REPLACE FUNCTION public.it_gpt_insert_voice_interaction(p_sn text, p_requesttext text, p_responsetext text,
    p_sessionduration numeric, p_rfidcode text, p_readerid integer)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO gpt_voice_interactions (station_id, library_id, request_text, response_text, session_duration, date_created,
        is_template_used, template_id, rfid_code, reader_id)
    SELECT s.id, s.library_id, p_requesttext, p_responsetext, COALESCE(p_sessionduration, 0), LOCALTIMESTAMP,
           tpl.id IS NOT NULL, tpl.id, p_rfidcode, p_readerid
    FROM mon_stations s
    LEFT JOIN LATERAL (
        SELECT t.id FROM gpt_voice_response_templates t JOIN gpt_voice_template_stations ts ON ts.template_id = t.id
        WHERE ts.station_id = s.id AND t.is_active IS NOT FALSE AND ts.is_active IS NOT FALSE AND t.answer_text = p_responsetext
        ORDER BY t.id LIMIT 1) tpl ON true
    WHERE s.sn = p_sn;
    SELECT 1;
$$;

-- ===== Фото посетителя (камера видеонаблюдения станции) =====

CREATE OR REPLACE FUNCTION public.it_visitor_photo_add(p_cameraid integer, p_readerid integer, p_age integer, p_attraction integer,
    p_beard integer, p_emotion integer, p_eyes integer, p_glasses integer, p_mask integer, p_mouth integer, p_similarity integer,
    p_race integer, p_sex integer, p_photo bytea, p_fullcadre bytea)
RETURNS integer LANGUAGE sql AS $$
    SELECT public.fd_visitor_photo_add(p_cameraid, p_readerid, p_age, p_attraction, p_beard, p_emotion, p_eyes, p_glasses, p_mask,
        p_mouth, p_similarity, p_race, p_sex, p_photo, p_fullcadre);
$$;

-- ===== Читатели (владельца библиотеки станции) =====

-- Читатель по id или по коду читательского билета, с последним фото
CREATE OR REPLACE FUNCTION public.it_reader_info_get(p_id integer, p_rfidcode text, p_sn text)
RETURNS TABLE(id integer, date_created timestamp, name text, abis_code text, rfid_code text, serial_number text, email text, photo bytea)
LANGUAGE sql AS $$
    SELECT r.id, r.date_created, r.name, r.abis_code, r.rfid_code, r.serial_number, r.email,
           (SELECT ph.photo FROM rdr_reader_photos ph WHERE ph.reader_id = r.id AND NOT COALESCE(ph.is_deleted, false) ORDER BY ph.id DESC LIMIT 1)
    FROM rdr_readers r
    JOIN lib_libraries l ON l.owner_id = r.owner_id
    JOIN mon_stations s ON s.library_id = l.id
    WHERE s.sn = p_sn AND (r.id = p_id OR (p_id IS NULL AND r.rfid_code = p_rfidcode));
$$;

-- Добавить/обновить карточку читателя по коду билета (устаревший вызов)
CREATE OR REPLACE FUNCTION public.it_reader_info_update(p_rfid text, p_name text, p_email text, p_fontsizeid integer, p_langid integer, p_sn text)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    v_owner uuid;
BEGIN
    SELECT l.owner_id INTO v_owner FROM mon_stations s JOIN lib_libraries l ON l.id = s.library_id WHERE s.sn = p_sn LIMIT 1;
    IF v_owner IS NULL OR COALESCE(p_rfid, '') = '' THEN
        RETURN 0;
    END IF;
    UPDATE rdr_readers r SET name = COALESCE(p_name, r.name), email = COALESCE(p_email, r.email),
        fontsize_id = COALESCE(p_fontsizeid, r.fontsize_id), lang_id = COALESCE(p_langid, r.lang_id)
    WHERE r.owner_id = v_owner AND r.rfid_code = p_rfid;
    IF NOT FOUND THEN
        INSERT INTO rdr_readers (date_created, name, rfid_code, email, lang_id, fontsize_id, owner_id)
        VALUES (LOCALTIMESTAMP, p_name, p_rfid, p_email, p_langid, p_fontsizeid, v_owner);
    END IF;
    RETURN 1;
END;
$$;

-- Карточка читателя: p_opid 1 — добавить (new_id — id нового читателя), 2 — изменить читателя p_readerid (new_id — его id).
-- new_id не меняется (контроллер вернёт -1), если станции или читателя нет.
CREATE OR REPLACE FUNCTION public.it_reader_modify(p_opid integer, p_readerid integer, p_name text, p_abiscode text, p_rfidcode text,
    p_serialnumber text, p_email text, p_sn text, INOUT new_id integer)
LANGUAGE plpgsql AS $$
DECLARE
    v_owner uuid;
    v_id integer;
BEGIN
    SELECT l.owner_id INTO v_owner FROM mon_stations s JOIN lib_libraries l ON l.id = s.library_id WHERE s.sn = p_sn LIMIT 1;
    IF v_owner IS NULL THEN
        RETURN;
    END IF;
    IF p_opid = 1 THEN
        INSERT INTO rdr_readers (date_created, name, abis_code, rfid_code, serial_number, email, owner_id)
        VALUES (LOCALTIMESTAMP, p_name, p_abiscode, p_rfidcode, p_serialnumber, p_email, v_owner) RETURNING id INTO v_id;
    ELSIF p_opid = 2 THEN
        UPDATE rdr_readers r SET name = p_name, abis_code = p_abiscode, rfid_code = p_rfidcode, serial_number = p_serialnumber,
            email = p_email
        WHERE r.id = p_readerid AND r.owner_id = v_owner RETURNING r.id INTO v_id;
    END IF;
    new_id := COALESCE(v_id, new_id);
END;
$$;

-- Читатели владельца библиотеки станции
CREATE OR REPLACE FUNCTION public.it_readers_get(p_sn text)
RETURNS TABLE(id integer, date_created timestamp, name text, lang_id integer, email text, abis_code text, font_size_id integer)
LANGUAGE sql AS $$
    SELECT r.id, r.date_created, r.name, r.lang_id, r.email, r.abis_code, r.fontsize_id
    FROM rdr_readers r
    JOIN lib_libraries l ON l.owner_id = r.owner_id
    JOIN mon_stations s ON s.library_id = l.id
    WHERE s.sn = p_sn
    ORDER BY r.name, r.id;
$$;
