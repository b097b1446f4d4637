// The report pages' quick date ranges (the radios of the group DateFilter): GetWeekMonthDate.aspx answers
// the range of its Type (0 this week, 1 the previous week, 4 this month, 5 the previous month) as
// "from$to" in the user's date format, which fills the page's From and To dates. Custom leaves them.
$(document).on('change', 'input[name$="$DateFilter"]', function () {
    var type = { rbThisweek: 0, rbpreviousweek: 1, rbThisMonth: 4, rbpreviousMonth: 5 }[this.id.split('_').pop()];
    if (type === undefined) return;
    $.get('GetWeekMonthDate.aspx?Type=' + type, function (t) {
        var d = t.split('$');
        $('input[id$="_txtFromDate"]').val(d[0]);
        $('input[id$="_txtToDate"]').val(d[1]);
    });
});
