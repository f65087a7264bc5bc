-- Хранение фонда (BookKeepingController): планировка — секции, стеллажи, полки, ячейки; книги в ячейках;
-- задний фон, окружение, координаты станции СО.
-- p_opid в функциях *_modify: 1 добавить, 2 изменить, 0 удалить.

-- Состояния книги в хранении фонда: счётчики «возвращено» ниже считают книги с state_id = 2;
-- id приходят от службы BookUpdater (book_book_keeping_update), поэтому заведены здесь.
INSERT INTO bk_book_states (id, name) VALUES (1, 'Выдана'), (2, 'Возвращена') ON CONFLICT DO NOTHING;
SELECT setval(pg_get_serial_sequence('bk_book_states', 'id'), (SELECT max(id) FROM bk_book_states));

-- Секции стеллажей библиотек владельца (p_libraryid NULL — всех его библиотек) со счётчиками
CREATE OR REPLACE FUNCTION public.web_bk_book_case_sections_get(p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(id integer, name text, book_cases_count integer, books_in_section_count integer,
    books_returned_count integer, library_id uuid)
LANGUAGE sql AS $$
    SELECT s.id, s.name,
           (SELECT count(*) FROM bk_book_cases c WHERE c.book_case_section_id = s.id AND NOT c.is_deleted)::integer,
           count(b.book_id)::integer,
           count(b.book_id) FILTER (WHERE b.state_id = 2)::integer,
           s.library_id
    FROM bk_book_case_sections s
    JOIN lib_libraries l ON l.id = s.library_id
    LEFT JOIN bk_book_cases c ON c.book_case_section_id = s.id AND NOT c.is_deleted
    LEFT JOIN bk_book_shelves sh ON sh.book_case_id = c.id
    LEFT JOIN bk_book_cells ce ON ce.book_shelf_id = sh.id
    LEFT JOIN bk_books b ON b.cell_id = ce.id
    WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
    GROUP BY s.id, s.name, s.library_id
    ORDER BY s.name, s.id;
$$;

-- Секция стеллажей: добавить (в библиотеку владельца), изменить имя, удалить
CREATE OR REPLACE FUNCTION public.web_bk_book_case_section_modify(p_booksectionid integer, p_booksectionname text,
    p_libraryid uuid, p_ownerid uuid, p_opid integer)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    IF p_opid = 1 THEN
        INSERT INTO bk_book_case_sections (name, library_id, date_created)
        SELECT p_booksectionname, l.id, localtimestamp FROM lib_libraries l WHERE l.id = p_libraryid AND l.owner_id = p_ownerid;
    ELSIF p_opid = 2 THEN
        UPDATE bk_book_case_sections s SET name = p_booksectionname
        FROM lib_libraries l WHERE l.id = s.library_id AND l.owner_id = p_ownerid AND s.id = p_booksectionid;
    ELSIF p_opid = 0 THEN
        DELETE FROM bk_book_case_sections s USING lib_libraries l
        WHERE l.id = s.library_id AND l.owner_id = p_ownerid AND s.id = p_booksectionid;
    END IF;
    RETURN 1;
END;
$$;

-- Стеллажи (не удалённые) и их полки, по строке на полку (стеллаж без полок — одна строка), со счётчиками книг
CREATE OR REPLACE FUNCTION public.web_bk_book_cases_and_shelves_get(p_sectionid integer, p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(book_case_section_id integer, book_case_section_name text, book_case_id integer, book_case_name text,
    books_on_case_count integer, books_on_case_returned_count integer, book_shelves_count integer, book_shelf_id integer,
    book_shelf_name text, books_on_shelf_count integer, books_on_shelf_returned_count integer, coordinates text, library_id uuid)
LANGUAGE sql AS $$
    WITH shelf_books AS (
        SELECT ce.book_shelf_id, count(*) AS total, count(*) FILTER (WHERE b.state_id = 2) AS returned
        FROM bk_books b JOIN bk_book_cells ce ON ce.id = b.cell_id GROUP BY ce.book_shelf_id)
    SELECT s.id, s.name, c.id, c.name,
           COALESCE(sum(sb.total) OVER (PARTITION BY c.id), 0)::integer,
           COALESCE(sum(sb.returned) OVER (PARTITION BY c.id), 0)::integer,
           count(sh.id) OVER (PARTITION BY c.id)::integer,
           sh.id, sh.name, COALESCE(sb.total, 0)::integer, COALESCE(sb.returned, 0)::integer,
           c.coordinates, c.library_id
    FROM bk_book_cases c
    JOIN bk_book_case_sections s ON s.id = c.book_case_section_id
    JOIN lib_libraries l ON l.id = c.library_id
    LEFT JOIN bk_book_shelves sh ON sh.book_case_id = c.id
    LEFT JOIN shelf_books sb ON sb.book_shelf_id = sh.id
    WHERE NOT c.is_deleted AND l.owner_id = p_ownerid
      AND (p_sectionid IS NULL OR c.book_case_section_id = p_sectionid)
      AND (p_libraryid IS NULL OR c.library_id = p_libraryid)
    ORDER BY s.name, s.id, c.name, c.id, sh.name, sh.id;
$$;

-- Стеллаж: добавить (библиотека — p_libraryid или библиотека секции), изменить, удалить (пометка is_deleted)
CREATE OR REPLACE FUNCTION public.web_bk_book_case_modify(p_opid integer, p_bookcaseid integer, p_name text, p_coordinates text,
    p_sectionid integer, p_libraryid uuid, p_ownerid uuid)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    IF p_opid = 1 THEN
        INSERT INTO bk_book_cases (name, library_id, is_deleted, coordinates, book_case_section_id, date_created)
        SELECT p_name, s.library_id, false, p_coordinates, s.id, localtimestamp
        FROM bk_book_case_sections s JOIN lib_libraries l ON l.id = s.library_id
        WHERE s.id = p_sectionid AND l.owner_id = p_ownerid AND (p_libraryid IS NULL OR s.library_id = p_libraryid);
    ELSIF p_opid = 2 THEN
        UPDATE bk_book_cases c SET name = COALESCE(p_name, c.name), coordinates = COALESCE(p_coordinates, c.coordinates),
            book_case_section_id = COALESCE((SELECT s.id FROM bk_book_case_sections s
                                             WHERE s.id = p_sectionid AND s.library_id = c.library_id), c.book_case_section_id)
        FROM lib_libraries l WHERE l.id = c.library_id AND l.owner_id = p_ownerid AND c.id = p_bookcaseid;
    ELSIF p_opid = 0 THEN
        UPDATE bk_book_cases c SET is_deleted = true
        FROM lib_libraries l WHERE l.id = c.library_id AND l.owner_id = p_ownerid AND c.id = p_bookcaseid;
    END IF;
    RETURN 1;
END;
$$;

-- Полка стеллажа владельца: добавить, изменить имя, удалить
CREATE OR REPLACE FUNCTION public.web_bk_book_shelf_modify(p_opid integer, p_bookcaseid integer, p_bookshelfid integer,
    p_name text, p_ownerid uuid)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    IF p_opid = 1 THEN
        INSERT INTO bk_book_shelves (name, book_case_id, date_created)
        SELECT p_name, c.id, localtimestamp FROM bk_book_cases c JOIN lib_libraries l ON l.id = c.library_id
        WHERE c.id = p_bookcaseid AND NOT c.is_deleted AND l.owner_id = p_ownerid;
    ELSIF p_opid = 2 THEN
        UPDATE bk_book_shelves sh SET name = p_name
        FROM bk_book_cases c JOIN lib_libraries l ON l.id = c.library_id
        WHERE c.id = sh.book_case_id AND l.owner_id = p_ownerid AND sh.id = p_bookshelfid;
    ELSIF p_opid = 0 THEN
        DELETE FROM bk_book_shelves sh USING bk_book_cases c, lib_libraries l
        WHERE c.id = sh.book_case_id AND l.id = c.library_id AND l.owner_id = p_ownerid AND sh.id = p_bookshelfid;
    END IF;
    RETURN 1;
END;
$$;

-- Ячейка полки (id — от клиента): добавить со следующим номером на полке, удалить
CREATE OR REPLACE FUNCTION public.web_bk_book_cell_modify(p_opid integer, p_bookshelfid integer, p_bookcellid uuid)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    IF p_opid = 1 THEN
        INSERT INTO bk_book_cells (id, number, book_shelf_id, date_created)
        SELECT p_bookcellid, COALESCE((SELECT max(ce.number) FROM bk_book_cells ce WHERE ce.book_shelf_id = sh.id), 0) + 1,
               sh.id, localtimestamp
        FROM bk_book_shelves sh WHERE sh.id = p_bookshelfid
        ON CONFLICT DO NOTHING;
    ELSIF p_opid = 0 THEN
        DELETE FROM bk_book_cells ce WHERE ce.id = p_bookcellid AND (p_bookshelfid IS NULL OR ce.book_shelf_id = p_bookshelfid);
    END IF;
    RETURN 1;
END;
$$;

-- Ячейки полки владельца со счётчиками книг
CREATE OR REPLACE FUNCTION public.web_bk_book_cells_on_shelf_get(p_bookshelfid integer, p_ownerid uuid)
RETURNS TABLE(id uuid, number integer, book_shelf_id integer, books_on_cell_count integer, books_returned_count integer)
LANGUAGE sql AS $$
    SELECT ce.id, ce.number, ce.book_shelf_id, count(b.book_id)::integer, count(b.book_id) FILTER (WHERE b.state_id = 2)::integer
    FROM bk_book_cells ce
    JOIN bk_book_shelves sh ON sh.id = ce.book_shelf_id
    JOIN bk_book_cases c ON c.id = sh.book_case_id
    JOIN lib_libraries l ON l.id = c.library_id
    LEFT JOIN bk_books b ON b.cell_id = ce.id
    WHERE ce.book_shelf_id = p_bookshelfid AND l.owner_id = p_ownerid
    GROUP BY ce.id, ce.number, ce.book_shelf_id
    ORDER BY ce.number, ce.id;
$$;

-- Книги в ячейке (p_cellid NULL — во всех ячейках библиотеки) с местом: стеллаж / полка / ячейка
CREATE OR REPLACE FUNCTION public.web_bk_books_on_cell_get(p_cellid uuid, p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(book_id integer, book_name text, book_code text, state_id integer, state_name text, book_cell_id uuid,
    book_cell_number integer, book_shelf_id integer, book_shelf_name text, book_case_id integer, book_case_name text,
    full_place_name text)
LANGUAGE sql AS $$
    SELECT lb.id, lb.book_name, lb.book_code, b.state_id, st.name, ce.id, ce.number, sh.id, sh.name, c.id, c.name,
           concat_ws(' / ', c.name, sh.name, ce.number::text)
    FROM bk_books b
    JOIN lib_books lb ON lb.id = b.book_id
    LEFT JOIN bk_book_states st ON st.id = b.state_id
    JOIN bk_book_cells ce ON ce.id = b.cell_id
    JOIN bk_book_shelves sh ON sh.id = ce.book_shelf_id
    JOIN bk_book_cases c ON c.id = sh.book_case_id
    JOIN lib_libraries l ON l.id = c.library_id
    WHERE l.owner_id = p_ownerid AND (p_cellid IS NULL OR b.cell_id = p_cellid)
      AND (p_libraryid IS NULL OR c.library_id = p_libraryid)
    ORDER BY lb.book_name, lb.id;
$$;

-- Координаты станции СО на планировке
CREATE OR REPLACE FUNCTION public.web_bk_station_coordinates_set(p_stationid uuid, p_coordinates text)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_stations SET coordinates = p_coordinates WHERE id = p_stationid;
    SELECT 1;
$$;

-- Задний фон библиотек владельца
CREATE OR REPLACE FUNCTION public.web_bk_background_get(p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(id integer, background bytea, opacity double precision, library_id uuid)
LANGUAGE sql AS $$
    SELECT b.id, b.background, b.opacity, b.library_id
    FROM bk_backgrounds b JOIN lib_libraries l ON l.id = b.library_id
    WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR b.library_id = p_libraryid)
    ORDER BY b.id;
$$;

-- Изображение заднего фона: меняется у фона p_backgroundid (без него — у фона библиотеки); нет фона — добавляется (непрозрачный)
CREATE OR REPLACE FUNCTION public.web_bk_background_modify(p_backgroundid integer, p_background bytea, p_libraryid uuid)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    UPDATE bk_backgrounds b SET background = p_background
    WHERE (p_backgroundid IS NOT NULL AND b.id = p_backgroundid) OR (p_backgroundid IS NULL AND b.library_id = p_libraryid);
    IF NOT FOUND AND p_libraryid IS NOT NULL THEN
        INSERT INTO bk_backgrounds (background, opacity, library_id, date_created) VALUES (p_background, 1, p_libraryid, localtimestamp);
    END IF;
    RETURN 1;
END;
$$;

-- Прозрачность заднего фона: так же, по p_backgroundid или по библиотеке; нет фона — добавляется без изображения
CREATE OR REPLACE FUNCTION public.web_bk_background_opacity_modify(p_backgroundid integer, p_opacity double precision, p_libraryid uuid)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    UPDATE bk_backgrounds b SET opacity = COALESCE(p_opacity, b.opacity)
    WHERE (p_backgroundid IS NOT NULL AND b.id = p_backgroundid) OR (p_backgroundid IS NULL AND b.library_id = p_libraryid);
    IF NOT FOUND AND p_libraryid IS NOT NULL THEN
        INSERT INTO bk_backgrounds (opacity, library_id, date_created) VALUES (COALESCE(p_opacity, 1), p_libraryid, localtimestamp);
    END IF;
    RETURN 1;
END;
$$;

-- Окружение (цветные области планировки) библиотек владельца
CREATE OR REPLACE FUNCTION public.web_bk_environment_get(p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(id integer, color_id integer, color_html text, coordinates text)
LANGUAGE sql AS $$
    SELECT e.id, e.color_id, dc.color_html, e.coordinates
    FROM bk_environments e
    JOIN lib_libraries l ON l.id = e.library_id
    LEFT JOIN dir_colors dc ON dc.id = e.color_id
    WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR e.library_id = p_libraryid)
    ORDER BY e.id;
$$;

-- Окружение: добавить, изменить (цвет, координаты), удалить
CREATE OR REPLACE FUNCTION public.web_bk_environment_modify(p_opid integer, p_environmentid integer, p_colorid integer,
    p_coordinates text, p_libraryid uuid)
RETURNS integer LANGUAGE plpgsql AS $$
BEGIN
    IF p_opid = 1 THEN
        INSERT INTO bk_environments (color_id, library_id, coordinates, date_created)
        VALUES (p_colorid, p_libraryid, p_coordinates, localtimestamp);
    ELSIF p_opid = 2 THEN
        UPDATE bk_environments e SET color_id = COALESCE(p_colorid, e.color_id), coordinates = COALESCE(p_coordinates, e.coordinates)
        WHERE e.id = p_environmentid AND (p_libraryid IS NULL OR e.library_id = p_libraryid);
    ELSIF p_opid = 0 THEN
        DELETE FROM bk_environments e WHERE e.id = p_environmentid AND (p_libraryid IS NULL OR e.library_id = p_libraryid);
    END IF;
    RETURN 1;
END;
$$;
