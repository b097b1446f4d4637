namespace TA_Web
{
    /// <summary>The common helpers under the namespace the approval-status page names them by.</summary>
    public class cls_Common : global::cls_Common
    {
    }
}
