# Stand-in for the launcher's download server: a proxy on 127.0.0.1:PORT that answers CONNECT with TLS
# (certificate and key in PEM files), then serves the files of FOLDER by file name.
# Usage: python3 stubs/downloads.py PORT FOLDER CERT KEY
import functools, http.server, os, ssl, sys

class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        return os.path.join(self.directory, os.path.basename(path))

class Proxy(http.server.BaseHTTPRequestHandler):
    def do_CONNECT(self):
        self.send_response(200)
        self.end_headers()
        handler(context.wrap_socket(self.connection, server_side=True), self.client_address, self.server)

context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.load_cert_chain(sys.argv[3], sys.argv[4])
handler = functools.partial(Handler, directory=sys.argv[2])
http.server.HTTPServer(("127.0.0.1", int(sys.argv[1])), Proxy).serve_forever()
