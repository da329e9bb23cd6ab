#!/usr/bin/env python3
# Stands in for the vendor's web server: serves FOLDER on 127.0.0.1:PORT to proxy-style requests
# (GET http://vendor.example/softs/wigi/plugins.txt), so the program reaches it through http_proxy.
# Usage: vendor_server.py FOLDER PORT
import http.server, os, sys, urllib.parse

folder, port = sys.argv[1], int(sys.argv[2])


class Handler(http.server.BaseHTTPRequestHandler):
	def do_GET(self):
		path = os.path.join(folder, urllib.parse.urlsplit(self.path).path.lstrip("/"))
		if not os.path.isfile(path):
			self.send_error(404)
			return
		with open(path, "rb") as f:
			body = f.read()
		self.send_response(200)
		self.send_header("Content-Type", "text/plain")
		self.send_header("Content-Length", str(len(body)))
		self.end_headers()
		self.wfile.write(body)


http.server.HTTPServer(("127.0.0.1", port), Handler).serve_forever()
