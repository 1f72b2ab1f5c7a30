-- The app's tables and the functions its repository calls. Safe to run again.
create table if not exists menu (
    id serial primary key,
    type int not null,
    name text not null,
    parent_ref int references menu (id),
    coordinate text
);

create table if not exists prayers (
    id serial primary key,
    menu_ref int not null references menu (id),
    start_time time not null,
    subject text
);

create or replace function sp_get_menu(menu_type int)
returns table (id int, name text, "parentRef" int) language sql as $$
    select m.id, m.name, m.parent_ref from menu m where m.type = menu_type order by m.id
$$;

create or replace function sp_get_prayers(menu_id int)
returns table (id int, synagogue_name text, start_time text, subject text, coordinate text) language sql as $$
    select p.id, m.name, to_char(p.start_time, 'HH24:MI'), p.subject, m.coordinate
    from prayers p join menu m on m.id = p.menu_ref
    where p.menu_ref = menu_id order by p.start_time
$$;
