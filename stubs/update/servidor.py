#!/usr/bin/env python3
# STAND-IN for the update server, which publishes versionapp.xml, the manifest of the program's
# latest version that Mis.Util.LiveUpdate.Update asks for (its address is appSettings
# ServidorActualizaciones). It answers a POST or GET of any path ending in /versionapp.xml with
# the versionapp.xml of its folder (or of --carpeta), and 404 when that file is not there.
#
# Usage: python3 servidor.py --puerto 50780 [--carpeta DIR]
import argparse
import http.server
import os


class Manejador(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        archivo = os.path.join(argumentos.carpeta, "versionapp.xml")
        if not self.path.endswith("/versionapp.xml") or not os.path.isfile(archivo):
            self.send_error(404)
            return
        with open(archivo, "rb") as manifiesto:
            cuerpo = manifiesto.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(cuerpo)))
        self.end_headers()
        self.wfile.write(cuerpo)

    do_GET = do_POST


parser = argparse.ArgumentParser()
parser.add_argument("--puerto", type=int, default=50780)
parser.add_argument("--carpeta", default=os.path.dirname(os.path.abspath(__file__)))
argumentos = parser.parse_args()
http.server.ThreadingHTTPServer(("localhost", argumentos.puerto), Manejador).serve_forever()
