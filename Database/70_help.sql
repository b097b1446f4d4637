-- H01 help: the topics of the help page (Help/Help.aspx), in their order.
CREATE TABLE TA_Tbl_Help (
    HelpId  serial PRIMARY KEY,
    Title   varchar(500) NOT NULL,
    Content text NOT NULL,
    OrderBy int NOT NULL DEFAULT 0
);

CREATE FUNCTION TA_SP_SelectHelpContent()
RETURNS TABLE("Title" varchar, "Content" text)
LANGUAGE sql AS $$
    SELECT h.Title, h.Content FROM TA_Tbl_Help h ORDER BY h.OrderBy, h.HelpId;
$$;
