// Client script of the employee pages (add, modify, view): the page messages, the spouse and
// children rows fetched from their AJAX pages, and the hidden fields the server reads them from
// ("name,date*name,date").

function ShowOffical(message) { alert(message); }

// The rows the AJAX pages write call these on key presses and date fields; any key is let through.
function character_only(e, box) { return true; }
function number_only(e, box) { return true; }
function key_press_nokey(e) { return true; }
function DynamicDatePicker(format, id) { return true; }

function employeeGet(url, done) {
    var xhr = new XMLHttpRequest();
    xhr.open('GET', url + (url.indexOf('?') < 0 ? '?' : '&') + 'rnd=' + Math.random(), true);
    xhr.onload = function () { done(xhr.responseText); };
    xhr.send();
}

function employeeField(suffix) {
    var inputs = document.getElementsByTagName('input');
    for (var i = 0; i < inputs.length; i++) {
        if (inputs[i].id && inputs[i].id.substr(inputs[i].id.length - suffix.length) === suffix) return inputs[i];
    }
    return null;
}

function employeeRows(container, url) {
    var div = document.getElementById(container);
    if (!div) return;
    employeeGet(url, function (text) { div.innerHTML = text === 'Fail' ? '' : text; });
}

// Joins the name and date inputs (ids starting with the two prefixes) into "name,date*name,date".
function employeeCollect(namePrefix, datePrefix, hiddenSuffix) {
    var inputs = document.getElementsByTagName('input'), names = [], dates = [], rows = [];
    for (var i = 0; i < inputs.length; i++) {
        if (inputs[i].id.indexOf(namePrefix) === 0) names.push(inputs[i].value);
        if (inputs[i].id.indexOf(datePrefix) === 0) dates.push(inputs[i].value);
    }
    for (var j = 0; j < names.length; j++) {
        if (names[j] !== '') rows.push(names[j] + ',' + (dates[j] || ''));
    }
    var hidden = employeeField(hiddenSuffix);
    if (hidden) hidden.value = rows.join('*');
    return true;
}

// Add: as many empty rows as the numbers typed.
function employeeSpouseRows(box) { employeeRows('divSpouse', 'Employee_Spouse.aspx?No=' + box.value); }
function employeeChildrenRows(box) { employeeRows('divChildren', 'Employee_Children.aspx?No=' + box.value); }
function assign_hidden_spouse(x) { return employeeCollect('txt_SpName', 'txt_SpouseDOB', 'hid_Spouse'); }
function assign_hidden(x) { return employeeCollect('txt_ChName', 'txt_ChildDOB', 'hid_Children'); }

// Modify: the rows filled with what is stored.
function ajaxfunctionModify(empId) {
    var no = employeeField('txt_ChildrenNo');
    employeeRows('divChildren', 'Emp_ChildrenModify.aspx?EmpID=' + empId + '&No=' + (no ? no.value || 0 : 0));
}
function ajaxfunctionModify_spouse(empId) {
    var no = employeeField('txt_SpouseNo');
    employeeRows('divSpouse', 'Emp_SpouseModify.aspx?EmpID=' + empId + '&No=' + (no ? no.value || 0 : 0));
}
function assign_hiddenModify(x) { return employeeCollect('txt_ChName', 'txt_ChildDOB', 'hid_Children'); }
function assign_hiddenModify_spouse(x) { return employeeCollect('txt_SpName', 'txt_SpouseDOB', 'hid_Spouse'); }

// View: the stored rows as tables.
function ajaxfunctionView(empId) { employeeRows('divChildren', 'Emp_ChildrenView.aspx?EmpID=' + empId); }
function ajaxfunctionView_spouse(empId) { employeeRows('divSpouse', 'Emp_SpouseView.aspx?EmpID=' + empId); }
function ajaxLeavePolicyView(empId, noDetails, error) { employeeRows('divLeavePolicy', 'LeavePolicy_RemoteView.aspx?EmpID=' + empId); }
function ajaxLeavePolicyMod(empId, mode, error) { employeeRows('divLeavePolicy', 'LeavePolicy_RemoteView.aspx?EmpID=' + empId); }
