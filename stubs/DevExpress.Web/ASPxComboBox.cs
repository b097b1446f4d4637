// Stand-in for DevExpress.Web.ASPxComboBox (DevExpress ASP.NET WebForms, not served by any registry):
// a drop-down list whose items come from Items or from a data source through TextField/ValueField.
using System.Web.UI.WebControls;

namespace DevExpress.Web
{
    public class ASPxComboBox : DropDownList
    {
        /// <summary>The value of the selected item; setting it selects the item with that value.</summary>
        public object Value
        {
            get => SelectedIndex < 0 ? null : SelectedValue;
            set => SelectedValue = value == null ? null : value.ToString();
        }

        /// <summary>The text of the selected item; setting it selects the item with that text.</summary>
        public override string Text
        {
            get => SelectedItem?.Text ?? "";
            set => SelectedIndex = Items.IndexOf(Items.FindByText(value));
        }

        public string TextField { get => DataTextField; set => DataTextField = value; }
        public string ValueField { get => DataValueField; set => DataValueField = value; }
    }
}
