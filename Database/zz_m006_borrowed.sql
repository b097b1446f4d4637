-- BORROWED by m006 (leave types, entrances, punch types) until the owners' modules land: the
-- minimal tables of other jobs that these pages read. Religions belong to M07. The lead drops this
-- file at merge in favour of the owners' definitions.

CREATE TABLE IF NOT EXISTS TA_Tbl_Religion (
    Id        serial PRIMARY KEY,
    Name      varchar(100) NOT NULL,
    IsDeleted int NOT NULL DEFAULT 0
);

