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
