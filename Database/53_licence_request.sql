-- Licence request and activation (L03, Y07): the licence mail templates and the functions the
-- licence pages call beyond those of sign-in (10_Login.sql). The licence tables ship empty; only a
-- licence activation fills them.

-- Mail templates by kind of mail; <<...>> marks the values the page puts in.
CREATE TABLE IF NOT EXISTS TA_Tbl_EmailScripts (
    ScriptId   serial PRIMARY KEY,
    ScriptType varchar(100) NOT NULL UNIQUE,
    ScriptText text NOT NULL
);

INSERT INTO TA_Tbl_EmailScripts (ScriptType, ScriptText) VALUES
    ('License Request',
     '<p><<licenserequestdetails>></p><table><tr><td><<lblemployee>></td><td><<employee>></td></tr>'
     '<tr><td><<lblconcurrentusers>></td><td><<concurrentusers>></td></tr><tr><td><<lblterminals>></td><td><<terminals>></td></tr>'
     '<tr><td><<lblversion>></td><td><<version>></td></tr></table><p><<regards>><br/><<clientname>></p>'),
    ('License Request Client',
     '<p><<licenserequestusername>></p><p><<licenserequestdetails>></p><table><tr><td><<lblemployee>></td><td><<employee>></td></tr>'
     '<tr><td><<lblconcurrentusers>></td><td><<concurrentusers>></td></tr><tr><td><<lblterminals>></td><td><<terminals>></td></tr>'
     '<tr><td><<lblversion>></td><td><<version>></td></tr></table><p><<regards>><br/><<clientname>></p>'),
    ('License Activation',
     '<p><<licenserequestusername>></p><p><<licenserequestdetails>></p><table><tr><td><<lblemployee>></td><td><<employee>></td></tr>'
     '<tr><td><<lblconcurrentusers>></td><td><<concurrentusers>></td></tr><tr><td><<lblterminals>></td><td><<terminals>></td></tr>'
     '<tr><td><<lblversion>></td><td><<version>></td></tr></table><p><<regards>><br/><<clientname>></p>')
ON CONFLICT (ScriptType) DO NOTHING;

CREATE OR REPLACE FUNCTION TA_SP_GetEmailScripts(ScriptType text)
RETURNS TABLE("ScriptText" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT s.ScriptText FROM TA_Tbl_EmailScripts s WHERE s.ScriptType = TA_SP_GetEmailScripts.ScriptType;
END $$;

-- The product version (as error reports carry it) sent with a licence request.
CREATE FUNCTION TA_SP_GettingVersionNumber()
RETURNS TABLE("versionNumber" text)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT v.Version::text FROM TA_Tbl_ErrorVersion v LIMIT 1;
END $$;

-- The open (not yet activated) licence request, newest first.
CREATE FUNCTION TA_SP_SelectLicenseRequestID()
RETURNS TABLE("RequestID" bigint)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT r.RequestID FROM TA_Tbl_LicenseRequest r WHERE r.Status <> 'Activated'
    ORDER BY r.RequestDate DESC LIMIT 1;
END $$;

-- A request the licensing service accepted: it is forwarded, and its response is awaited.
CREATE FUNCTION TA_SP_InsertLicenseResponseData(RequestID bigint, MACAddress text, ResponseStatus boolean)
RETURNS void LANGUAGE plpgsql AS $$
#variable_conflict use_column
BEGIN
    INSERT INTO TA_Tbl_LicenseRequest (RequestID, MACAddress, Status, ResponseStatus)
    VALUES ($1, $2, 'Forwarded', $3)
    ON CONFLICT (RequestID) DO UPDATE SET MACAddress = EXCLUDED.MACAddress, Status = 'Forwarded',
        ResponseStatus = EXCLUDED.ResponseStatus, RequestDate = now();
END $$;

-- The requests whose response (the licence) is still to be taken up.
CREATE FUNCTION TA_SP_GettingResponseStatus()
RETURNS TABLE("RequestID" bigint)
LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY
    SELECT r.RequestID FROM TA_Tbl_LicenseRequest r WHERE r.ResponseStatus ORDER BY r.RequestDate DESC;
END $$;

-- After a licence import: no rights remain on pages the licence does not grant.
CREATE FUNCTION TA_SP_UpdateUserRightsDetails()
RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    DELETE FROM TA_Tbl_UserRights u WHERE NOT EXISTS (SELECT 1 FROM TA_Tbl_Page p WHERE p.PageId = u.PageId);
END $$;
