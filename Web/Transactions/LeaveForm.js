// The leave form's script, shared by the leave page and the calendar's leave form: the leave types of
// the kind chosen, the balance of the type chosen (or the comp-off days earned, the restricted holidays
// left) and the number of days. The page sets leaveForm.ids (what its controls' client ids have before
// their names) and leaveForm.pages (the AJAX pages' folder).
function byId(id) { return document.getElementById(id); }
function leaveField(name) { return byId(leaveForm.ids + name); }
function ajaxText(url) { var x = new XMLHttpRequest(); x.open('GET', url, false); x.send(null); return x.responseText; }
function tagValue(xml, tag) { var m = new RegExp('<' + tag + '>([^<]*)</' + tag + '>').exec(xml); return m ? m[1] : ''; }
// The days the employee has left of what is chosen, which the save compares.
function ShowRemaining(left) {
    leaveField('txtRemainingNoOfLeave').value = left;
    leaveField('hdnleaveRemaining').value = left;
}
// Leave type chosen: its id, and the balance the AJAX page gives for the employee.
function LeaveTypeChanged() {
    var ddl = leaveField('ddl_LeaveType');
    leaveField('hdnTxtLeaveTypeId').value = ddl.value;
    // A restricted holiday: the year's restricted holidays left ("left,from,to" with the holiday's dates, or Fail).
    if (leaveField('ddl_Type').value == 'Restricted Holiday') {
        var h = ajaxText(leaveForm.pages + 'AjaxRemainingNoOfHolidays.aspx?EmpId=' + leaveField('hdnEmployeeId').value + '&leaveTypeId=' + ddl.value +
            '&ApplicationYear=' + leaveField('hdnApplicationYear').value).split(',');
        ShowRemaining(h.length == 3 ? h[0] : '0');
        if (h.length == 3) { leaveField('txtFromDate').value = h[1]; leaveField('txtToDate').value = h[2]; }
        return;
    }
    // The balance of the leave type, the loss-of-pay days left, or what may be borrowed from next year.
    var page = leaveField('ddl_Type').value == 'LOP' ? 'AjaxRemainingNoOfLOPDays.aspx'
        : (leaveField('chkBorrowLeave').checked ? 'AjaxRemainingNoOfBorrowLeaves.aspx' : 'AjaxRemainingNoOfLeaves.aspx');
    var r = ajaxText(leaveForm.pages + page + '?EmpId=' + leaveField('hdnEmployeeId').value + '&leaveTypeId=' + ddl.value +
        '&LeaveFromDate=' + encodeURIComponent(leaveField('txtFromDate').value) + '&LeaveToDate=' + encodeURIComponent(leaveField('txtToDate').value) +
        '&ApplicationYear=' + leaveField('hdnApplicationYear').value);
    // None left (BorrowNotExist, or BorrowExist when next year's days may be borrowed): the balance is 0.
    ShowRemaining(/^Borrow/.test(r) ? '0' : tagValue(r, 'RemainingNoOfLeaves'));
    leaveField('hdnAvailedLeave').value = tagValue(r, 'AvailedLeave') || '0';
}
// Leave, LOP, restricted holiday or comp off chosen: the choices the employee's policy gives over the dates.
function TypeChanged() {
    var ddl = leaveField('ddl_LeaveType');
    ddl.length = 1;
    // Comp Off, which has no leave type (the save takes 0): the comp-off days earned up to the end date and not applied for.
    if (leaveField('ddl_Type').value == 'Comp Off') {
        leaveField('hdnTxtLeaveTypeId').value = '0';
        ShowRemaining(tagValue(ajaxText(leaveForm.pages + 'AjaxLeaveCompOff.aspx?leaveSource=' + encodeURIComponent('Comp Off') + '&EmpId=' +
            leaveField('hdnEmployeeId').value + '&ApplicationYearsetting=' + leaveField('hdnApplicationYear').value +
            '&ToDate=' + encodeURIComponent(leaveField('txtToDate').value)), 'CompOffDays') || '0');
        return;
    }
    var r = ajaxText(leaveForm.pages + 'AjaxLeaveOptions.aspx?leaveSource=' + encodeURIComponent(leaveField('ddl_Type').value) +
        '&EmpId=' + leaveField('hdnEmployeeId').value + '&LeaveFromDate=' + encodeURIComponent(leaveField('txtFromDate').value) +
        '&LeaveToDate=' + encodeURIComponent(leaveField('txtToDate').value) + '&ApplicationYearsetting=' + leaveField('hdnApplicationYear').value);
    var rows = r.split('<Details>');
    for (var i = 1; i < rows.length; i++) {
        var id = tagValue(rows[i], 'LeaveType_Id') || tagValue(rows[i], 'Holiday_Id');
        var text = tagValue(rows[i], 'LeaveType') || tagValue(rows[i], 'Holiday_Description');
        if (id) ddl.options[ddl.options.length] = new Option(text, id);
    }
}
function DaysChanged() { leaveField('hdnNumberofDaysApplied').value = leaveField('txt_Numberofdays').value; }
