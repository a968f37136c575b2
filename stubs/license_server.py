#!/usr/bin/env python3
# Stand-in for the licence servers that XML_Control.LicenseCheck and LicenseCheck_Number ask
# (they can't be had here). It always refuses: every request gets "NG&0&NG&0.0.0.0", that is
# not OK in field 0, a number in field 1, and in field 3 a version no newer than the program's.
# Usage: python3 stubs/license_server.py PORT   (then start the program with
# http_proxy=http://127.0.0.1:PORT so that its requests reach this server)
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Refuse(BaseHTTPRequestHandler):
    def do_GET(self):
        body = b"NG&0&NG&0.0.0.0"
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


HTTPServer(("127.0.0.1", int(sys.argv[1])), Refuse).serve_forever()
