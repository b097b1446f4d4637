-- Quavilor dashboard (D01 variant): QUAV00 signs in (emp@1001's cipher) and sees the employees of
-- its level 8701 (no organisation row, so no other list shows it): QUAV01..QUAV03, shift hours 09:00.
-- Today: QUAV01 present 06:00 (a daily deviation), QUAV02 absent, QUAV03 present 09:00.
-- 01/06/2020: QUAV01 present 08:00 (deviation), QUAV02 present 09:00, QUAV03 absent;
-- 01/07/2020: QUAV02 present 05:00 (deviation).
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password) VALUES
    ('QUAV00', 'Quinn', 'Avilor', 'quav00@localhost', 3, 'UKnXW1ei6YA/mjpGDUEmkg=='),
    ('QUAV01', 'Quentin', 'Avis', 'quav01@localhost', 3, NULL),
    ('QUAV02', 'Queenie', 'Avila', 'quav02@localhost', 3, NULL),
    ('QUAV03', 'Quincy', 'Avery', 'quav03@localhost', 3, NULL);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT Employee_Id, 8701, DATE '2019-01-01' FROM TA_Tbl_Employee WHERE Employee_Code_Id LIKE 'QUAV0_';
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, HrsWork, HrsOT, EarlyOut, LateIn, LeaveType, WorkHrs) VALUES
    ('QUAV01', current_date, 1, '09:00', '15:00', '06:00', '0', '03:00', '0', 'P', '09:00'),
    ('QUAV02', current_date, 1, '0', '0', '0', '0', '0', '0', 'A', '09:00'),
    ('QUAV03', current_date, 1, '09:00', '18:00', '09:00', '0', '0', '0', 'P', '09:00'),
    ('QUAV01', '2020-01-06', 1, '09:00', '17:00', '08:00', '0', '01:00', '0', 'P', '09:00'),
    ('QUAV02', '2020-01-06', 1, '09:00', '18:00', '09:00', '0', '0', '0', 'P', '09:00'),
    ('QUAV03', '2020-01-06', 1, '0', '0', '0', '0', '0', '0', 'A', '09:00'),
    ('QUAV02', '2020-01-07', 1, '09:00', '14:00', '05:00', '0', '04:00', '0', 'P', '09:00');
