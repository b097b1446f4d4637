using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

public partial class ShiftSettingsEventData
{
    /// <summary>
    /// The shift settings of a company; the flexi pages read IsFlexible and FlexibleFlag (1: the whole company,
    /// 2: chosen employees). No row when none are set.
    /// </summary>
    public DataSet GetShiftSettingsByComId(int companyId)
    {
        Hashtable param = new Hashtable();
        param.Add("@CompanyId", companyId);
        return objDataAccess.GetStoredProcCommand("TA_SP_GetShiftSettingsByComId", param);
    }
}
