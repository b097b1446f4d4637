-- C01 (ChatbotTests): a cached intent for "Who were late on 10 December 2025?" (normalized
-- "late 2025-12-10"; the key is the MD5 of that text, as QueryCache.GenerateKey makes it).
INSERT INTO TA_ChatBot_QueryCache (CacheKey, NormalizedQ, IntentJson, QueryType, ResultType, DateType, HitCount)
VALUES (md5('late 2025-12-10'), 'late 2025-12-10',
        '{"queryType":"late","resultType":"list","dateType":"specific_date","dateValue":"2025-12-10"}',
        'late', 'list', 'specific_date', 1);

-- Employees CB01-CB03 and their processed attendance of 10 December 2025: CB01 present and 25
-- minutes late, CB02 present on time with 40 minutes of OT, CB03 absent.
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id, Gender, Employee_Status)
    VALUES ('CB01', 'Cora', 'Bell', 3, 'Female', 'Active'), ('CB02', 'Cyril', 'Byrd', 3, 'Male', 'Active'),
           ('CB03', 'Cleo', 'Banks', 3, 'Female', 'Active');
INSERT INTO TA_Tbl_ProcessedData (Employee_Code_Id, Date, Shift_Id, InTime, OutTime, HrsWork, HrsOT, EarlyOut, LateIn, LeaveType)
    VALUES ('CB01', '2025-12-10', 1, '09:25', '18:00', '08:35', '0', '0', '00:25', 'P'),
           ('CB02', '2025-12-10', 1, '09:00', '18:40', '09:40', '00:40', '0', '0', 'P'),
           ('CB03', '2025-12-10', 1, '0', '0', '0', '0', '0', '0', 'A');

-- CB01 works in CB Floor (7201) of CB Company (7200), which the test maps the Admin group's level
-- rights to.
INSERT INTO TA_Tbl_Org_Levels (LevelId, LevelName, ParentLevelId, OrgLevelId) VALUES
    (7200, 'CB Company', 0, 1), (7201, 'CB Floor', 7200, 2);
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT Employee_Id, 7201, DATE '2025-01-01' FROM TA_Tbl_Employee WHERE Employee_Code_Id = 'CB01';
