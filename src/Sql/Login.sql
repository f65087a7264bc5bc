-- Типы ролей (Core/Permission/Role.cs)
INSERT INTO auth_role_types (id, name, has_sub_role) VALUES
    (-1, 'SA', false),
    (1, 'Администратор', false),
    (2, 'Пользователь', false),
    (3, 'Mobile', false)
ON CONFLICT (id) DO NOTHING;
