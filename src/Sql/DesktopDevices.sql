-- Настольные считыватели (DesktopDevicesController): рабочие места mon_devices (тип mon_device_types, тип конфигурации
-- mon_device_cfg_types, настройки считывателей в cfg/cfg2), почасовая активность mon_device_data.
-- «На связи» — last_update не старше 10 минут. Час записи активности = день date_value + hour_value.

-- Типы настольных считывателей
CREATE OR REPLACE FUNCTION public.web_desktop_devices_types_get()
RETURNS TABLE(id integer, name text, type_cfgid integer, type_name text) LANGUAGE sql AS $$
    SELECT t.id, t.name, t.device_cfg_type_id, c.name
    FROM mon_device_types t LEFT JOIN mon_device_cfg_types c ON c.id = t.device_cfg_type_id
    ORDER BY t.id;
$$;

-- Рабочие места библиотек владельца
CREATE OR REPLACE FUNCTION public.web_desktop_devices_get(p_libraryid uuid, p_ownerid uuid)
RETURNS TABLE(id uuid, name text, date_created timestamp, last_update timestamp, is_online integer, type_cfgid integer,
    type_cfg_name text, type_id integer, type_name text, cfg text, cfg2 text, library_id uuid) LANGUAGE sql AS $$
    SELECT d.id, d.name, d.date_created, d.last_update,
           CASE WHEN d.last_update >= localtimestamp - interval '10 minutes' THEN 1 ELSE 0 END,
           t.device_cfg_type_id, c.name, d.type_id, t.name, d.cfg, d.cfg2, d.library_id
    FROM mon_devices d
    JOIN lib_libraries l ON l.id = d.library_id
    JOIN mon_device_types t ON t.id = d.type_id
    LEFT JOIN mon_device_cfg_types c ON c.id = t.device_cfg_type_id
    WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR d.library_id = p_libraryid)
    ORDER BY d.name, d.id;
$$;

-- Рабочее место: p_opid 1 добавить, 2 редактировать, 0 удалить; new_id — ID рабочего места (NULL, если его нет)
CREATE OR REPLACE FUNCTION public.web_desktop_device_modify(p_opid integer, p_id uuid, p_name text, p_typeid integer, p_cfg text,
    p_cfg2 text, p_libraryid uuid, INOUT new_id uuid)
LANGUAGE plpgsql AS $$
BEGIN
    IF p_opid = 1 THEN
        INSERT INTO mon_devices (id, date_created, name, type_id, cfg, cfg2, library_id)
        VALUES (gen_random_uuid(), localtimestamp, p_name, p_typeid, p_cfg, p_cfg2, p_libraryid)
        RETURNING id INTO new_id;
    ELSIF p_opid = 2 THEN
        UPDATE mon_devices SET name = COALESCE(p_name, name), type_id = COALESCE(p_typeid, type_id), cfg = COALESCE(p_cfg, cfg),
               cfg2 = COALESCE(p_cfg2, cfg2), library_id = COALESCE(p_libraryid, library_id)
        WHERE id = p_id
        RETURNING id INTO new_id;
    ELSIF p_opid = 0 THEN
        DELETE FROM mon_devices WHERE id = p_id RETURNING id INTO new_id;
    END IF;
    IF NOT FOUND THEN
        new_id := NULL;
    END IF;
END;
$$;

-- История активности рабочих мест: последняя активность считывателей (device_ok_count > 0) и программы (soft_online_count > 0)
-- p_sortid: 1 название, 2 активность считывателя, 3 активность программы; p_sortdirection: 1 по убыванию
CREATE OR REPLACE FUNCTION public.web_desktop_devices_history_get(p_libraryid uuid, p_ownerid uuid, p_sortid integer,
    p_sortdirection integer, p_rowsonpage integer, p_rowsoffset integer)
RETURNS TABLE(device_id uuid, device_name text, last_device_activity timestamp, last_software_activity timestamp, rows_count bigint)
LANGUAGE sql AS $$
    SELECT h.id, h.name, h.last_device, h.last_software, count(*) OVER ()
    FROM (
        SELECT d.id, d.name,
               max(date_trunc('day', x.date_value) + x.hour_value * interval '1 hour') FILTER (WHERE x.device_ok_count > 0) AS last_device,
               max(date_trunc('day', x.date_value) + x.hour_value * interval '1 hour') FILTER (WHERE x.soft_online_count > 0) AS last_software
        FROM mon_devices d
        JOIN lib_libraries l ON l.id = d.library_id
        LEFT JOIN mon_device_data x ON x.device_id = d.id
        WHERE l.owner_id = p_ownerid AND (p_libraryid IS NULL OR d.library_id = p_libraryid)
        GROUP BY d.id, d.name
    ) h
    ORDER BY
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN CASE p_sortid WHEN 2 THEN h.last_device WHEN 3 THEN h.last_software END END,
        CASE WHEN p_sortdirection = 1 THEN CASE p_sortid WHEN 2 THEN h.last_device WHEN 3 THEN h.last_software END END DESC NULLS LAST,
        CASE WHEN COALESCE(p_sortdirection, 0) = 0 THEN h.name END,
        CASE WHEN p_sortdirection = 1 THEN h.name END DESC,
        h.id
    LIMIT p_rowsonpage OFFSET COALESCE(p_rowsoffset, 0);
$$;

-- Мониторинг рабочего места (или всех рабочих мест владельца) за день p_selecteddate (по умолчанию сегодня) по часам.
-- device_state_id: 0 программа не запущена, 1 считыватели в порядке, 2 были ошибки считывателей
CREATE OR REPLACE FUNCTION public.web_desktop_device_monitoring_get(p_deviceid uuid, p_selecteddate timestamp, p_ownerid uuid)
RETURNS TABLE(date_value timestamp, hour_value integer, device_id uuid, device_name text, library_id uuid, device_type_id integer,
    device_cfg_type_id integer, soft_online_count integer, device_ok_count integer, device_error_count integer,
    device_ok_count_percent numeric, device_state_id integer) LANGUAGE sql AS $$
    SELECT x.date_value, x.hour_value, d.id, d.name, d.library_id, d.type_id, t.device_cfg_type_id,
           x.soft_online_count, x.device_ok_count, x.device_error_count,
           CASE WHEN x.device_ok_count + x.device_error_count > 0
                THEN round(100.0 * x.device_ok_count / (x.device_ok_count + x.device_error_count), 2) END,
           CASE WHEN x.soft_online_count = 0 THEN 0 WHEN x.device_error_count = 0 THEN 1 ELSE 2 END
    FROM mon_device_data x
    JOIN mon_devices d ON d.id = x.device_id
    JOIN lib_libraries l ON l.id = d.library_id
    JOIN mon_device_types t ON t.id = d.type_id
    WHERE l.owner_id = p_ownerid AND (p_deviceid IS NULL OR d.id = p_deviceid)
      AND x.date_value::date = COALESCE(p_selecteddate, localtimestamp)::date
    ORDER BY d.name, d.id, x.hour_value, x.id;
$$;

-- Текущее рабочее место: его название и библиотека
CREATE OR REPLACE FUNCTION public.web_desktop_device_current_get(p_deviceid uuid, p_ownerid uuid)
RETURNS TABLE(library_name text, workplace_name text) LANGUAGE sql AS $$
    SELECT l.name, d.name
    FROM mon_devices d JOIN lib_libraries l ON l.id = d.library_id
    WHERE d.id = p_deviceid AND l.owner_id = p_ownerid;
$$;
