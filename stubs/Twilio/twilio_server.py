#!/usr/bin/env python3
"""Stand-in for Twilio's REST API (api.twilio.com), the WhatsApp test of the company settings (O03).

The Twilio library calls https://api.twilio.com/...; web.config's <system.net><defaultProxy> sends
it through this server as an HTTP proxy. A CONNECT to api.twilio.com:443 is answered and the TLS
inside it ended here, with a certificate for api.twilio.com signed by a test authority made at start
(openssl) and put in the trust folder of Mono's user store (XDG_CONFIG_HOME/.mono/new-certs/Trust),
which the site's process is started with. Other CONNECT targets are refused.

  POST /2010-04-01/Accounts/<sid>/Messages.json   (Basic sid:token)  -> 201, the message kept
  GET  /messages  (plain HTTP, for tests)                            -> the messages kept, JSON

Usage: twilio_server.py HOST:PORT STATE_DIR MONO_CONFIG_HOME
"""
import base64, json, os, socketserver, ssl, subprocess, sys, threading, time, uuid
from email.utils import formatdate
from http.server import BaseHTTPRequestHandler
from urllib.parse import parse_qs

MESSAGES, LOCK = [], threading.Lock()


def make_certificates(state, mono_config):
    """A test authority and a certificate for api.twilio.com; the authority joins Mono's user trust store."""
    os.makedirs(state, exist_ok=True)
    ca_key, ca, key, csr, crt = (os.path.join(state, n) for n in ("ca.key", "ca.pem", "api.key", "api.csr", "api.pem"))
    run = lambda *a: subprocess.run(a, check=True, capture_output=True)
    run("openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "30", "-keyout", ca_key, "-out", ca,
        "-subj", "/CN=Twilio stand-in test authority", "-addext", "basicConstraints=critical,CA:TRUE",
        "-addext", "keyUsage=critical,keyCertSign,cRLSign")
    run("openssl", "req", "-newkey", "rsa:2048", "-nodes", "-keyout", key, "-out", csr, "-subj", "/CN=api.twilio.com")
    ext = os.path.join(state, "api.ext")
    with open(ext, "w") as f:
        f.write("subjectAltName=DNS:api.twilio.com\nextendedKeyUsage=serverAuth\n")
    run("openssl", "x509", "-req", "-in", csr, "-CA", ca, "-CAkey", ca_key, "-CAcreateserial", "-days", "30",
        "-out", crt, "-extfile", ext)
    trust = os.path.join(mono_config, ".mono", "new-certs", "Trust")
    os.makedirs(trust, exist_ok=True)
    digest = run("openssl", "x509", "-subject_hash", "-noout", "-in", ca).stdout.decode().strip()
    with open(ca) as src, open(os.path.join(trust, digest + ".0"), "w") as dst:
        dst.write(src.read())
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(crt, key)
    return context


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        sys.stdout.write("%s %s\n" % (self.command, fmt % args))

    def reply(self, status, body):
        data = json.dumps(body).encode()
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_CONNECT(self):
        if self.path.split(":")[0] != "api.twilio.com":
            self.send_error(403, "only api.twilio.com")
            return
        self.send_response(200, "Connection established")
        self.end_headers()
        self.wfile.flush()
        self.connection = self.server.tls.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile("rb")
        self.wfile = self.connection.makefile("wb", buffering=0)
        self.close_connection = False

    def do_GET(self):
        if self.path.rstrip("/").endswith("/messages"):
            with LOCK:
                self.reply(200, MESSAGES)
        else:
            self.reply(404, {"code": 20404, "message": "The requested resource was not found", "status": 404})

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode()
        parts = self.path.split("?")[0].strip("/").split("/")
        auth = self.headers.get("Authorization", "")
        sid, _, token = base64.b64decode(auth[6:]).decode(errors="replace").partition(":") if auth.startswith("Basic ") else ("", "", "")
        if len(parts) != 4 or parts[0] != "2010-04-01" or parts[1] != "Accounts" or parts[3] != "Messages.json":
            self.reply(404, {"code": 20404, "message": "The requested resource was not found", "status": 404})
            return
        if not sid or not token or sid != parts[2]:
            self.reply(401, {"code": 20003, "message": "Authenticate", "status": 401})
            return
        form = {k: v[0] for k, v in parse_qs(body).items()}
        if not form.get("To") or not form.get("From"):
            self.reply(400, {"code": 21604, "message": "A 'To' and a 'From' phone number are required.", "status": 400})
            return
        now = formatdate(time.time(), usegmt=True).replace("GMT", "+0000")
        message = {"sid": "SM" + uuid.uuid4().hex, "account_sid": sid, "to": form["To"], "from": form["From"],
                   "body": form.get("Body", ""), "status": "queued", "direction": "outbound-api", "num_segments": "1",
                   "date_created": now, "date_updated": now, "api_version": "2010-04-01",
                   "uri": "/2010-04-01/Accounts/%s/Messages/%s.json" % (sid, "x")}
        with LOCK:
            MESSAGES.append(message)
        self.reply(201, message)


class Server(socketserver.ThreadingMixIn, socketserver.TCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    host, port = sys.argv[1].rsplit(":", 1)
    server = Server((host, int(port)), Handler)
    server.tls = make_certificates(sys.argv[2], sys.argv[3])
    print("Twilio stand-in on %s:%s" % (host, port), flush=True)
    server.serve_forever()
