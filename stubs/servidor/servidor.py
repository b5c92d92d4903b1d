#!/usr/bin/env python3
"""Stand-in for the update servers (instalador.example, updates.example).

A proxy-style file server on 127.0.0.1: the program reaches it through the http_proxy
environment variable, so it asks for "GET http://HOST/PATH", answered with the file
ROOT/HOST/PATH, or 404 when there is none.

Usage: servidor.py ROOT [PORT]
"""
import http.server
import os
import sys
import urllib.parse


class Manipulador(http.server.BaseHTTPRequestHandler):
    raiz = '.'

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        host = url.hostname or (self.headers.get('Host') or '').split(':')[0]
        relativo = urllib.parse.unquote(url.path).lstrip('/')
        caminho = os.path.join(self.raiz, host, relativo)
        if not os.path.isfile(caminho):
            self.send_error(404)
            return
        with open(caminho, 'rb') as arquivo:
            dados = arquivo.read()
        self.send_response(200)
        self.send_header('Content-Length', str(len(dados)))
        self.end_headers()
        self.wfile.write(dados)


if __name__ == '__main__':
    Manipulador.raiz = sys.argv[1]
    porta = int(sys.argv[2]) if len(sys.argv) > 2 else 8765
    http.server.ThreadingHTTPServer(('127.0.0.1', porta), Manipulador).serve_forever()
