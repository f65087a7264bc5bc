-- Настройки логина (api/Settings, api/Login/Settings): по строке на логин в prop_ais, prop_commons, prop_emails,
-- prop_face_detects, prop_proxy_servers. Читаются и меняются только логины владельца p_ownerid;
-- modify создаёт строку, если её ещё нет (NULL в обязательном поле — false / 0).

-- Подключение к АБИС
CREATE OR REPLACE FUNCTION public.prop_ais_get(p_loginid integer, p_ownerid uuid)
RETURNS TABLE(server_address text, server_port integer, server_login text, server_password text, days_to_return_count integer,
    books_db text, location_code text, institution_id text, is_age_control_enabled boolean, is_only_one_prolong boolean,
    is_check_debts boolean, is_allow_take_if_debts boolean, is_allow_return_if_debts boolean, is_auth_required boolean,
    is_use_file_log boolean, is_use_sip2 boolean)
LANGUAGE sql AS $$
    SELECT p.server_address, p.server_port, p.server_login, p.server_password, p.days_to_return_count, p.books_db,
           p.location_code, p.institution_id, p.is_age_control_enabled, p.is_only_one_prolong, p.is_check_debts,
           p.is_allow_take_if_debts, p.is_allow_return_if_debts, p.is_auth_required, p.is_use_file_log, p.is_use_sip2
    FROM prop_ais p
    JOIN auth_logins l ON l.id = p.login_id
    WHERE p.login_id = p_loginid AND l.owner_id = p_ownerid;
$$;

CREATE OR REPLACE FUNCTION public.prop_ais_modify(p_loginid integer, p_ownerid uuid, p_serveraddress text, p_serverport integer,
    p_serverlogin text, p_serverpassword text, p_daystoreturncount integer, p_booksdb text, p_locationcode text,
    p_institutionid text, p_isagecontrolenabled boolean, p_isonlyoneprolong boolean, p_ischeckdebts boolean,
    p_isallowtakeifdebts boolean, p_isallowreturnifdebts boolean, p_isauthrequired boolean, p_isusefilelog boolean,
    p_isusesip2 boolean)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO prop_ais AS p (login_id, server_address, server_port, server_login, server_password, days_to_return_count,
        books_db, location_code, institution_id, is_age_control_enabled, is_only_one_prolong, is_check_debts,
        is_allow_take_if_debts, is_allow_return_if_debts, is_auth_required, is_use_file_log, is_use_sip2)
    SELECT l.id, p_serveraddress, p_serverport, p_serverlogin, p_serverpassword, COALESCE(p_daystoreturncount, 0),
        p_booksdb, p_locationcode, p_institutionid, COALESCE(p_isagecontrolenabled, false), COALESCE(p_isonlyoneprolong, false),
        COALESCE(p_ischeckdebts, false), COALESCE(p_isallowtakeifdebts, false), COALESCE(p_isallowreturnifdebts, false),
        COALESCE(p_isauthrequired, false), COALESCE(p_isusefilelog, false), COALESCE(p_isusesip2, false)
    FROM auth_logins l WHERE l.id = p_loginid AND l.owner_id = p_ownerid
    ON CONFLICT (login_id) DO UPDATE SET server_address = EXCLUDED.server_address, server_port = EXCLUDED.server_port,
        server_login = EXCLUDED.server_login, server_password = EXCLUDED.server_password,
        days_to_return_count = EXCLUDED.days_to_return_count, books_db = EXCLUDED.books_db,
        location_code = EXCLUDED.location_code, institution_id = EXCLUDED.institution_id,
        is_age_control_enabled = EXCLUDED.is_age_control_enabled, is_only_one_prolong = EXCLUDED.is_only_one_prolong,
        is_check_debts = EXCLUDED.is_check_debts, is_allow_take_if_debts = EXCLUDED.is_allow_take_if_debts,
        is_allow_return_if_debts = EXCLUDED.is_allow_return_if_debts, is_auth_required = EXCLUDED.is_auth_required,
        is_use_file_log = EXCLUDED.is_use_file_log, is_use_sip2 = EXCLUDED.is_use_sip2;
    SELECT 1;
$$;

-- Общие настройки (ширина чека хранится дробной, отдаётся целой: PropCommonGet_Result.ReceiptWidth int)
CREATE OR REPLACE FUNCTION public.prop_common_get(p_loginid integer, p_ownerid uuid)
RETURNS TABLE(is_use_send_char boolean, is_use_eas_alarms boolean, is_ignore_dm_card_type boolean, receipt_width integer, is_use_eas boolean)
LANGUAGE sql AS $$
    SELECT p.is_use_send_char, p.is_use_eas_alarms, p.is_ignore_dm_card_type, round(p.receipt_width)::integer, p.is_use_eas
    FROM prop_commons p
    JOIN auth_logins l ON l.id = p.login_id
    WHERE p.login_id = p_loginid AND l.owner_id = p_ownerid;
$$;

CREATE OR REPLACE FUNCTION public.prop_common_modify(p_loginid integer, p_ownerid uuid, p_isusesendchar boolean,
    p_isuseeas_alarms boolean, p_isignoredm_cardtype boolean, p_receiptwidth double precision, p_isuseeas boolean)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO prop_commons AS p (login_id, is_use_send_char, is_use_eas_alarms, is_ignore_dm_card_type, receipt_width, is_use_eas)
    SELECT l.id, COALESCE(p_isusesendchar, false), COALESCE(p_isuseeas_alarms, false), COALESCE(p_isignoredm_cardtype, false),
        p_receiptwidth, COALESCE(p_isuseeas, false)
    FROM auth_logins l WHERE l.id = p_loginid AND l.owner_id = p_ownerid
    ON CONFLICT (login_id) DO UPDATE SET is_use_send_char = EXCLUDED.is_use_send_char, is_use_eas_alarms = EXCLUDED.is_use_eas_alarms,
        is_ignore_dm_card_type = EXCLUDED.is_ignore_dm_card_type, receipt_width = EXCLUDED.receipt_width, is_use_eas = EXCLUDED.is_use_eas;
    SELECT 1;
$$;

-- Противокражный бит логина (общие настройки, поле is_use_eas)
CREATE OR REPLACE FUNCTION public.prop_eas_modify(p_isuseeas boolean, p_loginid integer)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO prop_commons AS p (login_id, is_use_send_char, is_use_eas_alarms, is_ignore_dm_card_type, receipt_width, is_use_eas)
    SELECT l.id, false, false, false, NULL, COALESCE(p_isuseeas, false)
    FROM auth_logins l WHERE l.id = p_loginid
    ON CONFLICT (login_id) DO UPDATE SET is_use_eas = EXCLUDED.is_use_eas;
    SELECT 1;
$$;

-- Отправка email
CREATE OR REPLACE FUNCTION public.prop_email_get(p_loginid integer, p_ownerid uuid)
RETURNS TABLE(is_use_email_sender boolean, smtp_server_address text, smtp_server_port integer, sender_address text,
    is_use_ssl boolean, sender_login text, sender_password text, email_subject text)
LANGUAGE sql AS $$
    SELECT p.is_use_email_sender, p.smtp_server_address, p.smtp_server_port, p.sender_address, p.is_use_ssl,
           p.sender_login, p.sender_password, p.email_subject
    FROM prop_emails p
    JOIN auth_logins l ON l.id = p.login_id
    WHERE p.login_id = p_loginid AND l.owner_id = p_ownerid;
$$;

CREATE OR REPLACE FUNCTION public.prop_email_modify(p_loginid integer, p_ownerid uuid, p_isuseemailsender boolean,
    p_smtpserveraddress text, p_smtpserverport integer, p_senderaddress text, p_isusessl boolean, p_senderlogin text,
    p_senderpassword text, p_emailsubject text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO prop_emails AS p (login_id, is_use_email_sender, smtp_server_address, smtp_server_port, sender_address,
        is_use_ssl, sender_login, sender_password, email_subject)
    SELECT l.id, COALESCE(p_isuseemailsender, false), p_smtpserveraddress, p_smtpserverport, p_senderaddress,
        COALESCE(p_isusessl, false), p_senderlogin, p_senderpassword, p_emailsubject
    FROM auth_logins l WHERE l.id = p_loginid AND l.owner_id = p_ownerid
    ON CONFLICT (login_id) DO UPDATE SET is_use_email_sender = EXCLUDED.is_use_email_sender,
        smtp_server_address = EXCLUDED.smtp_server_address, smtp_server_port = EXCLUDED.smtp_server_port,
        sender_address = EXCLUDED.sender_address, is_use_ssl = EXCLUDED.is_use_ssl, sender_login = EXCLUDED.sender_login,
        sender_password = EXCLUDED.sender_password, email_subject = EXCLUDED.email_subject;
    SELECT 1;
$$;

-- FaceDetect (камера и регистратор)
CREATE OR REPLACE FUNCTION public.prop_face_detect_get(p_loginid integer, p_ownerid uuid)
RETURNS TABLE(camera_id integer, camera_address text, registrator_address text, registrator_port integer,
    camera_channel integer, registrator_login text)
LANGUAGE sql AS $$
    SELECT p.camera_id, p.camera_address, p.registrator_address, p.registrator_port, p.camera_channel, p.registrator_login
    FROM prop_face_detects p
    JOIN auth_logins l ON l.id = p.login_id
    WHERE p.login_id = p_loginid AND l.owner_id = p_ownerid;
$$;

CREATE OR REPLACE FUNCTION public.prop_face_detect_modify(p_loginid integer, p_ownerid uuid, p_cameraid integer,
    p_cameraaddress text, p_registratoraddress text, p_registratorport integer, p_camerachannel integer, p_registratorlogin text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO prop_face_detects AS p (login_id, camera_id, camera_address, registrator_address, registrator_port,
        camera_channel, registrator_login)
    SELECT l.id, p_cameraid, p_cameraaddress, p_registratoraddress, p_registratorport, p_camerachannel, p_registratorlogin
    FROM auth_logins l WHERE l.id = p_loginid AND l.owner_id = p_ownerid
    ON CONFLICT (login_id) DO UPDATE SET camera_id = EXCLUDED.camera_id, camera_address = EXCLUDED.camera_address,
        registrator_address = EXCLUDED.registrator_address, registrator_port = EXCLUDED.registrator_port,
        camera_channel = EXCLUDED.camera_channel, registrator_login = EXCLUDED.registrator_login;
    SELECT 1;
$$;

-- Прокси-сервер
CREATE OR REPLACE FUNCTION public.prop_proxy_get(p_loginid integer, p_ownerid uuid)
RETURNS TABLE(is_use_proxy boolean, proxy_address text, proxy_port integer, is_auth_required boolean,
    proxy_login text, proxy_password text)
LANGUAGE sql AS $$
    SELECT p.is_use_proxy, p.proxy_address, p.proxy_port, p.is_auth_required, p.proxy_login, p.proxy_password
    FROM prop_proxy_servers p
    JOIN auth_logins l ON l.id = p.login_id
    WHERE p.login_id = p_loginid AND l.owner_id = p_ownerid;
$$;

CREATE OR REPLACE FUNCTION public.prop_proxy_modify(p_loginid integer, p_ownerid uuid, p_isuseproxy boolean,
    p_proxyaddress text, p_proxyport integer, p_isauthrequired boolean, p_proxylogin text, p_proxypassword text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO prop_proxy_servers AS p (login_id, is_use_proxy, proxy_address, proxy_port, is_auth_required, proxy_login, proxy_password)
    SELECT l.id, p_isuseproxy, p_proxyaddress, p_proxyport, p_isauthrequired, p_proxylogin, p_proxypassword
    FROM auth_logins l WHERE l.id = p_loginid AND l.owner_id = p_ownerid
    ON CONFLICT (login_id) DO UPDATE SET is_use_proxy = EXCLUDED.is_use_proxy, proxy_address = EXCLUDED.proxy_address,
        proxy_port = EXCLUDED.proxy_port, is_auth_required = EXCLUDED.is_auth_required,
        proxy_login = EXCLUDED.proxy_login, proxy_password = EXCLUDED.proxy_password;
    SELECT 1;
$$;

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
