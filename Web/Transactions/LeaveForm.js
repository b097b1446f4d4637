// The leave form's script, shared by the leave page and the calendar's leave form: the leave types of
// the kind chosen, the balance of the type chosen and the number of days. The page sets leaveForm.ids
// (what its controls' client ids have before their names) and leaveForm.pages (the AJAX pages' folder).
function byId(id) { return document.getElementById(id); }
function leaveField(name) { return byId(leaveForm.ids + name); }
function ajaxText(url) { var x = new XMLHttpRequest(); x.open('GET', url, false); x.send(null); return x.responseText; }
function tagValue(xml, tag) { var m = new RegExp('<' + tag + '>([^<]*)</' + tag + '>').exec(xml); return m ? m[1] : ''; }
// Leave type chosen: its id, and the balance the AJAX page gives for the employee.
function LeaveTypeChanged() {
    var ddl = leaveField('ddl_LeaveType');
    leaveField('hdnTxtLeaveTypeId').value = ddl.value;
    // The balance of the leave type, the loss-of-pay days left, or what may be borrowed from next year.
    var page = leaveField('ddl_Type').value == 'LOP' ? 'AjaxRemainingNoOfLOPDays.aspx'
        : (leaveField('chkBorrowLeave').checked ? 'AjaxRemainingNoOfBorrowLeaves.aspx' : 'AjaxRemainingNoOfLeaves.aspx');
    var r = ajaxText(leaveForm.pages + page + '?EmpId=' + leaveField('hdnEmployeeId').value + '&leaveTypeId=' + ddl.value +
        '&LeaveFromDate=' + encodeURIComponent(leaveField('txtFromDate').value) + '&LeaveToDate=' + encodeURIComponent(leaveField('txtToDate').value) +
        '&ApplicationYear=' + leaveField('hdnApplicationYear').value);
    // None left (BorrowNotExist, or BorrowExist when next year's days may be borrowed): the balance is 0.
    var left = /^Borrow/.test(r) ? '0' : tagValue(r, 'RemainingNoOfLeaves');
    leaveField('txtRemainingNoOfLeave').value = left;
    leaveField('hdnleaveRemaining').value = left;
    leaveField('hdnAvailedLeave').value = tagValue(r, 'AvailedLeave') || '0';
}
// Leave, LOP or restricted holiday chosen: the choices the employee's policy gives over the dates.
function TypeChanged() {
    var ddl = leaveField('ddl_LeaveType');
    var r = ajaxText(leaveForm.pages + 'AjaxLeaveOptions.aspx?leaveSource=' + encodeURIComponent(leaveField('ddl_Type').value) +
        '&EmpId=' + leaveField('hdnEmployeeId').value + '&LeaveFromDate=' + encodeURIComponent(leaveField('txtFromDate').value) +
        '&LeaveToDate=' + encodeURIComponent(leaveField('txtToDate').value) + '&ApplicationYearsetting=' + leaveField('hdnApplicationYear').value);
    ddl.length = 1;
    var rows = r.split('<Details>');
    for (var i = 1; i < rows.length; i++) {
        var id = tagValue(rows[i], 'LeaveType_Id') || tagValue(rows[i], 'Holiday_Id');
        var text = tagValue(rows[i], 'LeaveType') || tagValue(rows[i], 'Holiday_Description');
        if (id) ddl.options[ddl.options.length] = new Option(text, id);
    }
}
function DaysChanged() { leaveField('hdnNumberofDaysApplied').value = leaveField('txt_Numberofdays').value; }
