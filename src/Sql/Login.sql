-- Типы ролей (Core/Permission/Role.cs)
INSERT INTO auth_role_types (id, name, has_sub_role) VALUES
    (-1, 'SA', false),
    (1, 'Администратор', false),
    (2, 'Пользователь', false),
    (3, 'Mobile', false)
ON CONFLICT (id) DO NOTHING;

-- Текущий пользователь: логин, владелец (его версия и реквизиты), роли; строка на каждую роль логина
CREATE OR REPLACE FUNCTION public.web_login_info_get(p_loginid integer, p_ownerid uuid)
RETURNS TABLE(id integer, date_created timestamp, login text, first_name text, second_name text, last_name text,
    expired timestamp, owner_id uuid, owner_name text, owner_address text, version integer, ts1 text,
    role_id integer, role_name text, is_use_ekp boolean, date_bp timestamp, internal_date timestamp, payment_date timestamp)
LANGUAGE sql AS $$
    SELECT l.id, l.date_created, l.login, l.first_name, l.second_name, l.last_name, l.expired,
           o.id, o.name, o.address, o.version, o.ts1, r.role_type_id, t.name, o.is_use_ekp,
           i.date_bp, i.date_created, i.payment_date
    FROM auth_logins l
    JOIN owners o ON o.id = l.owner_id
    LEFT JOIN internals i ON i.id = o.internal_id
    LEFT JOIN auth_login_roles r ON r.login_id = l.id
    LEFT JOIN auth_role_types t ON t.id = r.role_type_id
    WHERE l.id = p_loginid AND l.owner_id = p_ownerid
    ORDER BY r.role_type_id;
$$;

-- Доступ логина к модулям веб-кабинета: строка на каждый флаг auth_login_roles_exts, который задаёт
-- web_login_access_modify (id — порядок параметров), нет строки прав — модуль закрыт
CREATE OR REPLACE FUNCTION public.web_login_access_get(p_loginid integer)
RETURNS TABLE(id integer, module_name text, is_allowed boolean)
LANGUAGE sql AS $$
    SELECT m.id, m.module_name, COALESCE(m.is_allowed, false)
    FROM auth_logins l
    LEFT JOIN auth_login_roles_exts e ON e.login_id = l.id
    CROSS JOIN LATERAL (VALUES
        (1, 'Monitoring', e.is_view_monitoring),
        (2, 'EAS', e.is_view_eas),
        (3, 'SafeKeepers', e.is_view_safe_keepers),
        (4, 'Stations', e.is_view_stations),
        (5, 'SmartShelves', e.is_view_smart_shelves),
        (6, 'DesktopReaders', e.is_view_desktop_readers),
        (7, 'ACS', e.is_view_acs),
        (8, 'Librarian', e.is_view_librarian),
        (9, 'BookKeeping', e.is_view_book_keeping),
        (10, 'Reports', e.is_view_reports),
        (11, 'KPIAnalytic', e.is_view_kpi_analytic),
        (12, 'FaceDetect', e.is_view_face_detect),
        (13, 'Users', e.is_view_users),
        (14, 'Settings', e.is_view_settings)) AS m(id, module_name, is_allowed)
    WHERE l.id = p_loginid
    ORDER BY m.id;
$$;
