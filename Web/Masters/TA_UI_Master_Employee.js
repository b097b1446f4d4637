// Client script of the employee pages (add, modify, view): the page messages, the spouse and
// children rows fetched from their AJAX pages, and the hidden fields the server reads them from
// ("name,date*name,date"); the leave policy rows ("from,to,policyId*..."), the card and e-mail checks;
// the designation, reporting person and leave sanctioning authority lists (AuthorityRemote).

function ShowOffical(message) { alert(message); }

// The rows the AJAX pages write call these on key presses and date fields; any key is let through.
function character_only(e, box) { return true; }
function number_only(e, box) { return true; }
function key_press_nokey(e) { return true; }
function DynamicDatePicker(format, id) { return true; }

function employeeGet(url, done) {
    var xhr = new XMLHttpRequest();
    xhr.open('GET', url + (url.indexOf('?') < 0 ? '?' : '&') + 'rnd=' + Math.random(), true);
    // A page that failed answers through a redirect to the error page: no answer of its own (status 0).
    xhr.onload = function () { done(xhr.responseText, xhr.responseURL.indexOf(url.split('?')[0]) < 0 ? 0 : xhr.status); };
    xhr.send();
}

// The page's control whose (generated) id ends with the server id.
function employeeField(suffix) { return document.querySelector('[id$="' + suffix + '"]'); }

// Remembers the designation in the session (AuthorityRemote) and lists who may be the
// reporting person and the leave sanctioning authority.
function designationChanged(ddl) {
    var xhr = new XMLHttpRequest();
    xhr.open('GET', 'AuthorityRemote.aspx?ID=' + ddl.value + '&emp=1&rnd=' + Math.random(), true);
    xhr.onload = function () {
        var lists = [employeeField('ddl_ReportingTo'), employeeField('ddl_LeaveSancAuthority')];
        var rows = xhr.responseXML ? xhr.responseXML.getElementsByTagName('Table') : [];
        for (var l = 0; l < lists.length; l++) {
            lists[l].options.length = 1;
            for (var i = 0; i < rows.length; i++) {
                var id = rows[i].getElementsByTagName('Employee_Id')[0].textContent;
                var name = rows[i].getElementsByTagName('Employee_FirstName')[0].textContent;
                lists[l].options.add(new Option(name, id));
            }
        }
    };
    xhr.send();
}
// Remembers the reporting person (2) or the leave sanctioning authority (3) in the session.
function authorityChanged(ddl, kind) {
    var xhr = new XMLHttpRequest();
    xhr.open('GET', 'AuthorityRemote.aspx?ID=' + ddl.value + '&emp=' + kind + '&rnd=' + Math.random(), true);
    xhr.send();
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

// The texts the pages' startup script hands over, kept by the call's name in its arguments' order.
// SetAlertMessages: 11 enter a valid e-mail id, 14 select the date of joining, 41 select a leave
// policy, 45 card number exists. SetAlert_LeavePolicy: 1 duration empty, 3 invalid date, 4 start
// before the date of joining, 5 policy date exists, 6 fill start and end date, 7/8 no details or
// error from the policy's days (EmpLeave_Remote), 9/10 from the policy rows. Alert_LookUp: 0 the
// error of a lookup. The modify page hands SetAlert_LeavePolicy a 14th: the policy can't be deleted.
var employeeTexts = {};
function employeeKeep(name, args) { employeeTexts[name] = Array.prototype.slice.call(args); }
function employeeText(name, i) { return (employeeTexts[name] || [])[i] || ''; }
function SetAlertMessages() { employeeKeep('messages', arguments); }
function SetAlertCheckDate() { employeeKeep('dates', arguments); }
function MaxLengthh() { employeeKeep('maxLength', arguments); }
function ChMaxLengthh() { employeeKeep('maxLength250', arguments); }
function SetAlert_AjaxChild() { employeeKeep('children', arguments); }
function SetAlert_AjaxSpouse() { employeeKeep('spouse', arguments); }
function SetAlert_LeavePolicy() { employeeKeep('policy', arguments); }
function Alert_LookUp() { employeeKeep('lookup', arguments); }

// The addresses hold 500 characters (Contact_Address, Permanent_Address): a longer one is cut, with the text.
function ChMaxLength500Fun(text) {
    ['txt_ContactAddress', 'txt_PermanentAddress'].forEach(function (suffix) {
        var box = employeeField(suffix);
        if (box) box.addEventListener('change', function () {
            if (box.value.length > 500) { alert(text); box.value = box.value.substr(0, 500); }
        });
    });
}

// The form's tabs: the chosen one's main button and section (DivOfficial...) show, the others' blur buttons.
function employeeTab(name) {
    ['Personal', 'Official', 'LeavePolicy', 'Others'].forEach(function (tab) {
        var chosen = tab === name;
        var main = employeeField('btn_' + tab + '_main'), section = employeeField('Div' + tab);
        if (main) main.style.display = chosen ? '' : 'none';
        if (section) section.style.display = chosen ? 'block' : 'none';
        ['_blur', '_blur1', '_blur2'].forEach(function (blur) {
            var button = employeeField('btn_' + tab + blur);
            if (button) button.style.display = chosen ? 'none' : '';
        });
    });
}
function div_show() { employeeTab('Personal'); }
function div_show_Post() { employeeTab('Personal'); }

// Card number and e-mail id of another employee (empId: the one modified; none when adding) are
// refused on leaving the box.
function employeeUnique(box, url, text) {
    if (box.value === '') return;
    employeeGet(url + encodeURIComponent(box.value), function (answer, status) {
        if (status !== 200) alert(employeeText('lookup', 0));
        else if (answer === 'Fail') { alert(text); box.value = ''; box.focus(); }
    });
}
function employeeCardCheck(box, empId) {
    employeeUnique(box, 'AjaxEmpSwipeCardValid.aspx?inType=' + (empId ? 'Modify' : 'Add') + '&AutoID=' + (empId || '') + '&EmpSwipeCard=', employeeText('messages', 45));
}
function employeeMailCheck(box, empId) {
    employeeUnique(box, 'AjaxEmpCodeValid.aspx?tag=' + (empId ? 'U' : 'I') + '&AutoID=' + (empId || 0) + '&EmailID=', employeeText('messages', 11));
}

// A custom field's stored document (hdnpdfViewer1..5) in the document pop-up.
function employeeDocument(suffix) {
    window.open('EmployeeDocumentView_Popup.aspx?Filepath=' + encodeURIComponent(employeeField(suffix).value));
    return false;
}

// Leave policy rows: txt_From{n}, txt_To{n} and div_{n} (the policy id), in the page's order, in
// divLeavePolicy before the policy days (div_LeavePolicydetails). Rows with both dates make
// hdf_Policy "from,to,policyId*from,to,policyId", which the save splits.
function employeePolicyRows() {
    var rows = [], inputs = document.querySelectorAll('input[id^="txt_From"]');
    for (var i = 0; i < inputs.length; i++) {
        var n = inputs[i].id.substr(8), to = document.getElementById('txt_To' + n), policy = document.getElementById('div_' + n);
        rows.push({ from: inputs[i].value, to: to ? to.value : '', policy: policy ? policy.textContent.trim() : '' });
    }
    return rows;
}
function employeePolicyHidden() {
    var full = employeePolicyRows().filter(function (r) { return r.from !== '' && r.to !== ''; });
    employeeField('hdf_Policy').value = full.map(function (r) { return r.from + ',' + r.to + ',' + r.policy; }).join('*');
}

// Add: a row of the chosen policy, if it applies to the employee's gender, religion, category and
// type; the last row first needs both dates. Modify (empId): LeavePolicy_RemoteModify's new row.
function employeeAddPolicy(empId) {
    var ddl = employeeField('ddl_LeavePolicy'), rows = employeePolicyRows(), last = rows[rows.length - 1];
    if (ddl.value === '-Select-') { alert(employeeText('messages', 41)); return false; }
    if (last && (last.from === '' || last.to === '')) { alert(employeeText('policy', 6)); return false; }
    var name = encodeURIComponent(ddl.options[ddl.selectedIndex].text);
    var filters = '&Gender=' + (employeeField('rbtn_Male').checked ? 'Male' : 'Female') + '&Religion=' + employeeField('ddlReligion').value
        + '&EmployeeCategory=' + employeeField('ddlEmpCatagory').value + '&EmployeeType=' + employeeField('ddlEmpType').value;
    var counter = employeeField('hdf_controlID'), n = Number(counter.value || 0) + 1;
    var url = empId ? 'LeavePolicy_RemoteModify.aspx?type=2&EmpID=' + empId + '&PolicyId=' + ddl.value + '&PolicyName=' + name
                    : 'LeavePolicy_Remote.aspx?controlID=' + n + '&Id=' + ddl.value + '&Policy=' + name;
    employeeGet(url + filters, function (text, status) {
        if (status !== 200) { alert(employeeText('policy', 10)); return; }
        if (text === 'LeavePolicyNotExists') { alert(employeeText('policy', 9)); return; }
        var parts = text.split('~#~');
        document.getElementById('div_LeavePolicydetails').insertAdjacentHTML('beforebegin', parts[0]);
        if (empId) employeeField('hdf_RowsMod').value = parts[1]; else counter.value = n;
    });
    return false;
}

// Once both dates of the row left are there, EmpLeave_Remote checks all rows (within the year
// settings, not before the date of joining, one after another), keeps their days per leave type
// for the save (Session Emp_Policy) and answers them. The dates of a refused row are emptied.
function assign_hidden_policy(box) {
    employeePolicyHidden();
    var n = box.id.replace(/^txt_(From|To)/, ''), from = document.getElementById('txt_From' + n), to = document.getElementById('txt_To' + n);
    var refuse = function () { from.value = ''; to.value = ''; employeePolicyHidden(); };
    if (from.value === '' || to.value === '') return true;
    if (employeeField('txt_doj').value === '') { alert(employeeText('messages', 14)); refuse(); return true; }
    employeeLeaveDays(function (refused) { if (refused) refuse(); });
    return true;
}
function assign_hidden_policy_Mod(box) { return assign_hidden_policy(box); }

function employeeLeaveDays(done, quiet) {
    var days = document.getElementById('div_LeavePolicydetails'), policy = employeeField('hdf_Policy').value;
    if (policy === '') { days.innerHTML = ''; return; }
    var url = 'EmpLeave_Remote.aspx?Details=' + encodeURIComponent(policy) + '&validationDate=' + encodeURIComponent(employeeField('hdf_PolVal').value)
        + '&DOJDate=' + encodeURIComponent(employeeField('txt_doj').value);
    employeeGet(url, function (text, status) {
        var codes = { 'EmptyFail': 1, 'Fail': 3, 'DOJFail': 4, 'Interven': 5, 'Failure': 6, '': 7 };
        var refused = status !== 200 || codes.hasOwnProperty(text);
        if (quiet) return;
        if (status !== 200) alert(employeeText('policy', 8));
        else if (refused) alert(employeeText('policy', codes[text]));
        else if (text !== 'MappedPolicy@~%') days.innerHTML = text;
        if (done) done(refused);
    });
}

// Delete of a row: the row goes and the days are asked again.
function employeeRemovePolicy(button) {
    var row = button;
    while (row && !/^tbl_LeavePolicy/.test(row.id)) row = row.parentNode;
    row.parentNode.removeChild(row);
    employeePolicyHidden();
    employeeLeaveDays();
    return false;
}
function removeRowAdd(n, button) { return employeeRemovePolicy(button); }
function removeRow(policyId, button, empId) { return employeeRemovePolicy(button); }

// Modify: a stored row goes only while no leave or permission of the employee falls in its dates.
function removeRowModify(policyId, button, empId) {
    var n = button.id.replace('Del_Button', '');
    employeeGet('LeavePolicy_RemoteDelete.aspx?EmpID=' + empId + '&LeavePolicyFromDate=' + encodeURIComponent(document.getElementById('txt_From' + n).value)
        + '&LeavePolicyToDate=' + encodeURIComponent(document.getElementById('txt_To' + n).value), function (text, status) {
        if (status !== 200) alert(employeeText('policy', 10));
        else if (Number(text) > 0) alert(employeeText('policy', 13));
        else employeeRemovePolicy(button);
    });
    return false;
}

// Modify: the stored rows (type 1) as editable rows, their dates in hdf_Policy ("MappedPolicy@~%"
// and read-only rows once a year is closed, or when they can't be fetched: the save leaves the stored
// rows alone). Their days per leave type are kept for the save at once.
function ajaxLeavePolicyMod(empId, type, error) {
    employeeGet('LeavePolicy_RemoteModify.aspx?type=' + type + '&EmpID=' + empId, function (text, status) {
        if (status !== 200) { alert(error); employeeField('hdf_Policy').value = 'MappedPolicy@~%'; return; }
        var parts = text.split('~#~'), div = document.getElementById('divLeavePolicy');
        div.innerHTML = parts[0];
        if (!document.getElementById('div_LeavePolicydetails')) div.insertAdjacentHTML('beforeend', '<div id="div_LeavePolicydetails"></div>');
        if (parts.length === 2) employeeField('hdf_Policy').value = parts[1];
        if (parts.length === 3) { employeeField('hdf_RowsMod').value = parts[1]; employeeField('hdf_Policy').value = parts[2]; employeeLeaveDays(null, true); }
    });
}
