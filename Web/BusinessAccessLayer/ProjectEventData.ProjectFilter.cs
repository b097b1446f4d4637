using System;
using System.Collections;
using System.Data;

public partial class ProjectEventData
{
    /// <summary>The live projects open for timesheets: Project_Id, Project_Name.</summary>
    public DataSet FillProjectFilter()
    {
        return objDataAccess.GetStoredProcCommand("TA_SP_FillProjectFilter", new Hashtable());
    }
}
