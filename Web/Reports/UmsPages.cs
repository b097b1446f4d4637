/// <summary>
/// Page ids the report pages pass to CheckPages (the licensed page row of TA_Tbl_Page): Report is
/// the Reports menu entry.
/// </summary>
public static class UmsPages
{
    public const int Report = 3;
}
