// Client script of the masters lists: keeps the alert texts the page sends, and puts the ids of
// the ticked rows (check boxes of class chkSelect) into the hdnSelectRow field before a delete,
// restore or permanent delete.
var masterListAlerts = [];
function RestoreAlert() { masterListAlerts = arguments; }
function MaxLengthh() { }
function SelectedRows() {
    var ids = [], boxes = document.querySelectorAll('input.chkSelect');
    for (var i = 0; i < boxes.length; i++) if (boxes[i].checked && !boxes[i].disabled) ids.push(boxes[i].value);
    var hidden = document.querySelector('input[id$="hdnSelectRow"]');
    if (hidden) hidden.value = ids.join(',');
    if (ids.length == 0) { alert(masterListAlerts[3] || 'Select data'); return false; }
    return confirm(masterListAlerts[1] || 'Are you sure?');
}
