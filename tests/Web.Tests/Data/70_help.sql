-- H01: the help menu entry (licensed page 1700; the page marks the entry Menu_help) with its rights, and two help topics.
INSERT INTO TA_Tbl_Page (PageId, displayName, path, ParentId, OrderBy) VALUES (1700, 'Menu_help', '../Help/Help.aspx', 0, 90);
INSERT INTO TA_Tbl_UserRights (groupId, PageId, viewPrv, addPrv, modifyPrv, deletePrv)
SELECT g.groupId, 1700, 1, 0, 0, 0 FROM TA_Tbl_Usergroup g;
INSERT INTO TA_Tbl_Help (Title, Content, OrderBy) VALUES
    ('Applying for leave', 'Open <b>Transactions</b>, then Leave Application.', 2),
    ('Signing in', 'Enter your employee code and password.', 1);
