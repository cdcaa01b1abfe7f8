#!/usr/bin/env python3
# Stands in for the cross-promotion server that MoreGames talks to (apps.example/crossprom): `POST id=<bundleID>` to
# returnapp.php answers the apps of catalogue.json other than the asking one, as a JSON list of {name, url, img};
# GET of an icon's address answers its file from icons/. It listens on loopback and is reached as an HTTP proxy:
#   python3 stubs/promo-server/server.py [PORT]      (0: any free port; the port is printed)
#   http_proxy=http://127.0.0.1:PORT dotnet run --project player -- MoreGames
import json, os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, body, kind):
        self.send_response(code)
        self.send_header('Content-Type', kind)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        if not urlsplit(self.path).path.endswith('/returnapp.php'):
            return self.answer(404, b'not found', 'text/plain')
        form = parse_qs(self.rfile.read(int(self.headers.get('Content-Length', 0))).decode())
        asking = form.get('id', [''])[0]
        with open(os.path.join(HERE, 'catalogue.json')) as f:
            apps = [{k: a[k] for k in ('name', 'url', 'img')} for a in json.load(f) if a['id'] != asking]
        self.answer(200, json.dumps(apps).encode(), 'application/json')

    def do_GET(self):
        icon = os.path.join(HERE, 'icons', os.path.basename(urlsplit(self.path).path))
        if not os.path.isfile(icon):
            return self.answer(404, b'not found', 'text/plain')
        with open(icon, 'rb') as f:
            self.answer(200, f.read(), 'image/png')


server = HTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Handler)
print('serving on 127.0.0.1:%d' % server.server_port, flush=True)
server.serve_forever()
