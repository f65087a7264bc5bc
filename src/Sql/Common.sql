-- Общие функции веб-кабинета (CommonController)

-- Библиотеки владельца
CREATE OR REPLACE FUNCTION public.web_libraries_get(p_ownerid uuid)
RETURNS TABLE(id uuid, name text, fullname text, manager text, phone text, address text,
    tag_service_count integer, tag_service_count_hash text, ts integer, date_created timestamp)
LANGUAGE sql AS $$
    SELECT l.id, l.name, l.fullname, l.manager, l.phone, l.address, l.tag_service_count, l.tag_service_count_hash, l.ts, l.date_created
    FROM lib_libraries l
    WHERE l.owner_id = p_ownerid
    ORDER BY l.name, l.id;
$$;

-- Сохранённая версия (лицензия) владельца: битовая маска модулей, её разбирает VersionWorker.CheckVersion
CREATE OR REPLACE FUNCTION public.web_version_get(p_ownerid uuid)
RETURNS TABLE(version integer)
LANGUAGE sql AS $$
    SELECT o.version FROM owners o WHERE o.id = p_ownerid;
$$;
