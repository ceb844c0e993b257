#!/usr/bin/env python3
"""Stand-in for the insurers' broker portals, which can't be reached here.

An https server on 127.0.0.1 (port 8443, or the first argument) that answers GET and POST alike
with the file HOST/PATH beside this script for the request's Host and path (query string left
out; a folder gives its index.html): PNG for .png, else UTF-8 HTML; anything else 404.
Chromium reaches it with --host-resolver-rules="MAP * 127.0.0.1:8443" and
--ignore-certificate-errors, with the routines' own addresses unchanged.
"""
import http.server
import os
import ssl
import subprocess
import sys
import tempfile

PASTA = os.path.dirname(os.path.abspath(__file__))


class Portais(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        host = self.headers.get("Host", "").split(":")[0]
        caminho = os.path.join(PASTA, host, self.path.split("?")[0].lstrip("/"))
        if os.path.isdir(caminho):
            caminho = os.path.join(caminho, "index.html")
        if not host or not os.path.isfile(caminho):
            self.send_error(404)
            return
        with open(caminho, "rb") as arquivo:
            corpo = arquivo.read()
        self.send_response(200)
        self.send_header("Content-Type", "image/png" if caminho.endswith(".png") else "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        self.do_GET()


def main():
    porta = int(sys.argv[1]) if len(sys.argv) > 1 else 8443
    pasta = tempfile.mkdtemp()
    certificado, chave = os.path.join(pasta, "cert.pem"), os.path.join(pasta, "key.pem")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "1", "-subj", "/CN=portais",
                    "-keyout", chave, "-out", certificado], check=True, capture_output=True)
    contexto = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    contexto.load_cert_chain(certificado, chave)
    servidor = http.server.ThreadingHTTPServer(("127.0.0.1", porta), Portais)
    servidor.socket = contexto.wrap_socket(servidor.socket, server_side=True)
    print("Portais na porta", porta, flush=True)
    servidor.serve_forever()


if __name__ == "__main__":
    main()
