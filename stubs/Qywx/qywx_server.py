#!/usr/bin/env python3
"""Stand-in for the workplace messaging service's HTTP API (the service can't be reached from
here), for the calls that LawOA.Core's QywxHelper makes: cgi-bin/gettoken, cgi-bin/message/send,
cgi-bin/user/create and cgi-bin/user/update. It issues a token only for the corp id and secret it
is started with, refuses an unknown token, and appends each card and member it receives as one
JSON line ({"call": ..., "body": ...}) to the record file.

    python3 stubs/Qywx/qywx_server.py --port 8070 --corpid CORPID --corpsecret SECRET --record FILE

Point the site at it with the QywxApiHost setting: http://127.0.0.1:8070/
"""
import argparse
import json
import secrets
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

args = None
tokens = set()


class Handler(BaseHTTPRequestHandler):
    def reply(self, errcode, errmsg, **extra):
        body = json.dumps(dict(errcode=errcode, errmsg=errmsg, **extra)).encode()
        self.send_response(200)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urlparse(self.path)
        query = parse_qs(url.query)
        if url.path != '/cgi-bin/gettoken':
            return self.reply(404, 'unknown call')
        if query.get('corpid', [''])[0] != args.corpid:
            return self.reply(40013, 'invalid corpid')
        if query.get('corpsecret', [''])[0] != args.corpsecret:
            return self.reply(40001, 'invalid credential')
        token = secrets.token_hex(16)
        tokens.add(token)
        self.reply(0, 'ok', access_token=token, expires_in=7200)

    def do_POST(self):
        url = urlparse(self.path)
        call = url.path[len('/cgi-bin/'):]
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        if call not in ('message/send', 'user/create', 'user/update'):
            return self.reply(404, 'unknown call')
        if parse_qs(url.query).get('access_token', [''])[0] not in tokens:
            return self.reply(40014, 'invalid access_token')
        with open(args.record, 'a', encoding='utf-8') as f:
            f.write(json.dumps({'call': call, 'body': json.loads(body)}, ensure_ascii=False) + '\n')
        self.reply(0, 'ok')

    def log_message(self, *a):
        pass


if __name__ == '__main__':
    parser = argparse.ArgumentParser()
    parser.add_argument('--port', type=int, default=8070)
    parser.add_argument('--corpid', required=True)
    parser.add_argument('--corpsecret', required=True)
    parser.add_argument('--record', default='qywx_record.jsonl')
    args = parser.parse_args()
    ThreadingHTTPServer(('127.0.0.1', args.port), Handler).serve_forever()
