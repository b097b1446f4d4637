-- Borrowed from branch y031 (Database/52_y031.sql) for the API list page of o025b: the lead drops this
-- copy at merge.
CREATE OR REPLACE FUNCTION TA_SP_GetActiveLanguageDetails()
RETURNS TABLE("Language_Id" int, "Resource_File_Name" varchar) LANGUAGE sql AS $$
    SELECT l.Language_Id, l.Resource_File_Name FROM TA_Tbl_Language l WHERE l.IsActive = 1 ORDER BY l.Language_Id LIMIT 1;
$$;
