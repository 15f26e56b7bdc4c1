#!/usr/bin/env python3
"""Stand-in for the Open Library books service (/api/books, format=json, jscmd=data) that the
ISBN lookup of the references (014 ItemSearch, setting IsbnUrl) asks.

It answers from a catalogue the user gives: a CSV file with the header
isbn,title,authors,publishers,publish_date,number_of_pages,cover
(several authors or publishers separated by ';', cover a picture file beside the catalogue or
empty). The catalogue is read at each request; an ISBN it does not hold is left out of the answer.
Covers are served at /covers/<isbn>.

    python3 books.py catalogue.csv [port]

listens on 127.0.0.1 and prints the address to give the IsbnUrl setting.
"""
import csv, json, mimetypes, os, re, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse


def key(isbn):
    return re.sub('[^0-9X]', '', isbn.upper())


def catalogue():
    with open(sys.argv[1], newline='', encoding='utf-8') as f:
        return {key(row['isbn']): row for row in csv.DictReader(f)}


def names(text):
    return [{'name': n.strip()} for n in (text or '').split(';') if n.strip()]


class Books(BaseHTTPRequestHandler):
    def do_GET(self):
        url, books = urlparse(self.path), catalogue()
        if url.path == '/api/books':
            answer = {}
            for bibkey in ','.join(parse_qs(url.query).get('bibkeys', [])).split(','):
                row = books.get(key(bibkey.partition(':')[2]))
                if row:
                    book = {'title': row['title'], 'authors': names(row['authors']), 'publishers': names(row['publishers']),
                            'publish_date': row['publish_date'], 'number_of_pages': int(row['number_of_pages'] or 0)}
                    if row['cover']:
                        book['cover'] = {'large': 'http://%s/covers/%s' % (self.headers['Host'], key(row['isbn']))}
                    answer[bibkey] = book
            return self.answer(json.dumps(answer).encode(), 'application/json')
        row = books.get(key(url.path[len('/covers/'):])) if url.path.startswith('/covers/') else None
        if not row or not row['cover']:
            return self.send_error(404)
        with open(os.path.join(os.path.dirname(os.path.abspath(sys.argv[1])), row['cover']), 'rb') as f:
            self.answer(f.read(), mimetypes.guess_type(row['cover'])[0] or 'application/octet-stream')

    def answer(self, data, type):
        self.send_response(200)
        self.send_header('Content-Type', type)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


server = HTTPServer(('127.0.0.1', int(sys.argv[2]) if len(sys.argv) > 2 else 0), Books)
print('http://127.0.0.1:%d/api/books?bibkeys=ISBN:{0}&format=json&jscmd=data' % server.server_port, flush=True)
server.serve_forever()
