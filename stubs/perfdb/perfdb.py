#!/usr/bin/env python3
"""Stand-in for vboxtools.com's perfdb (perfdb_submit.php), which can't be had here.

Listens on 127.0.0.1 (port from the first argument, 8080 by default); the program
reaches it through the http_proxy setting. A multipart POST to /perfdb_submit.php
gets an HTML report computed from the uploaded VBO file: its name, the number of
data lines in its [data] section, the time they span, the top speed and the
e-mail address given. A post without a vbFile part gets 400."""
import email.parser, email.policy, html, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


def seconds(hhmmss):
    return int(hhmmss[0:2]) * 3600 + int(hhmmss[2:4]) * 60 + float(hhmmss[4:])


def report(name, vbo, address):
    data = vbo.split("[data]", 1)[1] if "[data]" in vbo else ""
    rows = [line.split() for line in data.splitlines() if len(line.split()) >= 7]
    span = 0.0
    if rows:
        span = (seconds(rows[-1][1]) - seconds(rows[0][1])) % 86400
    top = max((float(row[4]) for row in rows), default=0.0)
    return ("<html><head><title>perfdb report</title></head><body>\n"
            "<h1>Performance report</h1>\n<table>\n"
            f"<tr><td>File</td><td>{html.escape(name)}</td></tr>\n"
            f"<tr><td>Samples</td><td>{len(rows)}</td></tr>\n"
            f"<tr><td>Duration</td><td>{span:.2f} s</td></tr>\n"
            f"<tr><td>Top speed</td><td>{top:.2f} km/h</td></tr>\n"
            f"<tr><td>E-mail</td><td>{html.escape(address)}</td></tr>\n"
            "</table></body></html>\n")


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if urllib.parse.urlsplit(self.path).path != "/perfdb_submit.php":
            return self.answer(404, "no such page\n")
        message = email.parser.BytesParser(policy=email.policy.HTTP).parsebytes(
            b"Content-Type: " + self.headers.get("Content-Type", "").encode() + b"\r\n\r\n" + body)
        parts = {part.get_param("name", header="content-disposition"): part
                 for part in message.iter_parts()} if message.is_multipart() else {}
        if "vbFile" not in parts:
            return self.answer(400, "no vbFile part\n")
        vbo = parts["vbFile"].get_payload(decode=True).decode("ascii", "replace")
        address = parts["emailAddress"].get_payload(decode=True).decode() if "emailAddress" in parts else ""
        self.answer(200, report(parts["vbFile"].get_filename() or "", vbo, address))

    def answer(self, status, text):
        data = text.encode()
        self.send_response(status)
        self.send_header("Content-Type", "text/html")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8080), Handler).serve_forever()
