#!/usr/bin/env python3
"""Stand-in for the SoftwareUpdate web service (SoftwareUpdate.asmx) that OptiStore's
"Check for ... updates" menu items call through OptiStore.Downloads.SoftwareUpdate.

It answers the six SOAP 1.1 (document/literal, namespace http://tempuri.org/) methods the
program uses, from folders of files:
  GetAvailablePCApplicationList / GetPCInstaller    -> the files in FILES/PC
  GetAvailablePDAApplicationList / GetPDAInstaller  -> the files in FILES/PDA
  GetAvailableFirmwareFileListARRAY                 -> every file under FIRMWARE, as a path
                                                       relative to FIRMWARE with '\\' separators
  GetFirmwareFile                                   -> that file, gzip-compressed
Installers are sent as they are stored. An unknown file, a name leaving its folder or an
unknown method gets a SOAP fault (HTTP 500). The company key (first argument) is only logged.

Start (from the repository root):
  python3 stubs/UpdateServer/update_server.py [--port 2913] [--files DIR] [--firmware DIR]
It listens on localhost only; the program's default URL is
http://localhost:2913/SoftwareUpdate.asmx. Stop it with Ctrl+C or by killing its process.
"""
import argparse
import base64
import gzip
import os
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

SOAP_ENV = "http://schemas.xmlsoap.org/soap/envelope/"
SERVICE_NS = "http://tempuri.org/"
HERE = os.path.dirname(os.path.abspath(__file__))


class Fault(Exception):
    pass


def list_folder(folder):
    if not os.path.isdir(folder):
        return []
    return sorted(f for f in os.listdir(folder) if os.path.isfile(os.path.join(folder, f)))


def list_tree(root):
    names = []
    for dirpath, dirnames, filenames in os.walk(root):
        dirnames.sort()
        rel = os.path.relpath(dirpath, root)
        for f in sorted(filenames):
            parts = [] if rel == "." else rel.split(os.sep)
            names.append("\\".join(parts + [f]))
    return names


def resolve(root, name):
    """Path of a file named relative to root ('\\' or '/' separators); refuses anything else."""
    parts = name.replace("\\", "/").split("/")
    if not name or name.startswith(("/", "\\")) or ":" in name or any(p in ("", ".", "..") for p in parts):
        raise Fault("Invalid file name: " + name)
    path = os.path.join(root, *parts)
    if not os.path.isfile(path):
        raise Fault("No such file: " + name)
    return path


def read_bytes(path):
    with open(path, "rb") as f:
        return f.read()


class Service:
    def __init__(self, files, firmware):
        self.pc = os.path.join(files, "PC")
        self.pda = os.path.join(files, "PDA")
        self.firmware = firmware

    def call(self, method, args):
        """Returns ('strings', list) or ('bytes', data) for the method's Result element."""
        if method == "GetAvailablePCApplicationList":
            return "strings", list_folder(self.pc)
        if method == "GetAvailablePDAApplicationList":
            return "strings", list_folder(self.pda)
        if method == "GetAvailableFirmwareFileListARRAY":
            return "strings", list_tree(self.firmware)
        if method == "GetPCInstaller":
            return "bytes", read_bytes(resolve(self.pc, args.get("applicationName", "")))
        if method == "GetPDAInstaller":
            return "bytes", read_bytes(resolve(self.pda, args.get("applicationName", "")))
        if method == "GetFirmwareFile":
            return "bytes", gzip.compress(read_bytes(resolve(self.firmware, args.get("fileName", ""))))
        raise Fault("Unknown method: " + method)


def envelope(inner):
    return ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="%s" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"'
            ' xmlns:xsd="http://www.w3.org/2001/XMLSchema"><soap:Body>%s</soap:Body></soap:Envelope>'
            % (SOAP_ENV, inner)).encode("utf-8")


def response(method, kind, value):
    if kind == "strings":
        result = "".join("<string>%s</string>" % escape(s) for s in value)
    else:
        result = base64.b64encode(value).decode("ascii")
    return envelope('<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse>'
                    % (method, SERVICE_NS, method, result, method, method))


def fault(message):
    return envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>%s</faultstring>"
                    "<detail /></soap:Fault>" % escape(message))


def parse_request(body):
    """Method name and {argument: text} of a SOAP 1.1 request."""
    try:
        root = ET.fromstring(body)
    except ET.ParseError as e:
        raise Fault("Bad request XML: %s" % e)
    soap_body = root.find("{%s}Body" % SOAP_ENV)
    if soap_body is None or len(soap_body) == 0:
        raise Fault("No SOAP body")
    call = soap_body[0]
    method = call.tag.split("}")[-1]
    args = dict((child.tag.split("}")[-1], child.text or "") for child in call)
    return method, args


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    service = None

    def send(self, status, data, ctype="text/xml; charset=utf-8"):
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", "0")))
        if not self.path.lower().startswith("/softwareupdate.asmx"):
            self.send(404, b"Not found", "text/plain")
            return
        try:
            method, args = parse_request(body)
            self.log_message("%s %s", method, args)
            kind, value = self.service.call(method, args)
            self.send(200, response(method, kind, value))
        except Fault as e:
            self.log_message("fault: %s", e)
            self.send(500, fault(str(e)))

    def do_GET(self):
        text = "SoftwareUpdate stand-in: POST SOAP 1.1 requests to /SoftwareUpdate.asmx\n"
        self.send(200, text.encode("ascii"), "text/plain")


def main():
    ap = argparse.ArgumentParser(description="Stand-in SoftwareUpdate SOAP server")
    ap.add_argument("--port", type=int, default=2913)
    ap.add_argument("--files", default=os.path.join(HERE, "files"),
                    help="folder holding PC/ and PDA/ installers")
    ap.add_argument("--firmware", default=os.path.join(HERE, "..", "firmware"),
                    help="root of the firmware tree")
    opts = ap.parse_args()
    Handler.service = Service(os.path.abspath(opts.files), os.path.abspath(opts.firmware))
    server = ThreadingHTTPServer(("127.0.0.1", opts.port), Handler)
    sys.stderr.write("update stand-in on http://localhost:%d/SoftwareUpdate.asmx\n" % opts.port)
    sys.stderr.flush()
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
