-- Borrowed for the employee pages' religion drop-down: the religions table as the religions
-- helper (m020, 45_m020.sql) defines it. The lead drops this file at merge.
CREATE TABLE IF NOT EXISTS TA_Tbl_Religion (
    ID          serial PRIMARY KEY,
    Name        varchar(100) NOT NULL,
    Description varchar(500),
    IsDeleted   int NOT NULL DEFAULT 0,
    DeletedBy   int
);
