-- BORROWED (helper m004, shifts and holidays): the least of other jobs' tables that the holiday
-- pages read, until their owners' module files define them; the lead reconciles and drops this
-- file at merge. Each is created only when no module file has made it.


