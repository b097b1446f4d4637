// Stand-in for DevExpress ASPxGridView (not served by any registry): the search panel's filter
// text, which the labour monthly attendance report clears when it binds new rows. The stand-in
// grid has no search panel; the text is kept in view state.
namespace DevExpress.Web
{
    public partial class ASPxGridView
    {
        public string SearchPanelFilter
        {
            get => (string)ViewState["SearchPanelFilter"] ?? "";
            set => ViewState["SearchPanelFilter"] = value;
        }
    }
}
