-- Test data of the conveyance-allowance pages (rights checked on 317, 319 and 26) and the
-- transport pages (rights on 12, licence on 230 and 231) among the licensed pages (what a licence
-- activation writes), full rights for SuperAdmin and Admin, a designation and a reporting person for the employee-name lookup, states and cities.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES
    (319, 'Conveyance_policy', '../Masters/TA_UI_Master_ConveyanceAllowanceList.aspx', 5, 5),
    (317, 'Menu_LoanEntry', '', -1, 0),
    (26, 'Menu_PFESIEntry', '', -1, 0),
    (12, 'Masters_Transportation_Transportatipn', '../Masters/TA_UI_MasterTransportationMappingMain.aspx', 4, 5),
    (230, 'Masters_Transportation_Vehicle_Master', '../Masters/TA_UI_MasterTransportationVehicleList.aspx', 12, 1),
    (231, 'Masters_Transportation_Route_Master', '../Masters/TA_UI_MasterTransportationRouteList.aspx', 12, 2)
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
    SELECT g.groupId, p.PageId, 1, 1, 1, 1 FROM TA_Tbl_Usergroup g CROSS JOIN (VALUES (319), (317), (26), (12), (230), (231)) p(PageId)
    WHERE g.groupName IN ('SuperAdmin', 'Admin')
    ON CONFLICT DO NOTHING;

INSERT INTO TA_Tbl_Designation (TitleName) VALUES ('Storekeeper');
INSERT INTO TA_Tbl_Employee (Employee_Code_Id, Employee_FirstName, Employee_LastName, UserGroup_Id, Designation_Id, Reporting_To)
    SELECT 'E2901', 'Meena', 'Iyer', 3, d.TitleId, (SELECT e.Employee_Id FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'E1002')
    FROM TA_Tbl_Designation d WHERE d.TitleName = 'Storekeeper';
INSERT INTO TA_Tbl_EmployeeLevel (EmployeeId, LevelId, EffectiveDate)
    SELECT e.Employee_Id, 103, '2020-01-01' FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = 'E2901';
INSERT INTO TA_Tbl_LeaveSuccessiveDays (LevelId, SuccessiveDays) VALUES (103, 4);

INSERT INTO TA_Tbl_State (CountryId, Title) VALUES (7, 'Kerala'), (7, 'Goa');
INSERT INTO TA_Tbl_City (StateId, Title) SELECT s.ID, 'Kochi' FROM TA_Tbl_State s WHERE s.Title = 'Kerala';
UPDATE TA_Tbl_Employee SET Mobile_Number = '+15550102901' WHERE Employee_Code_Id = 'E2901';
