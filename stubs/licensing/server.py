#!/usr/bin/env python3
"""Stand-in for pelbetor's licensing web service, which cannot be reached here.

It answers every activation and validation request with a refusal: it never issues a licence.
Start: python3 stubs/licensing/server.py [PORT]   (default 8099, bound to 127.0.0.1)
Point pelbetor at it: PELBETOR_LICENSING_URL=http://127.0.0.1:PORT
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Refuse(BaseHTTPRequestHandler):
    def do_POST(self):
        self.rfile.read(int(self.headers.get('Content-Length') or 0))
        known = self.path in ('/api/license/activate', '/api/license/validate')
        body = ('The licensing service refuses this request.' if known else 'Not found.').encode()
        self.send_response(403 if known else 404)
        self.send_header('Content-Type', 'text/plain')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, fmt, *args):
        sys.stderr.write('licensing stand-in: ' + fmt % args + '\n')


if __name__ == '__main__':
    server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8099), Refuse)
    print(f'licensing stand-in listening on http://127.0.0.1:{server.server_port}', flush=True)
    server.serve_forever()
