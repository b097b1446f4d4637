// Stand-in for the AjaxControlToolkit extenders and ToolkitScriptManager (not served by any registry).
// Each extender renders nothing itself; it emits a startup script (through the ScriptManager, so that
// partial postbacks run it too) that attaches its behaviour, from Toolkit.js, to the target control.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>Common base: the control being extended and the client behaviour's id.</summary>
    public abstract class ExtenderControlBase : Control
    {
        static string library;

        public string TargetControlID { get => (string)ViewState["TargetControlID"] ?? ""; set => ViewState["TargetControlID"] = value; }

        /// <summary>Id under which the client behaviour is found with $find(id) or ActStub.find(id).</summary>
        public string BehaviorID { get => (string)ViewState["BehaviorID"] ?? ClientID; set => ViewState["BehaviorID"] = value; }

        public bool Enabled { get => (bool?)ViewState["Enabled"] ?? true; set => ViewState["Enabled"] = value; }

        /// <summary>The control with the given ID, looked for in each naming container outward.</summary>
        protected Control FindNear(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            for (Control nc = NamingContainer; nc != null; nc = nc.NamingContainer)
            {
                Control c = nc.FindControl(id);
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>The client id of the control with the given ID, or the ID itself when it is no server control.</summary>
        protected string ClientIdOf(string id) => string.IsNullOrEmpty(id) ? "" : FindNear(id)?.ClientID ?? id;

        /// <summary>The Toolkit.js function that attaches the behaviour, and its options.</summary>
        protected abstract string ClientFunction { get; }
        protected abstract Dictionary<string, object> ClientOptions();

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!Enabled || Page == null) return;
            if (library == null)
                using (var reader = new StreamReader(typeof(ExtenderControlBase).Assembly.GetManifestResourceStream("AjaxControlToolkit.Toolkit.js")))
                    library = reader.ReadToEnd();
            Dictionary<string, object> options = ClientOptions();
            options["id"] = BehaviorID;
            options["target"] = ClientIdOf(TargetControlID);
            // On a line of its own: the startup scripts are written one after another, and a page's own
            // script before it may end without a semicolon (alert('...')).
            string script = "\nActStub." + ClientFunction + "(" + new JavaScriptSerializer().Serialize(options) + ");";
            if (ScriptManager.GetCurrent(Page) != null)
            {
                ScriptManager.RegisterClientScriptBlock(Page, typeof(ExtenderControlBase), "ActStub", library, true);
                ScriptManager.RegisterStartupScript(Page, typeof(ExtenderControlBase), "ActStub:" + UniqueID, script, true);
            }
            else
            {
                Page.ClientScript.RegisterClientScriptBlock(typeof(ExtenderControlBase), "ActStub", library, true);
                Page.ClientScript.RegisterStartupScript(typeof(ExtenderControlBase), "ActStub:" + UniqueID, script, true);
            }
        }

        protected override void Render(HtmlTextWriter writer) { }
    }

    /// <summary>Shows PopupControlID as a modal pop-up when the target is clicked, or when Show() was called.</summary>
    public class ModalPopupExtender : ExtenderControlBase
    {
        bool shown;

        public string PopupControlID { get => (string)ViewState["PopupControlID"] ?? ""; set => ViewState["PopupControlID"] = value; }
        public string BackgroundCssClass { get => (string)ViewState["BackgroundCssClass"] ?? ""; set => ViewState["BackgroundCssClass"] = value; }
        public string OkControlID { get => (string)ViewState["OkControlID"] ?? ""; set => ViewState["OkControlID"] = value; }
        public string CancelControlID { get => (string)ViewState["CancelControlID"] ?? ""; set => ViewState["CancelControlID"] = value; }
        public string OnOkScript { get => (string)ViewState["OnOkScript"] ?? ""; set => ViewState["OnOkScript"] = value; }
        public string OnCancelScript { get => (string)ViewState["OnCancelScript"] ?? ""; set => ViewState["OnCancelScript"] = value; }

        /// <summary>Shows the pop-up on the page this request renders.</summary>
        public void Show() { shown = true; }

        /// <summary>Hides the pop-up on the page this request renders.</summary>
        public void Hide() { shown = false; }

        protected override string ClientFunction => "modal";

        protected override Dictionary<string, object> ClientOptions() => new Dictionary<string, object>
        {
            ["popup"] = ClientIdOf(PopupControlID), ["bg"] = BackgroundCssClass, ["ok"] = ClientIdOf(OkControlID),
            ["cancel"] = ClientIdOf(CancelControlID), ["onOk"] = OnOkScript, ["onCancel"] = OnCancelScript, ["show"] = shown,
        };

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Control popup = FindNear(PopupControlID);
            CssStyleCollection style = (popup as WebControl)?.Style ?? (popup as HtmlControl)?.Style;
            if (style == null) return;
            if (shown) style.Remove("display");
            else style["display"] = "none";
        }
    }

    /// <summary>Offers completions for the typed prefix from a web service or page method returning string[].</summary>
    public class AutoCompleteExtender : ExtenderControlBase
    {
        /// <summary>Path of the .asmx service; empty for a page method of the current page.</summary>
        public string ServicePath { get => (string)ViewState["ServicePath"] ?? ""; set => ViewState["ServicePath"] = value; }
        public string ServiceMethod { get => (string)ViewState["ServiceMethod"] ?? ""; set => ViewState["ServiceMethod"] = value; }
        public int MinimumPrefixLength { get => (int?)ViewState["MinimumPrefixLength"] ?? 3; set => ViewState["MinimumPrefixLength"] = value; }
        public int CompletionSetCount { get => (int?)ViewState["CompletionSetCount"] ?? 10; set => ViewState["CompletionSetCount"] = value; }
        /// <summary>Milliseconds to wait after a key before asking.</summary>
        public int CompletionInterval { get => (int?)ViewState["CompletionInterval"] ?? 1000; set => ViewState["CompletionInterval"] = value; }
        public bool EnableCaching { get => (bool?)ViewState["EnableCaching"] ?? true; set => ViewState["EnableCaching"] = value; }
        public bool FirstRowSelected { get => (bool?)ViewState["FirstRowSelected"] ?? false; set => ViewState["FirstRowSelected"] = value; }
        public string ContextKey { get => (string)ViewState["ContextKey"] ?? ""; set => ViewState["ContextKey"] = value; }
        public bool UseContextKey { get => (bool?)ViewState["UseContextKey"] ?? false; set => ViewState["UseContextKey"] = value; }
        public string CompletionListCssClass { get => (string)ViewState["CompletionListCssClass"] ?? ""; set => ViewState["CompletionListCssClass"] = value; }
        public string CompletionListItemCssClass { get => (string)ViewState["CompletionListItemCssClass"] ?? ""; set => ViewState["CompletionListItemCssClass"] = value; }
        public string CompletionListHighlightedItemCssClass { get => (string)ViewState["CompletionListHighlightedItemCssClass"] ?? ""; set => ViewState["CompletionListHighlightedItemCssClass"] = value; }
        /// <summary>Name of a client function(sender, args) called with the picked item (args.get_text(), args.get_value()).</summary>
        public string OnClientItemSelected { get => (string)ViewState["OnClientItemSelected"] ?? ""; set => ViewState["OnClientItemSelected"] = value; }

        protected override string ClientFunction => "autoComplete";

        protected override Dictionary<string, object> ClientOptions() => new Dictionary<string, object>
        {
            ["path"] = ServicePath.Length > 0 ? ResolveClientUrl(ServicePath) : "", ["method"] = ServiceMethod,
            ["min"] = MinimumPrefixLength, ["count"] = CompletionSetCount, ["interval"] = CompletionInterval,
            ["cache"] = EnableCaching, ["first"] = FirstRowSelected, ["useContext"] = UseContextKey, ["context"] = ContextKey,
            ["listCss"] = CompletionListCssClass, ["itemCss"] = CompletionListItemCssClass,
            ["highlightCss"] = CompletionListHighlightedItemCssClass, ["selected"] = OnClientItemSelected,
        };

        /// <summary>An item with a text and a separate value, for a service method to return.</summary>
        public static string CreateAutoCompleteItem(string text, string value) =>
            new JavaScriptSerializer().Serialize(new Dictionary<string, string> { ["First"] = text, ["Second"] = value });
    }

    public enum MaskedEditType { None, Date, Number, Time, DateTime }

    /// <summary>Lets the target take only characters that fit its Mask (9 digit, L letter, $ letter or space, A/N letter or digit, C/? any; others literal).</summary>
    public class MaskedEditExtender : ExtenderControlBase
    {
        public string Mask { get => (string)ViewState["Mask"] ?? ""; set => ViewState["Mask"] = value; }
        public MaskedEditType MaskType { get => (MaskedEditType?)ViewState["MaskType"] ?? MaskedEditType.None; set => ViewState["MaskType"] = value; }

        protected override string ClientFunction => "mask";

        protected override Dictionary<string, object> ClientOptions() => new Dictionary<string, object> { ["mask"] = Mask };
    }

    /// <summary>Opens a month calendar under the target (or on PopupButtonID) and writes the picked date in Format.</summary>
    public class CalendarExtender : ExtenderControlBase
    {
        /// <summary>Date format with d, dd, M, MM, MMM, MMMM, yy, yyyy; "d" is the culture's short date.</summary>
        public string Format { get => (string)ViewState["Format"] ?? "d"; set => ViewState["Format"] = value; }
        public string PopupButtonID { get => (string)ViewState["PopupButtonID"] ?? ""; set => ViewState["PopupButtonID"] = value; }

        protected override string ClientFunction => "calendar";

        protected override Dictionary<string, object> ClientOptions()
        {
            DateTimeFormatInfo f = CultureInfo.CurrentCulture.DateTimeFormat;
            return new Dictionary<string, object>
            {
                ["format"] = Format == "d" ? f.ShortDatePattern : Format, ["button"] = ClientIdOf(PopupButtonID),
                ["months"] = f.AbbreviatedMonthNames, ["monthNames"] = f.MonthNames,
            };
        }
    }

    /// <summary>The toolkit's script manager: a ScriptManager.</summary>
    public class ToolkitScriptManager : ScriptManager
    {
    }
}
