/// <summary>
/// The actions a page asks of a master's check procedure.
/// </summary>
public static class ProcedureExecute
{
    /// <summary>Add, modify, or restore; the value is what the procedure receives.</summary>
    public enum Action
    {
        Insert = 0,
        Modify = 1,
        Restore = 2
    }
}
