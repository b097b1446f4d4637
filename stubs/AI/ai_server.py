#!/usr/bin/env python3
"""Stand-in for the chat bot's AI services (OpenAI-style chat completions and embeddings) on
loopback; the real services can't be had here. Usage: ai_server.py [host:]port (default 8090).
Every answer is computed from the request, in the API's JSON shape:
  POST /v1/embeddings        {"input": text}  -> data[0].embedding: 1536 floats, a hashed bag of
                             the text's words (unit length), so texts sharing words lie close.
  POST /v1/chat/completions  {"messages": [...]} -> choices[0].message.content:
      the intent prompt ("Extract attendance query intent ... Question: "...") -> the intent JSON
      read off the question's keywords and dates;
      any other conversation -> the system text's sentences (e.g. manual context) that share the
      most words with the last user message, as HTML.
  GET  /stats                -> "embeddings=<n> completions=<n>" (requests answered so far)
"""
import hashlib, json, math, re, sys
from datetime import date, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

DIM = 1536
counts = {"embeddings": 0, "completions": 0}
MONTHS = ["jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec"]
TYPES = [("earlyout", r"early.?out|left early"), ("late", r"\blate\b"), ("absent", r"absent"),
         ("leave", r"\bleave"), ("onduty", r"on.?duty|\bod\b"), ("overtime", r"overtime|\bot\b"),
         ("permission", r"permission"), ("break", r"break"), ("shift", r"shift"),
         ("location", r"location"), ("summary", r"summary"), ("present", r"present")]


def words(text):
    return re.findall(r"[a-z0-9]+", text.lower())


def embed(text):
    v = [0.0] * DIM
    for w in words(text):
        h = int(hashlib.md5(w.encode()).hexdigest(), 16)
        v[h % DIM] += 1.0 if (h >> 20) & 1 else -1.0
    n = math.sqrt(sum(x * x for x in v)) or 1.0
    return [x / n for x in v]


def day(text):
    """The first "day month year" or ISO date in the text, as YYYY-MM-DD; None without one."""
    m = re.search(r"(\d{1,2})(?:st|nd|rd|th)?\s+(" + "|".join(MONTHS) + r")[a-z]*\s+(\d{4})", text)
    m2 = re.search(r"\d{4}-\d{2}-\d{2}", text)
    return date(int(m.group(3)), MONTHS.index(m.group(2)) + 1, int(m.group(1))).isoformat() if m else m2 and m2.group(0)


def intent(question, today):
    q = question.lower()
    qtype = next((t for t, p in TYPES if re.search(p, q)), "general")
    it = {"queryType": qtype, "resultType": "count" if re.search(r"how many|count|number of", q) else "list",
          "dateType": "unknown", "dateValue": "", "dateFrom": "", "dateTo": "", "empCode": "", "empName": "",
          "department": "", "leaveType": "", "odStatus": "", "shiftTime": "", "responseText": ""}
    r = re.search(r"\bfrom\b(.*?)\bto\b(.*)", q)
    m = re.search(r"\b(" + "|".join(MONTHS) + r")[a-z]*\s+(\d{4})", q)
    if r and day(r.group(1)) and day(r.group(2)):
        it["dateType"], it["dateFrom"], it["dateTo"] = "date_range", day(r.group(1)), day(r.group(2))
    elif day(q):
        it["dateType"], it["dateValue"] = "specific_date", day(q)
    elif m:   # "month year": its first to last day
        y, n = int(m.group(2)), MONTHS.index(m.group(1)) + 1
        it["dateType"], it["dateFrom"], it["dateTo"] = "date_range", date(y, n, 1).isoformat(), (date(y + n // 12, n % 12 + 1, 1) - timedelta(days=1)).isoformat()
    else:
        for word, dt in (("yesterday", "yesterday"), ("today", "today"), ("this week", "this_week"), ("last week", "last_week"),
                         ("this month", "this_month"), ("last month", "last_month"), ("this year", "this_year")):
            if word in q:
                it["dateType"] = dt
                break
    s = re.search(r"(\d{1,2})(?::(\d{2}))?\s*(am|pm)\s+shift", q)
    if s:
        h = int(s.group(1)) % 12 + (12 if s.group(3) == "pm" else 0)
        it["shiftTime"] = "%02d:%s" % (h, s.group(2) or "00")
    return it


def answer(messages):
    user = next((m["content"] for m in reversed(messages) if m.get("role") == "user"), "")
    system = " ".join(m["content"] for m in messages if m.get("role") == "system")
    m = re.search(r'Extract attendance query intent.*?Today=(\d{4}-\d{2}-\d{2}).*?Question: "(.*?)"\s*\n', user, re.S)
    if m:
        return json.dumps(intent(m.group(2), m.group(1)))
    asked = set(w for w in words(user) if len(w) > 2)
    sentences = [s.strip() for s in re.split(r"(?<=[.!?])\s+|\n+", system) if s.strip()]
    ranked = sorted(sentences, key=lambda s: -len(asked & set(words(s))))
    best = [s for s in ranked[:3] if asked & set(words(s))]
    if not best:
        return "<p>No matching topic for <strong>%s</strong>.</p>" % " ".join(sorted(asked))
    return "<ul>" + "".join("<li>%s</li>" % s for s in best) + "</ul>"


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, obj):
        body = (obj if isinstance(obj, str) else json.dumps(obj)).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        if self.path == "/stats":
            self.reply(200, "embeddings=%d completions=%d" % (counts["embeddings"], counts["completions"]))
        else:
            self.reply(404, {"error": {"message": "not found"}})

    def do_POST(self):
        try:
            req = json.loads(self.rfile.read(int(self.headers.get("Content-Length", 0))) or b"{}")
        except ValueError:
            return self.reply(400, {"error": {"message": "invalid JSON"}})
        if self.path.endswith("/embeddings") and isinstance(req.get("input"), str):
            counts["embeddings"] += 1
            self.reply(200, {"object": "list", "model": req.get("model", ""),
                             "data": [{"object": "embedding", "index": 0, "embedding": embed(req["input"])}]})
        elif self.path.endswith("/chat/completions") and isinstance(req.get("messages"), list):
            counts["completions"] += 1
            self.reply(200, {"object": "chat.completion", "model": req.get("model", ""),
                             "choices": [{"index": 0, "finish_reason": "stop",
                                          "message": {"role": "assistant", "content": answer(req["messages"])}}]})
        else:
            self.reply(400, {"error": {"message": "unsupported request"}})

    def log_message(self, fmt, *args):
        sys.stdout.write("%s\n" % (fmt % args))


if __name__ == "__main__":
    arg = sys.argv[1] if len(sys.argv) > 1 else "8090"
    host, port = arg.rsplit(":", 1) if ":" in arg else ("127.0.0.1", arg)
    ThreadingHTTPServer((host, int(port)), Handler).serve_forever()
