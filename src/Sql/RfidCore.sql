-- API RFID-ядра (RFIDCoreServiceController, api.svc/core): события СКУД, ворота на связи, выдана ли книга, книги умной полки офлайн

-- Проход СКУД: событие в acs_events_histories с антенной p_readerport считывателя p_readerid (id считывателя СКУД;
-- антенна NULL, если такой нет)
CREATE OR REPLACE FUNCTION public.core_acs_event_add(p_readerid text, p_readerport integer, p_rfidcode text, p_clientname text)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO acs_events_histories (event_date, rfid_code, client_name, antenna_id)
    VALUES (localtimestamp, p_rfidcode, p_clientname,
            (SELECT a.id FROM acs_reader_antennas a
             WHERE a.reader_id::text = p_readerid AND a.reader_port_number = p_readerport ORDER BY a.id LIMIT 1));
    SELECT 1;
$$;

-- Ворота на связи (last_update = сейчас) или нет (last_update = NULL)
CREATE OR REPLACE FUNCTION public.core_gate_is_alive_set(p_gateid uuid, p_isalive boolean)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_gates SET last_update = CASE WHEN p_isalive THEN localtimestamp END WHERE id = p_gateid;
    SELECT 1;
$$;

-- Выдана ли книга: true - последняя запись книги в мини-библиотеке (sk_vending_books) забрана читателем (date_out задана),
-- false - книга известна (lib_books или мини-библиотека), но не выдана, NULL - книга не найдена
CREATE OR REPLACE FUNCTION public.core_is_book_checkout_get(p_bookcode text)
RETURNS TABLE(is_checkout boolean)
LANGUAGE sql AS $$
    SELECT COALESCE((SELECT v.date_out IS NOT NULL FROM sk_vending_books v WHERE v.book_code = p_bookcode ORDER BY v.date_in DESC, v.id DESC LIMIT 1),
                    CASE WHEN EXISTS (SELECT 1 FROM lib_books b WHERE b.book_code = p_bookcode) THEN false END);
$$;

-- Все книги умной полки с серийным номером p_sn - не на полке
CREATE OR REPLACE FUNCTION public.core_ss_set_books_ofline(p_sn text)
RETURNS integer LANGUAGE sql AS $$
    UPDATE mon_book_shelves_stats SET is_online = false
    WHERE station_id IN (SELECT s.id FROM mon_stations s WHERE s.sn = p_sn);
    SELECT 1;
$$;
