#!/usr/bin/env python3
# Stand-in for the SQL Server that FrmBatchUpload writes its upload history to: a TDS 7.4 server
# on 127.0.0.1:3433 that speaks just what that block calls through SqlConnection.Open and
# SqlCommand.ExecuteNonQuery with parameters. PRELOGIN is answered with encryption not supported,
# any LOGIN7 is taken (this is not a sign-in service), and the RPC sp_executesql runs its
# statement with its nvarchar and int parameters on the company-servers store (a SQLite file),
# answered with the affected row count or with the store's error.
# T-SQL's `IF NOT EXISTS (q) BEGIN a END ELSE BEGIN b END` runs q, then a when q gave no row, else b.
# Usage: tds-standin.py store.db [port]
import re, socketserver, sqlite3, struct, sys

PRELOGIN, LOGIN7, RPC, REPLY = 0x12, 0x10, 0x03, 0x04
SP_EXECUTESQL = 10
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # SQL_Latin1_General_CP1_CI_AS
IF_NOT_EXISTS = re.compile(r'^\s*IF\s+NOT\s+EXISTS\s*\((.*)\)\s*BEGIN\s(.*)\sEND\s+ELSE\s+BEGIN\s(.*)\sEND\s*$', re.I | re.S)


def b_varchar(s):
    return bytes([len(s)]) + s.encode('utf-16-le')


def token(kind, body):
    return bytes([kind]) + struct.pack('<H', len(body)) + body


def done(kind, status, count=0):
    return bytes([kind]) + struct.pack('<HHQ', status, 0, count)


def env_change(kind, new, old):
    return token(0xE3, bytes([kind]) + new + old)


def run(store, sql, params):
    """Runs the statement on the store; gives the affected row count."""
    con = sqlite3.connect('file:%s?mode=rw' % store, uri=True, timeout=10)
    try:
        m = IF_NOT_EXISTS.match(sql)
        if m:
            sql = m.group(2) if con.execute(m.group(1), params).fetchone() is None else m.group(3)
        count = con.execute(sql, params).rowcount
        con.commit()
        return max(count, 0)
    finally:
        con.close()


def read_params(data, pos):
    """Reads the RPC's parameters: (name, value) pairs of nvarchar and int types."""
    params = []
    while pos < len(data):
        n = data[pos]
        name = data[pos + 1:pos + 1 + 2 * n].decode('utf-16-le')
        pos += 1 + 2 * n + 1  # name, status flags
        kind = data[pos]
        if kind == 0xE7:  # NVARCHAR: max length, collation, length (0xFFFF: NULL), UCS-2
            size, = struct.unpack_from('<H', data, pos + 8)
            pos += 10
            value = None if size == 0xFFFF else data[pos:pos + size].decode('utf-16-le')
            pos += 0 if size == 0xFFFF else size
        elif kind == 0x26:  # INTN: max length, length (0: NULL), little-endian
            size = data[pos + 2]
            value = int.from_bytes(data[pos + 3:pos + 3 + size], 'little', signed=True) if size else None
            pos += 3 + size
        else:
            raise ValueError('parameter type 0x%02X is not taken by this stand-in' % kind)
        params.append((name, value))
    return params


class Session(socketserver.BaseRequestHandler):
    def receive(self):
        """Reads one message (its packets up to end-of-message); gives its type and data."""
        kind, data = None, b''
        while True:
            head = self.exact(8)
            kind, status, length = head[0], head[1], struct.unpack('>H', head[2:4])[0]
            data += self.exact(length - 8)
            if status & 1:
                return kind, data

    def exact(self, n):
        buf = b''
        while len(buf) < n:
            part = self.request.recv(n - len(buf))
            if not part:
                raise EOFError
            buf += part
        return buf

    def send(self, data):
        self.request.sendall(bytes([REPLY, 1]) + struct.pack('>HHBB', len(data) + 8, 0, 1, 0) + data)

    def prelogin(self):
        # VERSION 15.0, ENCRYPTION not supported, INSTOPT 0, MARS off
        options = [(0, bytes([15, 0, 0, 0, 0, 0])), (1, b'\x02'), (2, b'\x00'), (4, b'\x00')]
        head, body, offset = b'', b'', 5 * len(options) + 1
        for kind, value in options:
            head += struct.pack('>BHH', kind, offset + len(body), len(value))
            body += value
        self.send(head + b'\xff' + body)

    def login(self):
        ack = b'\x01' + bytes([0x74, 0, 0, 4]) + b_varchar('SQL Server stand-in') + bytes([15, 0, 0, 0])
        self.send(env_change(1, b_varchar('cms_db'), b_varchar('master'))
                  + env_change(4, b_varchar('4096'), b_varchar('4096'))
                  + env_change(7, bytes([5]) + COLLATION, b'\x00')
                  + token(0xAD, ack) + done(0xFD, 0))

    def rpc(self, data):
        pos = struct.unpack_from('<I', data)[0]  # ALL_HEADERS
        proc = struct.unpack_from('<HH', data, pos)
        try:
            if proc != (0xFFFF, SP_EXECUTESQL):
                raise ValueError('only sp_executesql is taken by this stand-in')
            params = read_params(data, pos + 6)
            sql = params[0][1]
            count = run(self.server.store, sql, {name.lstrip('@'): value for name, value in params[2:]})
            self.send(done(0xFF, 0x10, count) + struct.pack('<Bi', 0x79, 0) + done(0xFE, 0))
        except (ValueError, IndexError, sqlite3.Error) as e:
            text = str(e)
            error = struct.pack('<iBBH', 50000, 1, 16, len(text)) + text.encode('utf-16-le') \
                + b_varchar('127.0.0.1') + b_varchar('') + struct.pack('<i', 1)
            self.send(token(0xAA, error) + done(0xFE, 0x02))

    def handle(self):
        try:
            while True:
                kind, data = self.receive()
                if kind == PRELOGIN:
                    self.prelogin()
                elif kind == LOGIN7:
                    self.login()
                elif kind == RPC:
                    self.rpc(data)
        except (EOFError, ConnectionError):
            pass


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == '__main__':
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 3433
    with Server(('127.0.0.1', port), Session) as srv:
        srv.store = sys.argv[1]
        print('SQL Server stand-in on 127.0.0.1:%d, store %s' % (port, srv.store), flush=True)
        srv.serve_forever()
