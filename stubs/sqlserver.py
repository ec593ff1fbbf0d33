#!/usr/bin/env python3
# A stand-in for SQL Server, not the real one: it speaks enough TDS 7.4 for System.Data.SqlClient
# and runs the SQL of each batch on an in-memory SQLite database.
# Usage: sqlserver.py PORT FILE.sql...
import re, socketserver, sqlite3, struct, sys, threading

db = sqlite3.connect(':memory:', check_same_thread=False)
for name in sys.argv[2:]:
    db.executescript(open(name, encoding='utf-8').read())
lock = threading.Lock()
ints = {n.lower() for n, in db.execute(
    "select p.name from sqlite_master as m, pragma_table_info(m.name) as p where m.type='table' and p.type='INT'")}


def check_conversion(statement):
    for column, text in re.findall(r"(\w+)\]?\s*=\s*'((?:[^']|'')*)'", statement):
        if column.lower() in ints and not re.fullmatch(r'\s*[-+]?\d*\s*', text):
            text = text.replace("''", "'")
            raise sqlite3.Error(f"Conversion failed when converting the varchar value '{text}' to data type int.")


def bvarchar(s):
    return bytes([len(s)]) + s.encode('utf-16-le')


def done(status, count=0):
    return struct.pack('<BHHQ', 0xFD, status, 0, count)


def value(v):
    if v is None:
        return b'\xff\xff'
    text = str(v).encode('utf-16-le')
    return struct.pack('<H', len(text)) + text


def results(sql):
    sql = re.sub(r'(?i)\bisnull\(', 'ifnull(', sql)
    statements = [s for s in re.split(r'(?i)\s(?=select\b)', sql) if s.strip()]
    out = b''
    for i, statement in enumerate(statements):
        try:
            check_conversion(statement)
            with lock:
                cursor = db.execute(statement)
                rows = cursor.fetchall()
        except sqlite3.Error as e:
            message = str(e)
            body = (struct.pack('<iBBH', 50000, 1, 16, len(message)) + message.encode('utf-16-le')
                    + bvarchar('sqlserver.py') + bvarchar('') + struct.pack('<i', 1))
            return out + struct.pack('<BH', 0xAA, len(body)) + body + done(0x02)
        if cursor.description:
            out += struct.pack('<BH', 0x81, len(cursor.description))
            for column in cursor.description:
                out += struct.pack('<IHBH', 0, 1, 0xE7, 8000) + b'\x09\x04\xd0\x00\x34' + bvarchar(column[0])
            for row in rows:
                out += b'\xd1' + b''.join(map(value, row))
        out += done(0x10 if i == len(statements) - 1 else 0x11, len(rows))
    return out


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        while True:
            kind, data = self.receive()
            if kind is None:
                return
            if kind == 0x12:
                reply = struct.pack('>BHHBHHB', 0, 11, 6, 1, 17, 1, 0xFF) + bytes(6) + b'\x02'
            elif kind == 0x10:
                name = bvarchar('sqlserver.py')
                reply = struct.pack('<BH', 0xAD, 9 + len(name)) + b'\x01\x74\x00\x00\x04' + name + b'\x0f\x00\x00\x00' + done(0)
            elif kind == 0x01:
                reply = results(data[struct.unpack('<I', data[:4])[0]:].decode('utf-16-le'))
            else:
                reply = done(0)
            self.send(reply)

    def receive(self):
        data = b''
        while True:
            head = self.rfile.read(8)
            if len(head) < 8:
                return None, b''
            kind, status, length = struct.unpack('>BBH', head[:4])
            data += self.rfile.read(length - 8)
            if status & 1:
                return kind, data

    def send(self, data):
        for i in range(0, len(data), 4088):
            part = data[i:i + 4088]
            last = i + 4088 >= len(data)
            self.wfile.write(struct.pack('>BBHHBB', 4, last, len(part) + 8, 0, i // 4088 % 256 + 1, 0) + part)


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer.daemon_threads = True
socketserver.ThreadingTCPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
