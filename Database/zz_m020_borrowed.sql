-- Borrowed from the employee master (m019, Database/44_m019.sql) until it lands: the states of a
-- country, which the city pages of m020 list.
CREATE OR REPLACE FUNCTION TA_SP_SelectStates(Country int)
RETURNS TABLE("ID" int, "Title" varchar) LANGUAGE sql AS $$
    SELECT s.ID, s.Title FROM TA_Tbl_State s WHERE s.CountryId = Country AND s.IsDeleted = 0 ORDER BY s.Title;
$$;
