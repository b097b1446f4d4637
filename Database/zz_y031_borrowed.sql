-- Borrowed from m019's Database/44_m019.sql (the reset-password page mails the employee through
-- it); the lead keeps one copy at merge.
CREATE OR REPLACE FUNCTION TA_SP_PassingEmpDetailsAndModuleForEmailTriggering(Module text DEFAULT NULL, EmployeeCode text DEFAULT NULL)
RETURNS TABLE("EmailId" varchar, "Subject" text, "Body" text) LANGUAGE sql AS $$
    SELECT coalesce(e.EmailId, ''), 'Password reset',
           'Dear ' || coalesce(e.Employee_FirstName, '') || ',<br/>the password of your account ' || e.Employee_Code_Id
           || ' has been reset by the administrator. Sign in and change it.'
    FROM TA_Tbl_Employee e WHERE e.Employee_Code_Id = EmployeeCode AND Module = 'ResetPassword';
$$;
