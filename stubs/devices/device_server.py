#!/usr/bin/env python3
"""Stand-in for an attendance device on loopback: an iris terminal (what CMITech.UMXClient talks
to) that keeps the users it is sent. Usage: device_server.py [port] (default 8091).
  GET  /status               -> "ready"
  GET  /users                -> one line per user: uuid
  GET  /subjects/<uuid>      -> firstName<TAB>lastName<TAB>subjectUID, 404 when unknown
  POST /users                -> body lines uuid<TAB>firstName<TAB>lastName<TAB>subjectUID, kept
  DELETE /users              -> forgets all users
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote

users = {}  # uuid -> (firstName, lastName, subjectUID), in the order sent


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, text=""):
        body = text.encode()
        self.send_response(code)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        if self.path == "/status":
            self.reply(200, "ready")
        elif self.path == "/users":
            self.reply(200, "".join(u + "\n" for u in users))
        elif self.path.startswith("/subjects/") and unquote(self.path[10:]) in users:
            self.reply(200, "\t".join(users[unquote(self.path[10:])]) + "\n")
        else:
            self.reply(404)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        for line in body.splitlines():
            f = line.split("\t")
            if len(f) == 4:
                users[f[0]] = (f[1], f[2], f[3])
        self.reply(200, str(len(users)))

    def do_DELETE(self):
        users.clear()
        self.reply(200)

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8091), Handler).serve_forever()
