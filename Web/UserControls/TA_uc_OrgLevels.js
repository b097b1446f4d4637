// Client cascade of the organisation-level pickers (TA_uc_Levels, TA_uc_LevelsModify,
// TA_uc_OrgLevel_Filter, TA_uc_OrgLevel_Filter_Modify, TA_uc_OrgLevelFilter_Updated and
// TA_uc_OrgLevelFilter_Updated_WithoutMandatory). The control's startup script sets totLevels
// (how many lists), levelNameArray (their captions), optionally orgArray (the entries to
// preselect, top level first), then calls chckLevel1_getOrg(0, 0, selectText).
// Every choice asks Masters/TA_UI_Master_getOrg.aspx for the entries below it; that page keeps the
// choice in Session["parentLevelId"], which the host page reads when it posts back.
var orgLevelSelectText = 'Select';

function chckLevel1_getOrg(level, parentId, selectText) {
    var box = document.getElementById('divOrgLevels');
    if (!box) return;
    if (selectText) orgLevelSelectText = selectText;
    if (level == 0) {
        box.innerHTML = '';
        for (var i = 0; i < totLevels; i++) {
            var caption = document.createElement('span');
            caption.className = 'orgLevelCaption';
            caption.appendChild(document.createTextNode(levelNameArray[i] + ' : '));
            var list = document.createElement('select');
            list.id = list.name = 'orgLevel' + i;
            list.className = 'dlist';
            list.setAttribute('data-level', i);
            list.onchange = function () { orgLevelChanged(parseInt(this.getAttribute('data-level'), 10)); };
            orgLevelClear(list);
            box.appendChild(caption);
            box.appendChild(list);
        }
    }
    orgLevelFill(level, parentId);
}

function orgLevelList(level) {
    return document.getElementById('orgLevel' + level);
}

function orgLevelClear(list) {
    list.options.length = 0;
    list.options[0] = new Option(orgLevelSelectText, '');
}

// Fills list "level" with the entries under parentId, then follows orgArray down when it names
// one of them.
function orgLevelFill(level, parentId) {
    var list = orgLevelList(level);
    if (!list) return;
    orgLevelRequest('level=' + encodeURIComponent(parentId), function (rows) {
        orgLevelClear(list);
        for (var i = 0; i < rows.length; i++) {
            if (rows[i].parent == String(parentId)) list.options[list.options.length] = new Option(rows[i].name, rows[i].id);
        }
        if (typeof orgArray != 'undefined' && orgArray[level] != null) {
            for (var j = 1; j < list.options.length; j++) {
                if (list.options[j].value == String(orgArray[level])) {
                    list.selectedIndex = j;
                    orgLevelChanged(level);
                    break;
                }
            }
        }
    });
}

// A choice fills the next list and empties the deeper ones; the "Select" entry gives the choice
// back to the list above (or the top).
function orgLevelChanged(level) {
    var list = orgLevelList(level);
    for (var i = level + 1; orgLevelList(i); i++) orgLevelClear(orgLevelList(i));
    if (list.selectedIndex > 0) {
        if (orgLevelList(level + 1)) {
            orgLevelFill(level + 1, list.value);
        } else {
            orgLevelRequest('level=' + encodeURIComponent(list.value), null);
        }
    } else {
        var above = orgLevelList(level - 1);
        orgLevelRequest('level=Select&ses=' + encodeURIComponent(above && above.value ? above.value : 0), null);
    }
}

// Asks the lookup page; done gets the organisation rows of its XML (id, name, parent).
function orgLevelRequest(query, done) {
    var xhr = new XMLHttpRequest();
    xhr.open('GET', orgLevelsUrl + '?' + query + '&t=' + new Date().getTime(), true);
    xhr.onreadystatechange = function () {
        if (xhr.readyState != 4 || !done) return;
        var rows = [];
        var doc = xhr.status == 200 ? xhr.responseXML : null;
        if (doc && doc.documentElement) {
            var tables = doc.documentElement.childNodes;
            for (var i = 0; i < tables.length; i++) {
                if (tables[i].nodeType != 1 || tables[i].getElementsByTagName('ParentId').length == 0) continue;
                rows.push({
                    id: orgLevelText(tables[i], 'id'),
                    name: orgLevelText(tables[i], 'name'),
                    parent: orgLevelText(tables[i], 'ParentId')
                });
            }
        }
        done(rows);
    };
    xhr.send(null);
}

function orgLevelText(node, tag) {
    var found = node.getElementsByTagName(tag);
    return found.length ? (found[0].textContent || found[0].text || '') : '';
}
