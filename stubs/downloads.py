# Stand-in for the launcher's download server: serves the files of FOLDER by file name on 127.0.0.1:PORT.
# Usage: python3 stubs/downloads.py PORT FOLDER
import functools, http.server, os, sys

class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        return os.path.join(self.directory, os.path.basename(path))

handler = functools.partial(Handler, directory=sys.argv[2])
http.server.HTTPServer(("127.0.0.1", int(sys.argv[1])), handler).serve_forever()
