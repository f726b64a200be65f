#!/usr/bin/env python3
# Stand-in for the product's web server, bound to 127.0.0.1:
#   GET  /version.jsp?version=&producttype=&lang=  (asked by CyraRa.Startup Launcher.checkUpdate): answers
#        "url:<address of the offered file>" when the asked version is older than the newest one, else nothing;
#   GET  /<name of the offered file>                (downloaded by CyraRa.Startup frmProgress): the file;
#   POST /sendFeedback.php?hwcode=                  (sent by CyraRa.Utility ErrorFeedback.Send): kept as a file.
# Usage: python3 webserver.py PORT NEWEST_VERSION FILE_TO_OFFER FEEDBACK_FOLDER
import itertools
import os
import sys
import time
from http.server import HTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlparse, parse_qs

port, newest, offered, feedback_dir = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]
name = os.path.basename(offered)
counter = itertools.count(1)


def version_key(v):
	return [int(p) if p.isdigit() else 0 for p in v.split('.')]


class Handler(BaseHTTPRequestHandler):
	def answer(self, body, ctype='text/plain'):
		self.send_response(200)
		self.send_header('Content-Type', ctype)
		self.send_header('Content-Length', str(len(body)))
		self.end_headers()
		self.wfile.write(body)

	def do_GET(self):
		url = urlparse(self.path)
		if url.path == '/version.jsp':
			asked = parse_qs(url.query).get('version', [''])[0]
			newer = version_key(asked) < version_key(newest)
			self.answer(('url:http://127.0.0.1:%d/%s' % (port, name)).encode() if newer else b'')
		elif url.path == '/' + name:
			with open(offered, 'rb') as f:
				self.answer(f.read(), 'application/octet-stream')
		else:
			self.send_error(404)

	def do_POST(self):
		url = urlparse(self.path)
		if url.path != '/sendFeedback.php':
			self.send_error(404)
			return
		body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
		os.makedirs(feedback_dir, exist_ok=True)
		path = os.path.join(feedback_dir, 'feedback-%s-%d.txt' % (time.strftime('%Y%m%d%H%M%S'), next(counter)))
		with open(path, 'wb') as f:
			f.write(('POST %s\n' % self.path).encode() + body)
		self.answer(b'OK')


HTTPServer(('127.0.0.1', port), Handler).serve_forever()
