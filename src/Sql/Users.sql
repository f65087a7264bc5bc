-- Пользователи веб-кабинета (UsersController)

-- Типы ролей
CREATE OR REPLACE FUNCTION public.web_role_types_get()
RETURNS TABLE(id integer, name text)
LANGUAGE sql AS $$
    SELECT t.id, t.name FROM auth_role_types t ORDER BY t.id;
$$;

-- Логины владельца с ролью: поиск по логину и ФИО, фильтр по типу роли (p_filterid),
-- p_sortid: 1 логин, 2 фамилия, 3 имя, 4 дата создания, 5 срок действия, 6 роль, иначе id; p_sortdirection: 1 по убыванию
CREATE OR REPLACE FUNCTION public.web_logins_get(p_ownerid uuid, p_searchstring text, p_sortid integer, p_sortdirection integer,
    p_filterid integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(id integer, login text, first_name text, second_name text, last_name text, expired timestamp,
    date_created timestamp, is_deleted boolean, role_type_id integer, role_type_name text, rows_count bigint)
LANGUAGE sql AS $$
    SELECT l.id, l.login, l.first_name, l.second_name, l.last_name, l.expired, l.date_created, l.is_deleted,
           r.role_type_id, t.name, count(*) OVER ()
    FROM auth_logins l
    LEFT JOIN auth_login_roles r ON r.login_id = l.id
    LEFT JOIN auth_role_types t ON t.id = r.role_type_id
    WHERE l.owner_id = p_ownerid
      AND (p_filterid IS NULL OR r.role_type_id = p_filterid)
      AND (COALESCE(p_searchstring, '') = '' OR l.login ILIKE '%' || p_searchstring || '%'
           OR l.last_name ILIKE '%' || p_searchstring || '%' OR l.first_name ILIKE '%' || p_searchstring || '%'
           OR l.second_name ILIKE '%' || p_searchstring || '%')
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN CASE p_sortid WHEN 1 THEN l.login WHEN 2 THEN l.last_name WHEN 3 THEN l.first_name WHEN 6 THEN t.name END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 1 THEN l.login WHEN 2 THEN l.last_name WHEN 3 THEN l.first_name WHEN 6 THEN t.name END END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN CASE p_sortid WHEN 4 THEN l.date_created WHEN 5 THEN l.expired END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 4 THEN l.date_created WHEN 5 THEN l.expired END END DESC,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN l.id END,
        CASE WHEN p_sortdirection = 1 THEN l.id END DESC
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- Права логина на модули веб-кабинета (auth_login_roles_exts): создать или заменить
CREATE OR REPLACE FUNCTION public.web_login_access_modify(p_loginid integer, p_isviewmonitoring boolean, p_isvieweas boolean,
    p_isviewsafekeepers boolean, p_isviewstations boolean, p_isviewsmartshelves boolean, p_isviewdesktopreaders boolean,
    p_isviewacs boolean, p_isviewlibrarian boolean, p_isviewbookkeeping boolean, p_isviewreports boolean,
    p_isviewkpi_analytic boolean, p_isviewfacedetect boolean, p_isviewusers boolean, p_isviewsettings boolean)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO auth_login_roles_exts (login_id, is_view_monitoring, is_view_eas, is_view_safe_keepers, is_view_stations,
        is_view_smart_shelves, is_view_desktop_readers, is_view_acs, is_view_librarian, is_view_book_keeping, is_view_reports,
        is_view_kpi_analytic, is_view_face_detect, is_view_users, is_view_settings, is_internal_access_mode)
    SELECT l.id, p_isviewmonitoring, p_isvieweas, p_isviewsafekeepers, p_isviewstations, p_isviewsmartshelves,
        p_isviewdesktopreaders, p_isviewacs, p_isviewlibrarian, p_isviewbookkeeping, p_isviewreports, p_isviewkpi_analytic,
        p_isviewfacedetect, p_isviewusers, p_isviewsettings, false
    FROM auth_logins l WHERE l.id = p_loginid
    ON CONFLICT (login_id) DO UPDATE SET is_view_monitoring = EXCLUDED.is_view_monitoring, is_view_eas = EXCLUDED.is_view_eas,
        is_view_safe_keepers = EXCLUDED.is_view_safe_keepers, is_view_stations = EXCLUDED.is_view_stations,
        is_view_smart_shelves = EXCLUDED.is_view_smart_shelves, is_view_desktop_readers = EXCLUDED.is_view_desktop_readers,
        is_view_acs = EXCLUDED.is_view_acs, is_view_librarian = EXCLUDED.is_view_librarian,
        is_view_book_keeping = EXCLUDED.is_view_book_keeping, is_view_reports = EXCLUDED.is_view_reports,
        is_view_kpi_analytic = EXCLUDED.is_view_kpi_analytic, is_view_face_detect = EXCLUDED.is_view_face_detect,
        is_view_users = EXCLUDED.is_view_users, is_view_settings = EXCLUDED.is_view_settings;
    SELECT 1;
$$;
