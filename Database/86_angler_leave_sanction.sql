-- Second-layout leave sanction (T03): the bulk approval and sanction modify pages of the Angler
-- layout. The decisions themselves are the first layout's (63_leave.sql); here the application row
-- as these pages read it, and the private notes the approvers keep on an application.

-- The application row with its employee, level, request (intimation, CC, inform-to, days availed)
-- and its days; the mail's leave table keeps Type, LeaveType, sessions and days in this order.
CREATE OR REPLACE FUNCTION TA_SP_GetLeaveApplicationByLeaveApplicationId_Angler(LeaveApplicationId int)
RETURNS TABLE("LeaveApplication_Id" int, "Employee_Id" int, "Emp_Id" int, "IntimationType" text, "Employee_Code_Id" text, "emailId" text,
    "Employee_FirstName" text, "Leave_ApplicationDate" timestamp, "LeaveType_Id" int, "Reason" text, "Status" text, "IsDeleted" boolean,
    "Remarks" text, "IsBorrow" boolean, "LevelName" text, "levelid" int, "CCMail" text, "LeaveAvailedMonth" numeric, "LeaveAvailedYear" numeric,
    "DesignationID" int, "CheckedIDs" text, "YearSettings_Id" int, "LeaveFrom" timestamp, "LeaveTo" timestamp, "InformTo" text,
    "Type" text, "LeaveType" text, "Leave_SessionFrom" text, "Leave_SessionTo" text, "NumberOfDays" numeric)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT a.LeaveApplication_Id, a.Employee_Id, coalesce(m.AddedBy, a.Employee_Id), m.IntimationType::text, e.Employee_Code_Id::text,
           e.EmailId::text, e.Employee_FirstName::text, a.LeaveApplication_LeaveApplicationDate, coalesce(a.LeaveType_Id, 0),
           coalesce(m.Reason, a.Reason)::text, a.Status::text, a.IsDeleted = 1, a.Remarks::text, a.IsBorrow = 1,
           coalesce(l.LevelName, '')::text, coalesce(l.LevelId, 0), m.CCMail::text, m.MonthAvailed::numeric, m.YearAvailed::numeric,
           coalesce(e.Designation_Id, 0)::int, ''::text, a.YearSettings_Id, a.Leave_FromDate::timestamp, a.Leave_ToDate::timestamp, m.InformTo::text,
           a.Type::text, CASE WHEN a.Type = 'Leave' THEN coalesce(t.LeaveType::text, 'Leave') ELSE coalesce(t.LeaveType::text, a.Type::text) END,
           a.Leave_SessionFrom::text, a.Leave_SessionTo::text, a.NumberOfDays::numeric
    FROM TA_Tbl_LeaveApplication a
    JOIN TA_Tbl_Employee e ON e.Employee_Id = a.Employee_Id
    LEFT JOIN TA_Tbl_LeaveApplicationMaster m ON m.LeaveApplication_Id = a.Master_Id
    LEFT JOIN TA_Tbl_LeaveType t ON t.LeaveType_Id = a.LeaveType_Id
    LEFT JOIN LATERAL (SELECT o.LevelName, o.LevelId FROM TA_Tbl_EmployeeLevel el JOIN TA_Tbl_Org_Levels o ON o.LevelId = el.LevelId
                       WHERE el.EmployeeId = e.Employee_Id ORDER BY el.EffectiveDate DESC NULLS LAST LIMIT 1) l ON true
    WHERE a.LeaveApplication_Id = LeaveApplicationId;
END $$;

CREATE TABLE IF NOT EXISTS TA_Tbl_LeavePrivateNotes (
    NotesId             serial PRIMARY KEY,
    LeaveApplication_Id int NOT NULL,
    Status              varchar(50),
    NotesBy             int,
    Notes               text,
    AddedBy             int,
    ToMailIds           text,
    CcMailIds           text,
    TimeStamp           timestamp NOT NULL DEFAULT localtimestamp
);

CREATE OR REPLACE FUNCTION TA_SP_GetLeavePrivateNotes(LeaveApplicationId int)
RETURNS TABLE("TimeStamp" timestamp, "NotesBy" int, "Notes" text, "Status" text, "ToMailIds" text, "CcMailIds" text) LANGUAGE sql AS $$
    SELECT n.TimeStamp, n.NotesBy, n.Notes, n.Status::text, coalesce(n.ToMailIds, ''), coalesce(n.CcMailIds, '')
    FROM TA_Tbl_LeavePrivateNotes n WHERE n.LeaveApplication_Id = $1 ORDER BY n.TimeStamp, n.NotesId;
$$;

CREATE OR REPLACE FUNCTION TA_SP_UpdateLeaveApplicationPrivateNotes(LeaveApplicationId int, Status text, NotesBy int, Notes text, AddedBy int,
    ToMailIds text, CcMailIds text)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO TA_Tbl_LeavePrivateNotes (LeaveApplication_Id, Status, NotesBy, Notes, AddedBy, ToMailIds, CcMailIds)
    VALUES ($1, $2, $3, $4, $5, $6, $7);
$$;

-- The mail of a decision of the second layout (one month, or a leave across two months).
INSERT INTO TA_Tbl_EmailScripts (ScriptType, ScriptText) VALUES
    ('Forwarded Leave Application Sanction',
     '<div><p><<lblLeaveApplicationForm>></p><table><tr><td><<lblEmployeeId>></td><td><<EmployeeId>></td></tr>'
     '<tr><td><<lblEmployeeName>></td><td><<EmployeeName>></td></tr><tr><td><<lblDepartment>></td><td><<Department>></td></tr>'
     '<tr><td><<lblApplicationDate>></td><td><<ApplicationDate>></td></tr><tr><td><<lblLeaveType>></td><td><<LeaveType>></td></tr>'
     '<tr><td><<lblNumberDaysApplied>></td><td><<NumberDaysApplied>></td></tr><tr><td><<lblNoOfLeaveAvailedMonth>></td><td><<NoOfLeaveAvailedMonth>></td></tr>'
     '<tr><td><<lblStatus>></td><td><<Status>></td></tr><tr><td><<lblReason>></td><td><<Reason>></td></tr></table>'
     '<<divMailLeaveThread>><<divLeaveThread>><<divMailThread>>'
     '<font face="Arial" size="2"><a href="<<LinkData>>">Click here for approval</a></font></div>'),
    ('Forwarded CrossDate Leave Application Sanction',
     '<div><p><<lblLeaveApplicationForm>></p><table><tr><td><<lblEmployeeId>></td><td><<EmployeeId>></td></tr>'
     '<tr><td><<lblEmployeeName>></td><td><<EmployeeName>></td></tr><tr><td><<lblDepartment>></td><td><<Department>></td></tr>'
     '<tr><td><<lblApplicationDate>></td><td><<ApplicationDate>></td></tr><tr><td><<lblLeaveType>></td><td><<LeaveType>></td></tr>'
     '<tr><td><<lblNumberDaysApplied>></td><td><<NumberDaysApplied>></td></tr>'
     '<tr><td><<lblNoOfLeaveAvailedinFirstMonth>></td><td><<NoOfLeaveAvailedInFirstMonth>></td></tr>'
     '<tr><td><<lblNoOfLeaveAvailedinsecondMonth>></td><td><<NoOfLeaveAvailedinsecondMonth>></td></tr>'
     '<tr><td><<lblStatus>></td><td><<Status>></td></tr><tr><td><<lblReason>></td><td><<Reason>></td></tr></table>'
     '<<divMailLeaveThread>><<divLeaveThread>><<divMailThread>>'
     '<font face="Arial" size="2"><a href="<<LinkData>>">Click here for approval</a></font></div>')
ON CONFLICT (ScriptType) DO NOTHING;
