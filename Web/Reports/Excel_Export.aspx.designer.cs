public partial class Reports_Excel_Export
{
    protected global::System.Web.UI.WebControls.Label ACTHOLOT, ACTHRSOT, ACTOFFOT, HOLOT, HRSOT, IsSubTot_Rqurd, Modified_Spec_HolOTHrs1, Modified_Spec_HolOTHrs2, Modified_Spec_NormOTHrs1, Modified_Spec_NormOTHrs2, Modified_Spec_OffOTHrs1, Modified_Spec_OffOTHrs2, OFFOT, SPEC_HOLOT1, SPEC_HOLOT2, SPEC_NormOT1, SPEC_NormOT2, SPEC_OffOT1, SPEC_OffOT2, lblSH, lblSHmodified, lblfood, lblfoodModified, lblmeal, lblmealModified, lblshift, lblshiftModified;
}
