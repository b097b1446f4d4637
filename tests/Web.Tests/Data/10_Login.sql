-- Sign-in test data: two more user groups and four more users beside Database's SuperAdmin admin /
-- admin@123 (passwords are Base64 of MD5, as Index hashes them): E1001 / emp@1001 (English chosen), E1002 / emp@1002,
-- E1003 / emp@1003 (forgot-password test), E1004 / emp@1004 (account-lock test).
INSERT INTO TA_Tbl_Usergroup (groupId, groupName, hasSpecialRights, ReportsBasedOn, IndividualUsers) VALUES
    (2, 'Admin', 1, 'False', 0),
    (3, 'Employee', 0, 'True', 1);
SELECT setval(pg_get_serial_sequence('ta_tbl_usergroup', 'groupid'), 3);

INSERT INTO TA_Tbl_Employee (Employee_Id, Employee_Code_Id, Employee_FirstName, Employee_LastName, EmailId, UserGroup_Id, Password) VALUES
    (2, 'E1001', 'Asha', 'Rao', 'e1001@localhost', 3, 'UKnXW1ei6YA/mjpGDUEmkg=='),
    (3, 'E1002', 'Omar', 'Haddad', 'e1002@localhost', 2, 'WLU5ykLgtN7TTEvgX42jww=='),
    (4, 'E1003', 'Lena', 'Berg', 'e1003@localhost', 3, 'cGGgrdFfDuOtjLpVghWtNQ=='),
    (5, 'E1004', 'Ravi', 'Nair', 'e1004@localhost', 3, 'Bvy2pjCM/QW2J3/r/oedvw==');
SELECT setval(pg_get_serial_sequence('ta_tbl_employee', 'employee_id'), 5);

INSERT INTO TA_Tbl_EmployeeLingual (Employee_Id, Language_Id)
    SELECT 2, Language_Id FROM TA_Tbl_Language WHERE Resource_File_Name = 'resource_en';
