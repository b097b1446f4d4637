using System;
using System.Collections;
using System.Data;
using DataAccessLayer;

/// <summary>
/// Additional weekly offs: the organisation entries of one (read by the holiday level tree).
/// </summary>
public partial class AddlWeekOffEventData
{
    DataAccess objDataAccess = new DataAccess();

    /// <summary>The organisation entries of an additional weekly off, comma-separated: LevelId.</summary>
    public DataSet SelectAdditionalWeekOffLevelRights(int addWeekOffId)
    {
        Hashtable param = new Hashtable();
        param.Add("@AddWeekOffId", addWeekOffId);
        return objDataAccess.GetStoredProcCommand("TA_SP_SelectAdditionalWeekOffLevelRights", param);
    }
}
