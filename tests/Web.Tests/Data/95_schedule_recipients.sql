-- M31 (EmailScheduleRecipientsTests): employees an e-mail schedule can go to; M31X, no longer active, is not offered.
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Employee_Status) VALUES
    ('M31A', 'Mara', 'Amsel', 'm31a@localhost', 3, 'Active'), ('M31B', 'Milo', 'Brandt', 'm31b@localhost', 3, 'Active'),
    ('M31C', 'Mina', 'Cole', 'm31c@localhost', 3, 'Active'), ('M31X', 'Max', 'Exton', 'm31x@localhost', 3, 'InActive');
