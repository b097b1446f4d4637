using System.Data;

public partial class cls_Common
{
    /// <summary>
    /// The help topics in their order: column 0 the title, column 1 the answer (HTML).
    /// </summary>
    public DataSet GetHelpContent()
    {
        return objDataAccess.ExecuteDataSet("TA_SP_SelectHelpContent");
    }
}
