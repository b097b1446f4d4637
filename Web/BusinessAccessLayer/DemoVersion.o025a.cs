using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// The licence check of the year-setting page (the owner's file folds it in).
/// </summary>
public partial class DemoVersion
{
    /// <summary>True while the demo's single year setting has not been made yet.</summary>
    public bool DVCheckYearSetting()
    {
        return objDataAccess.ExecuteScaler("TA_SP_DVCheckYearSetting") == 1;
    }
}
