#!/usr/bin/env python3
# Stands in for the vendor's web server: serves FOLDER on 127.0.0.1:PORT to proxy-style requests
# (GET http://vendor.example/softs/wigi/plugins.txt), so the program reaches it through http_proxy.
# Usage: vendor_server.py FOLDER PORT
import functools, http.server, sys, urllib.parse

folder, port = sys.argv[1], int(sys.argv[2])


class Handler(http.server.SimpleHTTPRequestHandler):
	def do_GET(self):
		# A proxy-style request names the whole URL; the folder serves its path.
		self.path = urllib.parse.urlsplit(self.path).path
		super().do_GET()


http.server.HTTPServer(("127.0.0.1", port), functools.partial(Handler, directory=folder)).serve_forever()
