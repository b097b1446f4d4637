/*
 * Runs a leave-application chat as a page method that handles one user message per call. The
 * "Step" value in session records where the conversation stands. Each branch keys on that step, or
 * on a few fixed commands, stores the user's answer in session (leave type, start date, end date),
 * moves Step forward and returns an HTML reply. Replies must arrive in order within one session.
 * An empty message, a greeting or a missing Step resets the session and starts over.
 */
using System;
using System.Web;
using System.Web.Services;

public partial class ChatBot_ChatBotService : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    [WebMethod(EnableSession = true)]
    public static string HandleChat(string message)
    {
        // Lowercasing lets "Yes", "HELLO" or "Leave" match the lowercase literals below.
        message = message.Trim().ToLower();
        // A new or cleared session has no "Step", so Convert.ToString yields an empty string,
        // which falls into the greeting branch.
        string step = Convert.ToString(HttpContext.Current.Session["Step"]);

        // Greet
        if (string.IsNullOrEmpty(message) || message == "hi" || message == "hello" || string.IsNullOrEmpty(step))
        {
            // Clearing drops any leave type and dates left over from an earlier request.
            HttpContext.Current.Session.Clear();
            HttpContext.Current.Session["Step"] = "Greeted";
            // While Step is "Greeted", the Exception and Attendance buttons send commands that no
            // branch below matches, so they get the closing "didn't quite get that" reply.
            return "👋 Hi, what can I help you with today?<br/><br/>\r\n                <button onclick=\"sendBotCommand('leave')\" style='margin:4px;'>📝 Leave</button>\r\n                <button onclick=\"sendBotCommand('exception')\" style='margin:4px;'>⚠️ Exception</button>\r\n                <button onclick=\"sendBotCommand('attendance')\" style='margin:4px;'>📊 Attendance</button>";
        }
        // This check runs before any step check, so "leave" restarts the flow from whatever step
        // the session is in.
        if (message == "leave")
        {
            HttpContext.Current.Session["Step"] = "ChooseLeaveType";
            return "Great! Let’s apply for your leave.<br/>Please choose the type of leave:<br/>1. Casual Leave<br/>2. Sick Leave<br/>3. Earned Leave<br/>4. Comp-off";
        }

        // ChooseLeaveType
        if (step == "ChooseLeaveType")
        {
            string leaveType = null;
            // Any input other than "1" to "4" leaves leaveType null, so Step stays put and the
            // user is asked again.
            switch (message)
            {
                case "1": leaveType = "Casual"; break;
                case "2": leaveType = "Sick"; break;
                case "3": leaveType = "Earned"; break;
                case "4": leaveType = "Comp-off"; break;
            }
            if (leaveType != null)
            {
                HttpContext.Current.Session["LeaveType"] = leaveType;
                HttpContext.Current.Session["Step"] = "AskStartDate";
                return $"Okay, {leaveType} Leave it is. 🟢<br/>When do you want to start your leave? (e.g., 2025-04-25)";
            }
            return "Please select a valid leave type (1-4).";
        }

        // Ask for start date
        if (step == "AskStartDate")
        {
            // The raw text is stored unchecked here and is only validated once the end date
            // arrives.
            HttpContext.Current.Session["StartDate"] = message;
            HttpContext.Current.Session["Step"] = "AskEndDate";
            return "And when will your leave end? (e.g., 2025-04-27)";
        }

        // Ask for end date
        if (step == "AskEndDate")
        {
            HttpContext.Current.Session["EndDate"] = message;
            // Step is set to ConfirmDetails before the dates are validated, so the failure path
            // below must reset it.
            HttpContext.Current.Session["Step"] = "ConfirmDetails";
            string type = HttpContext.Current.Session["LeaveType"].ToString();
            string start = HttpContext.Current.Session["StartDate"].ToString();
            string end = HttpContext.Current.Session["EndDate"].ToString();
            // Unreadable dates, or an end before the start, send the user back to the start date.
            // Days counts both ends, so 2025-04-25 to 2025-04-27 gives 3.
            DateTime startDate, endDate;
            if (!DateTime.TryParse(start, out startDate) || !DateTime.TryParse(end, out endDate) || endDate.Date < startDate.Date)
            {
                // The bad StartDate and EndDate values stay in session until the next two answers
                // overwrite them.
                HttpContext.Current.Session["Step"] = "AskStartDate";
                return "Those dates could not be used. When do you want to start your leave? (e.g., 2025-04-25)";
            }
            int days = (endDate.Date - startDate.Date).Days + 1;
            // The dates are raw user text, so they are HTML-encoded before going into the reply.
            // The leave type comes only from the fixed switch above.
            return $"You're applying for {type} Leave from {HttpUtility.HtmlEncode(start)} to {HttpUtility.HtmlEncode(end)} ({days} days).<br/>Let me check your balance... 🔍";
        }

        // Confirm details (check balance)
        if (step == "ConfirmDetails")
        {
            // The content of this message is ignored: whatever the user types after the summary
            // advances the flow.
            HttpContext.Current.Session["Step"] = "AwaitConfirmation";
            // Simulate leave balance (for demo)
            return "✅ You have 5 days of Casual Leave available.<br/>Would you like me to submit your request?<br/>Type Yes to confirm or No to cancel.";
        }

        // Await confirmation
        if (step == "AwaitConfirmation")
        {
            if (message == "yes")
            {
                string leaveType = HttpContext.Current.Session["LeaveType"].ToString();
                string start = HttpContext.Current.Session["StartDate"].ToString();
                string end = HttpContext.Current.Session["EndDate"].ToString();
                HttpContext.Current.Session["Step"] = "AfterSubmission";
                return $"🎉 {{result}}<br/>🗓️ Leave Type: {leaveType}<br/>📅 Dates: {HttpUtility.HtmlEncode(start)} – {HttpUtility.HtmlEncode(end)}<br/>📌 Status: Pending Approval<br/>🆔 Reference No: LREQ1023<br/>Would you like to do anything else?<br/>1. Apply another leave<br/>2. Check leave balance<br/>3. Exit";
            }
            else if (message == "no")
            {
                // With the session cleared, the next message finds no Step and is greeted afresh.
                HttpContext.Current.Session.Clear();
                return "❌ Leave request cancelled. Type 'hi' to start again.";
            }
            return "Please type Yes to confirm or No to cancel.";
        }

        // After submission
        if (step == "AfterSubmission")
        {
            switch (message)
            {
                case "1":
                    // The session is kept, and the old type and dates are overwritten as the new
                    // request proceeds.
                    HttpContext.Current.Session["Step"] = "ChooseLeaveType";
                    return "Great! Let’s apply for your leave.<br/>Please choose the type of leave:<br/>1. Casual Leave<br/>2. Sick Leave<br/>3. Earned Leave<br/>4. Comp-off";
                case "2":
                    // Clearing here means the next message starts at the greeting.
                    HttpContext.Current.Session.Clear();
                    return "🔢 You have 5 CL, 3 SL, and 2 EL remaining. Type 'hi' to start again.";
                case "3":
                    HttpContext.Current.Session.Clear();
                    return "👋 Thanks for using the Leave Bot! Have a great day! 🌞";
                default:
                    // Step stays at AfterSubmission, so the user can simply retry.
                    return "Please choose a valid option: 1, 2, or 3.";
            }
        }

        // Default
        return "🤖 I didn’t quite get that. Please type 'hi' to start a new leave request.";
    }
}
