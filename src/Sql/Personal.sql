-- Статистика сотрудников (PersonalController): услуги KPI, сотрудники и отчёты по оказанным услугам

-- Типы услуг
CREATE OR REPLACE FUNCTION public.web_kpi_services_types_get()
RETURNS TABLE(id integer, name text) LANGUAGE sql AS $$
    SELECT t.id, t.name FROM kpi_services_types t ORDER BY t.id;
$$;

-- Сотрудники владельца (логины); с p_libraryid — те, кто оказывал услуги этой библиотеки
CREATE OR REPLACE FUNCTION public.web_kpi_eployees_get(p_libraryid uuid, p_ownerid uuid, p_searchstring text)
RETURNS TABLE(login_id integer, eployee_name text) LANGUAGE sql AS $$
    SELECT l.id, concat_ws(' ', l.last_name, l.first_name, l.second_name)
    FROM auth_logins l
    WHERE l.owner_id = p_ownerid AND NOT l.is_deleted
      AND (p_libraryid IS NULL OR EXISTS (SELECT 1 FROM kpi_service_histories h JOIN kpi_services s ON s.id = h.service_id
                                          WHERE h.login_id = l.id AND s.library_id = p_libraryid))
      AND (COALESCE(p_searchstring, '') = '' OR concat_ws(' ', l.last_name, l.first_name, l.second_name, l.login) ILIKE '%' || p_searchstring || '%')
    ORDER BY 2, 1;
$$;

-- Дашборд сотрудника: число оказанных услуг за сегодня, последние неделю и месяц, текущий год
CREATE OR REPLACE FUNCTION public.web_kpi_services_count_by_employee_get(p_loginid integer)
RETURNS TABLE(today_count bigint, last_week_count bigint, last_month_count bigint, current_year_count bigint) LANGUAGE sql AS $$
    SELECT count(*) FILTER (WHERE h.date_created >= current_date),
           count(*) FILTER (WHERE h.date_created >= localtimestamp - interval '7 days'),
           count(*) FILTER (WHERE h.date_created >= localtimestamp - interval '1 month'),
           count(*) FILTER (WHERE h.date_created >= date_trunc('year', localtimestamp))
    FROM kpi_service_histories h
    WHERE h.login_id = p_loginid;
$$;

-- Отчёт по сотруднику для графика: число оказанных услуг по дням интервала
CREATE OR REPLACE FUNCTION public.web_kpi_report_by_employee_get(p_loginid integer, p_datestart timestamp, p_dateend timestamp)
RETURNS TABLE(date timestamp, services_count integer) LANGUAGE sql AS $$
    SELECT date_trunc('day', h.date_created), count(*)::integer
    FROM kpi_service_histories h
    WHERE h.login_id = p_loginid
      AND (p_datestart IS NULL OR h.date_created >= p_datestart)
      AND (p_dateend IS NULL OR h.date_created <= p_dateend)
    GROUP BY 1 ORDER BY 1;
$$;

-- Услуги библиотек владельца (без удалённых)
CREATE OR REPLACE FUNCTION public.web_kpi_services_get(p_library_id uuid, p_search_string text, p_owner_id uuid)
RETURNS TABLE(service_id integer, service_name text, is_auth_required boolean, type_id integer, type_name text) LANGUAGE sql AS $$
    SELECT s.id, s.name, s.is_auth_required, s.type_id, t.name
    FROM kpi_services s
    JOIN lib_libraries lib ON lib.id = s.library_id
    LEFT JOIN kpi_services_types t ON t.id = s.type_id
    WHERE lib.owner_id = p_owner_id AND NOT s.is_deleted
      AND (p_library_id IS NULL OR s.library_id = p_library_id)
      AND (COALESCE(p_search_string, '') = '' OR s.name ILIKE '%' || p_search_string || '%')
    ORDER BY s.name, s.id;
$$;

-- Добавить (p_id пуст), редактировать или удалить (p_isdeleted = true) услугу; new_id — ID услуги, -1 если её нет
CREATE OR REPLACE FUNCTION public.web_kpi_service_modify(p_id integer, p_name text, p_typeid integer, p_isauthrequired boolean,
    p_isdeleted boolean, p_libraryid uuid, INOUT new_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    IF p_id IS NULL OR p_id <= 0 THEN
        INSERT INTO kpi_services (name, type_id, is_auth_required, is_deleted, library_id)
        VALUES (p_name, p_typeid, p_isauthrequired, COALESCE(p_isdeleted, false), p_libraryid)
        RETURNING id INTO new_id;
    ELSE
        UPDATE kpi_services SET name = COALESCE(p_name, name), type_id = COALESCE(p_typeid, type_id),
               is_auth_required = COALESCE(p_isauthrequired, is_auth_required), is_deleted = COALESCE(p_isdeleted, is_deleted),
               library_id = COALESCE(p_libraryid, library_id)
        WHERE id = p_id
        RETURNING id INTO new_id;
        new_id := COALESCE(new_id, -1);
    END IF;
END;
$$;

-- Отчёт по оказанным услугам за интервал: число оказаний и число разных читателей по каждой услуге
-- p_sortid: 1/2 количество услуг, 5/6 название, 7/8 тип (чётные и p_sortdirection = 1 — по убыванию);
-- 3/4 (время обработки) — такого поля нет, сортировка по названию
CREATE OR REPLACE FUNCTION public.web_kpi_report_services_get(p_libraryid uuid, p_ownerid uuid, p_datestart timestamp, p_dateend timestamp,
    p_searchstring text, p_sortid integer, p_sortdirection integer)
RETURNS TABLE(service_id integer, service_name text, library_id uuid, applied_count bigint, readers_count bigint) LANGUAGE sql AS $$
    SELECT r.service_id, r.service_name, r.library_id, r.applied_count, r.readers_count
    FROM (
        SELECT s.id AS service_id, s.name AS service_name, s.library_id, t.name AS type_name,
               count(h.id) AS applied_count, count(DISTINCT h.reader_id) AS readers_count,
               COALESCE(p_sortdirection = 1 OR p_sortid IN (2, 4, 6, 8), false) AS descending
        FROM kpi_services s
        JOIN lib_libraries lib ON lib.id = s.library_id
        LEFT JOIN kpi_services_types t ON t.id = s.type_id
        LEFT JOIN kpi_service_histories h ON h.service_id = s.id
             AND (p_datestart IS NULL OR h.date_created >= p_datestart) AND (p_dateend IS NULL OR h.date_created <= p_dateend)
        WHERE lib.owner_id = p_ownerid AND NOT s.is_deleted
          AND (p_libraryid IS NULL OR s.library_id = p_libraryid)
          AND (COALESCE(p_searchstring, '') = '' OR s.name ILIKE '%' || p_searchstring || '%')
        GROUP BY s.id, s.name, s.library_id, t.name
    ) r
    ORDER BY
        CASE WHEN NOT r.descending AND p_sortid IN (1, 2) THEN r.applied_count END,
        CASE WHEN r.descending AND p_sortid IN (1, 2) THEN r.applied_count END DESC,
        CASE WHEN NOT r.descending AND p_sortid IN (7, 8) THEN r.type_name END,
        CASE WHEN r.descending AND p_sortid IN (7, 8) THEN r.type_name END DESC,
        CASE WHEN NOT r.descending THEN r.service_name END,
        CASE WHEN r.descending THEN r.service_name END DESC,
        r.service_id;
$$;

-- Отчёт по отдельной услуге: число оказаний по дням интервала
CREATE OR REPLACE FUNCTION public.web_kpi_report_by_service_get(p_serviceid integer, p_datestart timestamp, p_dateend timestamp)
RETURNS TABLE(date timestamp, services_count integer) LANGUAGE sql AS $$
    SELECT date_trunc('day', h.date_created), count(*)::integer
    FROM kpi_service_histories h
    WHERE h.service_id = p_serviceid
      AND (p_datestart IS NULL OR h.date_created >= p_datestart)
      AND (p_dateend IS NULL OR h.date_created <= p_dateend)
    GROUP BY 1 ORDER BY 1;
$$;

-- История по отдельной услуге: кто и когда её оказал
-- p_sortid: 1 ФИО, 2 дата, 3 время; p_sortdirection: 1 по убыванию
CREATE OR REPLACE FUNCTION public.web_kpi_history_by_service_get(p_serviceid integer, p_datestart timestamp, p_dateend timestamp,
    p_sortid integer, p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(login_id integer, first_name text, second_name text, last_name text, full_name text, date_created timestamp) LANGUAGE sql AS $$
    SELECT l.id, l.first_name, l.second_name, l.last_name, concat_ws(' ', l.last_name, l.first_name, l.second_name), h.date_created
    FROM kpi_service_histories h
    JOIN auth_logins l ON l.id = h.login_id
    WHERE h.service_id = p_serviceid
      AND (p_datestart IS NULL OR h.date_created >= p_datestart)
      AND (p_dateend IS NULL OR h.date_created <= p_dateend)
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 AND p_sortid = 1 THEN concat_ws(' ', l.last_name, l.first_name, l.second_name) END,
        CASE WHEN p_sortdirection = 1 AND p_sortid = 1 THEN concat_ws(' ', l.last_name, l.first_name, l.second_name) END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 AND p_sortid = 3 THEN h.date_created::time END,
        CASE WHEN p_sortdirection = 1 AND p_sortid = 3 THEN h.date_created::time END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN h.date_created END,
        CASE WHEN p_sortdirection = 1 THEN h.date_created END DESC,
        h.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;
