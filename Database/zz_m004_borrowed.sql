-- BORROWED (helper m004, shifts and holidays): the least of other jobs' tables that the holiday
-- pages read, until their owners' module files define them; the lead reconciles and drops this
-- file at merge. Each is created only when no module file has made it.

-- Processed attendance (data processing): a day to process again has IsProcessed 0.
CREATE TABLE IF NOT EXISTS TA_Tbl_ProcessedData (
    Employee_Code_Id varchar(50),
    Date             timestamp,
    Shift_Id         int,
    IsProcessed      int NOT NULL DEFAULT 1
);

