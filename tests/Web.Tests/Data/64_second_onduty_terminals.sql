-- On-duty entry (T06): the first entrance of the on-duty add page, GEO Gate (Data/49_geofence_timesheets.sql), gets a
-- second in and a second out terminal with punch types of their own, so that a terminal and punch type
-- other than the first ones can be picked.
INSERT INTO TA_Tbl_Terminal (Terminal_Id, Terminal_ReaderID, Terminal_Name) VALUES (6461, 'T06R1', 'T06 Side In'), (6462, 'T06R2', 'T06 Side Out');
INSERT INTO TA_Tbl_EntranceTerminal (Entrance_Id, Terminal_Id, InOut)
    SELECT n.Entrance_Id, t.id, t.io FROM TA_Tbl_Entrance n, (VALUES (6461, 'In'), (6462, 'Out')) t(id, io) WHERE n.Entrance_Name = 'GEO Gate';
UPDATE TA_Tbl_Entrance SET NoOfInTerminals = 2, NoOfOutTerminals = 2 WHERE Entrance_Name = 'GEO Gate';
INSERT INTO TA_Tbl_PunchType (Terminal_Id, PunchType, Value) VALUES
    (6461, 'Official In', 'T061'), (6461, 'Shift In', 'T062'), (6462, 'Official Out', 'T063'), (6462, 'Shift Out', 'T064');
