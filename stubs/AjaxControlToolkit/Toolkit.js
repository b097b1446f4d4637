// Client half of the AjaxControlToolkit stand-in: modal pop-ups, auto-complete lists, input masks and
// a month calendar. Each ActStub.<kind>(options) call (re)attaches one extender; it runs again after
// every partial postback, so listeners are bound once per element and look up the current options.
window.ActStub = window.ActStub || (function () {
    var behaviors = {};
    function $(id) { return id ? document.getElementById(id) : null; }
    function on(el, name, fn) { el.addEventListener(name, fn, false); }
    function register(id, behavior) {
        behaviors[id] = behavior;
        try {
            // Also under $find(id) when the page has the ASP.NET AJAX client, which keeps only Sys.Component objects.
            if (window.Sys && Sys.Component && Sys.Application) {
                var old = Sys.Application.findComponent(id);
                if (old) Sys.Application.removeComponent(old);
                var c = new Sys.Component();
                c.set_id(id);
                for (var k in behavior) if (behavior.hasOwnProperty(k)) c[k] = behavior[k];
                Sys.Application.addComponent(c);
            }
        } catch (e) { }
    }
    function fire(el, name) {
        var ev = document.createEvent('HTMLEvents');
        ev.initEvent(name, true, false);
        el.dispatchEvent(ev);
    }
    function place(box, anchor) {
        var r = anchor.getBoundingClientRect();
        box.style.left = (r.left + window.pageXOffset) + 'px';
        box.style.top = (r.bottom + window.pageYOffset) + 'px';
        box.style.display = 'block';
    }
    function box(id, tag) {
        var b = $(id);
        if (!b) { b = document.createElement(tag); b.id = id; document.body.appendChild(b); }
        return b;
    }

    // Modal pop-up: a page-covering background and the pop-up centred above it.
    function modal(o) {
        var p = $(o.popup);
        if (!p) return;
        var bg = box(o.id + '_backgroundElement', 'div');
        bg.className = o.bg;
        bg.style.cssText = 'position:fixed;left:0;top:0;width:100%;height:100%;z-index:10000;display:none';
        var b = {
            show: function () {
                bg.style.display = 'block';
                p.style.display = 'block';
                p.style.position = 'fixed';
                p.style.zIndex = 10001;
                p.style.left = Math.max(0, (window.innerWidth - p.offsetWidth) / 2) + 'px';
                p.style.top = Math.max(0, (window.innerHeight - p.offsetHeight) / 2) + 'px';
            },
            hide: function () { bg.style.display = 'none'; p.style.display = 'none'; }
        };
        register(o.id, b);
        function bind(id, script) {
            var el = $(id);
            if (!el || el['__actModal' + o.id]) return;
            el['__actModal' + o.id] = true;
            on(el, 'click', function (e) {
                e.preventDefault();
                if (id === o.target) { behaviors[o.id].show(); return; }
                behaviors[o.id].hide();
                if (script) window.eval(script);
            });
        }
        bind(o.target);
        bind(o.ok, o.onOk);
        bind(o.cancel, o.onCancel);
        if (o.show) b.show(); else b.hide();
    }

    // Auto-complete: posts {prefixText, count[, contextKey]} as JSON to path/method and lists the answer.
    function autoComplete(o) {
        var t = $(o.target);
        if (!t) return;
        var list = box(o.id + '_completionListElem', 'ul');
        list.className = o.listCss;
        list.style.cssText = 'position:absolute;display:none;list-style:none;margin:0;padding:0;background:#fff;border:1px solid #888;z-index:10002';
        var st = { o: o, items: [], index: -1, timer: 0, cache: {} };
        register(o.id, st);
        t.setAttribute('autocomplete', 'off');
        function close() { list.style.display = 'none'; st.index = -1; }
        function highlight(i) {
            st.index = i;
            for (var k = 0; k < list.childNodes.length; k++) {
                var li = list.childNodes[k];
                li.className = k === i && o.highlightCss ? o.highlightCss : o.itemCss;
                li.style.background = k === i ? '#ddd' : '';
            }
        }
        function pick(i) {
            var item = st.items[i];
            t.value = item.text;
            close();
            var handler = o.selected && window[o.selected];
            if (handler) handler({ get_element: function () { return t; }, get_id: function () { return o.id; } },
                { get_text: function () { return item.text; }, get_value: function () { return item.value; } });
            fire(t, 'change');
        }
        function show(words) {
            st.items = [];
            list.innerHTML = '';
            for (var i = 0; i < words.length; i++) {
                var w = words[i], item = { text: w, value: w };
                if (typeof w === 'string' && w.charAt(0) === '{') {
                    try { var pair = JSON.parse(w); item = { text: pair.First, value: pair.Second }; } catch (e) { }
                }
                st.items.push(item);
                var li = document.createElement('li');
                li.appendChild(document.createTextNode(item.text));
                li.style.cursor = 'pointer';
                li.onmousedown = (function (k) { return function (e) { e.preventDefault(); pick(k); }; })(i);
                list.appendChild(li);
            }
            if (!st.items.length) { close(); return; }
            list.style.minWidth = t.offsetWidth + 'px';
            place(list, t);
            highlight(o.first ? 0 : -1);
        }
        function ask(prefix) {
            if (o.cache && st.cache[prefix]) { show(st.cache[prefix]); return; }
            var x = new XMLHttpRequest();
            x.open('POST', (o.path || window.location.pathname) + '/' + o.method, true);
            x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
            x.onreadystatechange = function () {
                if (x.readyState !== 4 || x.status !== 200 || t.value !== prefix) return;
                var r = JSON.parse(x.responseText);
                r = r && r.d !== undefined ? r.d : r;
                if (o.cache) st.cache[prefix] = r || [];
                show(r || []);
            };
            var args = { prefixText: prefix, count: o.count };
            if (o.useContext) args.contextKey = o.context;
            x.send(JSON.stringify(args));
        }
        st.key = function (e) {
            var k = e.keyCode;
            if (k === 38 || k === 40 || k === 13 || k === 27 || k === 9) return;
            clearTimeout(st.timer);
            if (t.value.length < o.min) { close(); return; }
            var prefix = t.value;
            st.timer = setTimeout(function () { ask(prefix); }, o.interval);
        };
        st.nav = function (e) {
            if (list.style.display !== 'block') return;
            var n = st.items.length;
            if (e.keyCode === 40) { e.preventDefault(); highlight((st.index + 1) % n); }
            else if (e.keyCode === 38) { e.preventDefault(); highlight((st.index - 1 + n) % n); }
            else if (e.keyCode === 13 && st.index >= 0) { e.preventDefault(); pick(st.index); }
            else if (e.keyCode === 27) close();
        };
        st.close = close;
        t.__actComplete = st;
        if (!t.__actCompleteBound) {
            t.__actCompleteBound = true;
            on(t, 'keyup', function (e) { t.__actComplete.key(e); });
            on(t, 'keydown', function (e) { t.__actComplete.nav(e); });
            on(t, 'blur', function () { setTimeout(t.__actComplete.close, 150); });
        }
    }

    // Input mask: 9 digit, L letter, $ letter or space, A/N letter or digit, C/? any; other characters are
    // literals, typed for the user. "9{3}" repeats.
    function fits(m, ch) {
        switch (m) {
            case '9': return /\d/.test(ch);
            case 'L': return /[A-Za-z]/.test(ch);
            case '$': return /[A-Za-z ]/.test(ch);
            case 'A': case 'N': return /[A-Za-z0-9]/.test(ch);
            default: return true;
        }
    }
    function slot(m) { return '9L$ANC?'.indexOf(m) >= 0; }
    function mask(o) {
        var t = $(o.target);
        if (!t) return;
        t.__actMask = o.mask.replace(/(.)\{(\d+)\}/g, function (all, c, n) { return new Array(+n + 1).join(c); });
        t.maxLength = t.__actMask.length;
        register(o.id, { get_element: function () { return t; } });
        if (t.__actMaskBound) return;
        t.__actMaskBound = true;
        on(t, 'keypress', function (e) {
            var m = t.__actMask, code = e.which || e.keyCode;
            if (e.ctrlKey || e.metaKey || code < 32) return;
            var ch = String.fromCharCode(code), pos = t.selectionStart;
            if (pos === t.value.length) {
                var v = t.value;
                while (v.length < m.length && !slot(m.charAt(v.length))) v += m.charAt(v.length);
                t.value = v;
                pos = v.length;
            }
            if (pos >= m.length || !slot(m.charAt(pos)) || !fits(m.charAt(pos), ch)) e.preventDefault();
        });
    }

    // Calendar: a month table under the target; a picked day is written in the given format.
    var tokens = /yyyy|yy|MMMM|MMM|MM|M|dd|d/g;
    function pad(n) { return n < 10 ? '0' + n : '' + n; }
    function format(d, o) {
        return o.format.replace(tokens, function (k) {
            switch (k) {
                case 'yyyy': return '' + d.getFullYear();
                case 'yy': return pad(d.getFullYear() % 100);
                case 'MMMM': return o.monthNames[d.getMonth()];
                case 'MMM': return o.months[d.getMonth()];
                case 'MM': return pad(d.getMonth() + 1);
                case 'M': return '' + (d.getMonth() + 1);
                case 'dd': return pad(d.getDate());
                default: return '' + d.getDate();
            }
        });
    }
    function parse(s, o) {
        var order = [], rx = '^' + o.format.replace(/[.*+?^${}()|[\]\\\/-]/g, '\\$&').replace(tokens, function (k) {
            order.push(k);
            return k.charAt(0) === 'M' && k.length > 2 ? '([A-Za-z]+)' : '(\\d+)';
        }) + '$';
        var m = new RegExp(rx).exec(s);
        if (!m) return null;
        var y = 0, mo = 0, d = 1;
        for (var i = 0; i < order.length; i++) {
            var v = m[i + 1], k = order[i];
            if (k.charAt(0) === 'y') y = k.length === 2 ? 2000 + +v : +v;
            else if (k === 'MMM' || k === 'MMMM') {
                var names = k === 'MMM' ? o.months : o.monthNames;
                for (var j = 0; j < 12; j++) if (names[j].toLowerCase() === v.toLowerCase()) mo = j;
            }
            else if (k.charAt(0) === 'M') mo = +v - 1;
            else d = +v;
        }
        return new Date(y, mo, d);
    }
    function openCalendar(t) {
        var o = t.__actCalendar, cal = box('__actCalendar', 'div');
        cal.style.cssText = 'position:absolute;display:none;z-index:10003;background:#fff;border:1px solid #888;padding:4px';
        var d = parse(t.value, o) || new Date(), month = new Date(d.getFullYear(), d.getMonth(), 1);
        function draw() {
            var y = month.getFullYear(), m = month.getMonth(), first = month.getDay(), days = new Date(y, m + 1, 0).getDate();
            var h = '<div><a href="#" data-step="-1">&lt;</a> ' + o.monthNames[m] + ' ' + y + ' <a href="#" data-step="1">&gt;</a></div>'
                + '<table><tr><th>Su</th><th>Mo</th><th>Tu</th><th>We</th><th>Th</th><th>Fr</th><th>Sa</th></tr><tr>';
            for (var i = 0; i < first; i++) h += '<td></td>';
            for (var day = 1; day <= days; day++) {
                h += '<td><a href="#" data-day="' + day + '">' + day + '</a></td>';
                if ((first + day) % 7 === 0 && day < days) h += '</tr><tr>';
            }
            cal.innerHTML = h + '</tr></table>';
        }
        cal.onmousedown = function (e) { e.preventDefault(); };
        cal.onclick = function (e) {
            var a = e.target;
            if (a.tagName !== 'A') return;
            e.preventDefault();
            if (a.getAttribute('data-step')) { month.setMonth(month.getMonth() + +a.getAttribute('data-step')); draw(); return; }
            t.value = format(new Date(month.getFullYear(), month.getMonth(), +a.getAttribute('data-day')), o);
            cal.style.display = 'none';
            fire(t, 'change');
        };
        draw();
        place(cal, t);
        if (!cal.__actBound) {
            cal.__actBound = true;
            on(document, 'mousedown', function (e) { if (!cal.contains(e.target) && e.target !== cal.__actOpener) cal.style.display = 'none'; });
        }
        cal.__actOpener = $(o.button) || t;
    }
    function calendar(o) {
        var t = $(o.target);
        if (!t) return;
        t.__actCalendar = o;
        register(o.id, { show: function () { openCalendar(t); }, hide: function () { var c = $('__actCalendar'); if (c) c.style.display = 'none'; } });
        var opener = $(o.button) || t;
        if (opener.__actCalendarBound) return;
        opener.__actCalendarBound = true;
        on(opener, opener === t ? 'focus' : 'click', function (e) { if (opener !== t) e.preventDefault(); openCalendar(t); });
    }

    return {
        modal: modal, autoComplete: autoComplete, mask: mask, calendar: calendar,
        find: function (id) { return behaviors[id]; }
    };
})();
