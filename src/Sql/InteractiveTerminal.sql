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
-- её count растёт на p_count; иначе каждое событие — новая запись.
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
        SET count = COALESCE(h.count, 0) + COALESCE(p_count, 1), message = COALESCE(p_message, h.message)
        WHERE h.station_id = v_station AND h.event_id = p_eventid
          AND h.date_event >= date_trunc('hour', LOCALTIMESTAMP);
        IF FOUND THEN
            RETURN 1;
        END IF;
    END IF;
    INSERT INTO mon_stations_event_histories (station_id, date_event, event_id, message, count, user_code)
    VALUES (v_station, LOCALTIMESTAMP, p_eventid, p_message, p_count, p_usercode);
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
    WITH p AS (
        INSERT INTO fd_visitors_photos (camera_id, reader_id, date_created, photo)
        VALUES (p_cameraid, p_readerid, LOCALTIMESTAMP, p_photo) RETURNING id),
    v AS (
        INSERT INTO fd_visitors_values (visitor_photo_id, age, attraction, beard, emotion, eyes, glasses, mask, mouth, similarity, race, sex)
        SELECT p.id, COALESCE(p_age, 0), COALESCE(p_attraction, 0), COALESCE(p_beard, 0), COALESCE(p_emotion, 0), COALESCE(p_eyes, 0),
               COALESCE(p_glasses, 0), COALESCE(p_mask, 0), COALESCE(p_mouth, 0), COALESCE(p_similarity, 0), COALESCE(p_race, 0),
               COALESCE(p_sex, 0)
        FROM p)
    INSERT INTO fd_visitors_full_cadres (visitor_photo_id, full_cadre) SELECT p.id, p_fullcadre FROM p;
    SELECT 1;
$$;

-- ===== Читатели (владельца библиотеки станции) =====

-- Читатель по id или по коду читательского билета, с последним фото
CREATE OR REPLACE FUNCTION public.it_reader_info_get(p_id integer, p_rfidcode text, p_sn text)
RETURNS TABLE(id integer, date_created timestamp, name text, abis_code text, rfid_code text, serial_number text, email text, photo bytea)
LANGUAGE sql AS $$
    SELECT r.id, r.date_created, r.name, r.abis_code, r.rfid_code, r.serial_number, r.email,
           (SELECT ph.photo FROM rdr_reader_photos ph WHERE ph.reader_id = r.id AND NOT ph.is_deleted ORDER BY ph.id DESC LIMIT 1)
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

-- ===== Книги на станции: хранение фонда, поиск, оценки, кэш, специальные книги =====

-- Стеллажи (не удалённые) библиотеки станции с числом полок
CREATE OR REPLACE FUNCTION public.it_book_cases_get(p_sn text)
RETURNS TABLE(book_case_id integer, book_case_name text, book_shelves_count integer, library_id uuid, coordinates text)
LANGUAGE sql AS $$
    SELECT c.id, c.name, (SELECT count(*)::integer FROM bk_book_shelves sh WHERE sh.book_case_id = c.id), c.library_id, c.coordinates
    FROM bk_book_cases c JOIN mon_stations s ON s.library_id = c.library_id
    WHERE s.sn = p_sn AND NOT c.is_deleted
    ORDER BY c.name, c.id;
$$;

-- Поиск книги в хранении фонда библиотеки станции (название, авторы или код книги): книги, у которых есть место —
-- ячейка стеллажа (секция / стеллаж / полка / ячейка) или умная полка библиотеки, на которой книга сейчас лежит.
CREATE OR REPLACE FUNCTION public.it_book_keeping_search(p_searchstring text, p_sn text)
RETURNS TABLE(book_id integer, book_name text, book_cell_id uuid, book_cell_number integer, book_shelf_id integer,
    book_shelf_name text, book_case_id integer, book_case_name text, book_case_section_id integer, book_case_section_name text,
    smart_shelf_name text)
LANGUAGE sql AS $$
    SELECT lb.id, lb.book_name, ce.id, ce.number, sh.id, sh.name, c.id, c.name, se.id, se.name, ss.name
    FROM mon_stations s
    JOIN lib_books lb ON lb.library_id = s.library_id
    LEFT JOIN bk_books b ON b.book_id = lb.id
    LEFT JOIN bk_book_cells ce ON ce.id = b.cell_id
    LEFT JOIN bk_book_shelves sh ON sh.id = ce.book_shelf_id
    LEFT JOIN bk_book_cases c ON c.id = sh.book_case_id
    LEFT JOIN bk_book_case_sections se ON se.id = c.book_case_section_id
    LEFT JOIN LATERAL (
        SELECT st.name FROM mon_book_shelves_stats bs JOIN mon_stations st ON st.id = bs.station_id
        WHERE bs.book_id = lb.id AND bs.is_online AND st.library_id = s.library_id
        ORDER BY bs.date_created DESC LIMIT 1) ss ON true
    WHERE s.sn = p_sn AND (b.book_id IS NOT NULL OR ss.name IS NOT NULL)
      AND (COALESCE(p_searchstring, '') = '' OR lb.book_name ILIKE '%' || p_searchstring || '%'
           OR lb.authors_name ILIKE '%' || p_searchstring || '%' OR lb.book_code = p_searchstring)
    ORDER BY lb.book_name, lb.id;
$$;

-- Полнотекстовый поиск (русская морфология) по названию и авторам среди книг хранения фонда, как it_book_keeping_search.
-- rank_value — ранг совпадения 0..1000; p_rank — наименьший ранг в ответе (NULL — любой). Сначала лучшие.
CREATE OR REPLACE FUNCTION public.it_book_full_text_search(p_searchstring text, p_sn text, p_rank integer)
RETURNS TABLE(book_id integer, book_name text, authors_name text, book_code text, book_cell_id uuid, book_cell_number integer,
    book_shelf_id integer, book_shelf_name text, book_case_id integer, book_case_name text, book_case_section_id integer,
    book_case_section_name text, smart_shelf_name text, rank_value integer)
LANGUAGE sql AS $$
    SELECT * FROM (
        SELECT lb.id AS book_id, lb.book_name, lb.authors_name, lb.book_code, ce.id AS cell_id, ce.number, sh.id AS shelf_id,
               sh.name AS shelf_name, c.id AS case_id, c.name AS case_name, se.id AS section_id, se.name AS section_name,
               ss.name AS smart_shelf_name,
               round(1000 * ts_rank(to_tsvector('russian', concat_ws(' ', lb.book_name, lb.authors_name)),
                                    plainto_tsquery('russian', p_searchstring)))::integer AS rank_value
        FROM mon_stations s
        JOIN lib_books lb ON lb.library_id = s.library_id
        LEFT JOIN bk_books b ON b.book_id = lb.id
        LEFT JOIN bk_book_cells ce ON ce.id = b.cell_id
        LEFT JOIN bk_book_shelves sh ON sh.id = ce.book_shelf_id
        LEFT JOIN bk_book_cases c ON c.id = sh.book_case_id
        LEFT JOIN bk_book_case_sections se ON se.id = c.book_case_section_id
        LEFT JOIN LATERAL (
            SELECT st.name FROM mon_book_shelves_stats bs JOIN mon_stations st ON st.id = bs.station_id
            WHERE bs.book_id = lb.id AND bs.is_online AND st.library_id = s.library_id
            ORDER BY bs.date_created DESC LIMIT 1) ss ON true
        WHERE s.sn = p_sn AND (b.book_id IS NOT NULL OR ss.name IS NOT NULL)
          AND to_tsvector('russian', concat_ws(' ', lb.book_name, lb.authors_name)) @@ plainto_tsquery('russian', p_searchstring)
    ) r
    WHERE r.rank_value >= COALESCE(p_rank, 0)
    ORDER BY r.rank_value DESC, r.book_name, r.book_id;
$$;

-- Средняя оценка книги (по коду, в библиотеке станции) от читателей
CREATE OR REPLACE FUNCTION public.it_book_rate_get(p_bookcode text, p_sn text)
RETURNS TABLE(book_rate double precision) LANGUAGE sql AS $$
    SELECT avg(r.rate)::double precision
    FROM lib_book_user_ratings r JOIN lib_books b ON b.id = r.book_id JOIN mon_stations s ON s.library_id = b.library_id
    WHERE s.sn = p_sn AND b.book_code = p_bookcode;
$$;

-- Средняя оценка (до сотых) и число оценок
CREATE OR REPLACE FUNCTION public.it_book_rate2_get(p_bookcode text, p_sn text)
RETURNS TABLE(book_rate numeric, book_rate_count integer) LANGUAGE sql AS $$
    SELECT round(avg(r.rate), 2), count(r.rate)::integer
    FROM lib_book_user_ratings r JOIN lib_books b ON b.id = r.book_id JOIN mon_stations s ON s.library_id = b.library_id
    WHERE s.sn = p_sn AND b.book_code = p_bookcode;
$$;

-- Оценка книги читателем: книга — по коду в библиотеке станции, читатель — по карте (p_usercode) у владельца библиотеки;
-- кого нет, тот заводится (с названием p_bookname, именем p_username)
CREATE OR REPLACE FUNCTION public.it_book_user_rating_add(p_bookcode text, p_bookname text, p_usercode text, p_username text,
    p_rate integer, p_volumecomplete integer, p_sn text)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    v_library uuid;
    v_owner uuid;
    v_book integer;
    v_reader integer;
BEGIN
    SELECT s.library_id, l.owner_id INTO v_library, v_owner
    FROM mon_stations s JOIN lib_libraries l ON l.id = s.library_id WHERE s.sn = p_sn LIMIT 1;
    IF v_library IS NULL OR COALESCE(p_bookcode, '') = '' OR COALESCE(p_usercode, '') = '' THEN
        RETURN 0;
    END IF;
    SELECT b.id INTO v_book FROM lib_books b WHERE b.library_id = v_library AND b.book_code = p_bookcode ORDER BY b.id LIMIT 1;
    IF v_book IS NULL THEN
        INSERT INTO lib_books (date_created, book_code, book_name, is_book, library_id, is_special)
        VALUES (LOCALTIMESTAMP, p_bookcode, p_bookname, 1, v_library, false) RETURNING id INTO v_book;
    END IF;
    SELECT r.id INTO v_reader FROM rdr_readers r WHERE r.owner_id = v_owner AND r.rfid_code = p_usercode ORDER BY r.id LIMIT 1;
    IF v_reader IS NULL THEN
        INSERT INTO rdr_readers (date_created, name, rfid_code, owner_id)
        VALUES (LOCALTIMESTAMP, p_username, p_usercode, v_owner) RETURNING id INTO v_reader;
    END IF;
    INSERT INTO lib_book_user_ratings (book_id, reader_id, rate, volume_complete, date_created)
    VALUES (v_book, v_reader, p_rate, p_volumecomplete, LOCALTIMESTAMP);
    RETURN 1;
END;
$$;

-- Код книги в кэш хранения фонда библиотеки станции; уже есть — обновляется и снова ждёт проверки службой BookUpdater
CREATE OR REPLACE FUNCTION public.it_books_cache_add_update(p_sn text, p_bookcode text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO bk_books_caches (book_code, library_id, date_created, date_last_update, is_checked)
    SELECT p_bookcode, s.library_id, LOCALTIMESTAMP, LOCALTIMESTAMP, false FROM mon_stations s
    WHERE s.sn = p_sn AND COALESCE(p_bookcode, '') <> ''
    ON CONFLICT (book_code, library_id) DO UPDATE SET date_last_update = EXCLUDED.date_last_update, is_checked = false;
    SELECT 1;
$$;

-- Специальные книги библиотеки станции (для выкладки) с обложкой
CREATE OR REPLACE FUNCTION public.it_special_books_get(p_sn text)
RETURNS TABLE(id integer, book_code text, book_name text, authors_name text, description text, cover bytea)
LANGUAGE sql AS $$
    SELECT b.id, b.book_code, b.book_name, b.authors_name, b.description, c.cover
    FROM lib_books b JOIN mon_stations s ON s.library_id = b.library_id
    LEFT JOIN lib_books_covers c ON c.book_id = b.id
    WHERE s.sn = p_sn AND b.is_special
    ORDER BY b.book_name, b.id;
$$;

-- ===== Умная полка: строка mon_book_shelves_stats на книгу полки (лежит ли сейчас, сколько раз её брали) =====

-- Книга положена на полку (p_isonshelf = 1) или снята; p_takescount — счётчик взятий с полки (NULL — прежний).
-- Книги с этим кодом в библиотеке станции нет — заводится.
CREATE OR REPLACE FUNCTION public.it_book_shelves_event_add(p_bookcode text, p_bookname text, p_isonshelf integer, p_sn text,
    p_takescount integer)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    v_station uuid;
    v_library uuid;
    v_book integer;
BEGIN
    SELECT s.id, s.library_id INTO v_station, v_library FROM mon_stations s WHERE s.sn = p_sn LIMIT 1;
    IF v_station IS NULL OR COALESCE(p_bookcode, '') = '' THEN
        RETURN 0;
    END IF;
    SELECT b.id INTO v_book FROM lib_books b WHERE b.library_id = v_library AND b.book_code = p_bookcode ORDER BY b.id LIMIT 1;
    IF v_book IS NULL THEN
        INSERT INTO lib_books (date_created, book_code, book_name, is_book, library_id, is_special)
        VALUES (LOCALTIMESTAMP, p_bookcode, p_bookname, 1, v_library, false) RETURNING id INTO v_book;
    END IF;
    UPDATE mon_book_shelves_stats bs SET is_online = p_isonshelf = 1, count_takes = COALESCE(p_takescount, bs.count_takes),
        date_created = LOCALTIMESTAMP
    WHERE bs.station_id = v_station AND bs.book_id = v_book;
    IF NOT FOUND THEN
        INSERT INTO mon_book_shelves_stats (date_created, station_id, book_id, is_online, count_takes)
        VALUES (LOCALTIMESTAMP, v_station, v_book, p_isonshelf = 1, COALESCE(p_takescount, 0));
    END IF;
    RETURN 1;
END;
$$;

CREATE OR REPLACE FUNCTION public.it_smart_shelf_all_books_offline_set(p_sn text)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_book_shelves_stats bs SET is_online = false FROM mon_stations s WHERE s.id = bs.station_id AND s.sn = p_sn;
    SELECT 1;
$$;

CREATE OR REPLACE FUNCTION public.it_smart_shelf_count_takes_reset(p_sn text)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_book_shelves_stats bs SET count_takes = 0 FROM mon_stations s WHERE s.id = bs.station_id AND s.sn = p_sn;
    SELECT 1;
$$;

-- ===== Вендинг (мини-библиотека): sk_vending_books — книга в ячейке, пока date_out пуст =====

-- Книги в ячейках станции; visual_cell_no — номер ячейки на устройстве (номер + смещение cell_shift)
CREATE OR REPLACE FUNCTION public.it_vending_books_get(p_sn text)
RETURNS TABLE(id integer, vending_station_id uuid, cell_number integer, book_code text, book_name text, master_id integer,
    date_in timestamp, visual_cell_no integer)
LANGUAGE sql AS $$
    SELECT v.id, v.vending_station_id, v.cell_number, v.book_code, v.book_name, v.master_id, v.date_in, v.cell_number + k.cell_shift
    FROM sk_vending_books v JOIN sk_safekeepers k ON k.id = v.vending_station_id JOIN mon_stations s ON s.id = k.id
    WHERE s.sn = p_sn AND v.date_out IS NULL
    ORDER BY v.cell_number, v.id;
$$;

-- Администратор p_masterid (владельца библиотеки станции) закладывает книгу в ячейку: new_id — id записи;
-- -2 — в ячейке уже лежит книга; станции или администратора нет — new_id не меняется (контроллер вернёт -1)
CREATE OR REPLACE FUNCTION public.it_vending_put_book(p_sn text, p_cellno integer, p_bookcode text, p_bookname text,
    p_masterid integer, INOUT new_id integer)
LANGUAGE plpgsql AS $$
DECLARE
    v_station uuid;
BEGIN
    SELECT k.id INTO v_station
    FROM sk_safekeepers k JOIN mon_stations s ON s.id = k.id JOIN lib_libraries l ON l.id = s.library_id
    JOIN sk_masters_rfids m ON m.owner_id = l.owner_id AND m.id = p_masterid
    WHERE s.sn = p_sn LIMIT 1;
    IF v_station IS NULL THEN
        RETURN;
    END IF;
    IF EXISTS (SELECT 1 FROM sk_vending_books v WHERE v.vending_station_id = v_station AND v.cell_number = p_cellno AND v.date_out IS NULL) THEN
        new_id := -2;
        RETURN;
    END IF;
    INSERT INTO sk_vending_books (vending_station_id, cell_number, book_code, book_name, master_id, date_in)
    VALUES (v_station, p_cellno, p_bookcode, p_bookname, p_masterid, LOCALTIMESTAMP) RETURNING id INTO new_id;
END;
$$;

-- Читатель p_usercode забрал книгу записи p_recid
CREATE OR REPLACE FUNCTION public.it_vending_take_book(p_sn text, p_recid integer, p_usercode text)
RETURNS integer LANGUAGE sql AS $$
    UPDATE sk_vending_books v SET date_out = LOCALTIMESTAMP, user_code = p_usercode
    FROM mon_stations s WHERE s.id = v.vending_station_id AND s.sn = p_sn AND v.id = p_recid AND v.date_out IS NULL;
    SELECT 1;
$$;

-- Администратор убрал книгу из вендинга: запись удаляется
CREATE OR REPLACE FUNCTION public.it_vending_cancel(p_sn text, p_recid integer, p_masterid integer)
RETURNS integer LANGUAGE sql AS $$
    DELETE FROM sk_vending_books v USING mon_stations s
    WHERE s.id = v.vending_station_id AND s.sn = p_sn AND v.id = p_recid AND v.date_out IS NULL;
    SELECT 1;
$$;

-- ===== Камера хранения вещей: sk_storage_cells — ячейка занята, пока date_close пуст =====

-- Вещи заложены: new_id — id записи; -2 — ячейка занята; станции нет — new_id не меняется (контроллер вернёт -1)
CREATE OR REPLACE FUNCTION public.it_storage_put_things(p_sn text, p_cellno integer, p_readerrfid text, p_readerfio text,
    p_dateopen timestamp, INOUT new_id integer)
LANGUAGE plpgsql AS $$
DECLARE
    v_station uuid;
BEGIN
    SELECT k.id INTO v_station FROM sk_safekeepers k JOIN mon_stations s ON s.id = k.id WHERE s.sn = p_sn LIMIT 1;
    IF v_station IS NULL OR p_cellno IS NULL THEN
        RETURN;
    END IF;
    IF EXISTS (SELECT 1 FROM sk_storage_cells c WHERE c.safe_keeper_id = v_station AND c.cell_no = p_cellno AND c.date_close IS NULL) THEN
        new_id := -2;
        RETURN;
    END IF;
    INSERT INTO sk_storage_cells (reader_rfid, cell_no, safe_keeper_id, date_open, reader_fio)
    VALUES (p_readerrfid, p_cellno, v_station, COALESCE(p_dateopen, LOCALTIMESTAMP), p_readerfio) RETURNING id INTO new_id;
END;
$$;

-- Вещи забраны из ячейки записи p_recid
CREATE OR REPLACE FUNCTION public.it_storage_pickup_things(p_sn text, p_recid integer, p_dateclose timestamp)
RETURNS integer LANGUAGE sql AS $$
    UPDATE sk_storage_cells c SET date_close = COALESCE(p_dateclose, LOCALTIMESTAMP)
    FROM mon_stations s WHERE s.id = c.safe_keeper_id AND s.sn = p_sn AND c.id = p_recid AND c.date_close IS NULL;
    SELECT 1;
$$;

-- Занятые ячейки станции
CREATE OR REPLACE FUNCTION public.it_storage_occupied_cells_get(p_sn text)
RETURNS TABLE(id integer, reader_rfid text, reader_fio text, date_open timestamp, cell_no integer)
LANGUAGE sql AS $$
    SELECT c.id, c.reader_rfid, c.reader_fio, c.date_open, c.cell_no
    FROM sk_storage_cells c JOIN mon_stations s ON s.id = c.safe_keeper_id
    WHERE s.sn = p_sn AND c.date_close IS NULL
    ORDER BY c.cell_no, c.id;
$$;

-- Занятые ячейки всех камер хранения библиотеки станции
CREATE OR REPLACE FUNCTION public.it_storage_occupied_cells_by_library_get(p_sn text)
RETURNS TABLE(id integer, reader_rfid text, cell_no integer, safe_keeper_id uuid, safe_keeper_name text, safe_keeper_type_id integer)
LANGUAGE sql AS $$
    SELECT c.id, c.reader_rfid, c.cell_no, k.id, o.name, k.safe_keeper_type_id
    FROM mon_stations s
    JOIN mon_stations o ON o.library_id = s.library_id
    JOIN sk_safekeepers k ON k.id = o.id
    JOIN sk_storage_cells c ON c.safe_keeper_id = k.id
    WHERE s.sn = p_sn AND c.date_close IS NULL
    ORDER BY o.name, c.cell_no, c.id;
$$;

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

-- Число камер (не удалённых) в библиотеке станции
CREATE OR REPLACE FUNCTION public.it_safe_keepers_count_get(p_sn text)
RETURNS TABLE(count integer) LANGUAGE sql AS $$
    SELECT count(*)::integer
    FROM mon_stations s JOIN mon_stations o ON o.library_id = s.library_id JOIN sk_safekeepers k ON k.id = o.id
    WHERE s.sn = p_sn AND NOT k.is_deleted;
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

-- Книга заказа приложена мастером к считывателю при закладке
CREATE OR REPLACE FUNCTION public.it_order_book_processed_set(p_bookrfid text, p_orderid integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE sk_order_bodies SET is_processed = true, date_processed = LOCALTIMESTAMP
    WHERE order_id = p_orderid AND book_rfid = p_bookrfid;
    SELECT 1;
$$;

-- Читатель забрал книгу заказа из камеры
CREATE OR REPLACE FUNCTION public.it_order_book_verified_set(p_bookrfid text, p_orderid integer)
RETURNS integer LANGUAGE sql AS $$
    UPDATE sk_order_bodies SET is_verified = true, date_verified = LOCALTIMESTAMP
    WHERE order_id = p_orderid AND book_rfid = p_bookrfid;
    SELECT 1;
$$;
