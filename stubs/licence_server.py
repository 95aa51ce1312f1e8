# Stand-in for the licensing server (attivazione.aspx), which can't be had here.
# It refuses every activation: each GET is answered with "stoputilizzo!!".
from http.server import BaseHTTPRequestHandler, HTTPServer


class Refuse(BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.end_headers()
        self.wfile.write(b"stoputilizzo!!")


HTTPServer(("127.0.0.1", 8765), Refuse).serve_forever()
