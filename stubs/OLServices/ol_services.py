"""Stand-in for the online licensing web service (OLServices.OL_Services, SOAP 1.1).

It answers every call (LicenseActivate, InsertRequest, ...) with a SOAP fault "refused", as a
licence server that grants nothing. Usage: python3 ol_services.py [host:port] (127.0.0.1:8099).
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

FAULT = (b'<?xml version="1.0" encoding="utf-8"?>'
         b'<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>'
         b'<soap:Fault><faultcode>soap:Server</faultcode><faultstring>refused</faultstring></soap:Fault>'
         b'</soap:Body></soap:Envelope>')


class Refuse(BaseHTTPRequestHandler):
    def answer(self):
        length = int(self.headers.get("Content-Length") or 0)
        self.rfile.read(length)
        self.send_response(500)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(FAULT)))
        self.end_headers()
        self.wfile.write(FAULT)
        print(self.command, self.path, self.headers.get("SOAPAction", ""), "-> refused", flush=True)

    do_POST = do_GET = answer

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    host, port = (sys.argv[1] if len(sys.argv) > 1 else "127.0.0.1:8099").rsplit(":", 1)
    ThreadingHTTPServer((host, int(port)), Refuse).serve_forever()
