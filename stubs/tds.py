# Stand-in for SQL Server: speaks the TDS that Mono's SqlClient uses and runs each statement on SQLite.
# python3 tds.py PORT DBFILE SCHEMA: a new DBFILE gets SCHEMA; port 0 takes a free one; prints the port.
import datetime, os, socketserver, sqlite3, struct, sys, uuid
P = struct.pack
U = lambda s: s.encode('utf-16le')
B = lambda s: bytes([len(s)]) + U(s)
COLL = b'\x09\x04\xd0\x00\x34'

def params(b, i):
    out = []
    while i < len(b):
        n = b[i]; name = b[i + 1:i + 1 + 2 * n].decode('utf-16le'); t = b[i + 2 + 2 * n]; i += 3 + 2 * n
        if t == 0xE7:
            L = struct.unpack_from('<H', b, i + 7)[0]; i += 9
            v = None if L == 0xFFFF else b[i:i + L].decode('utf-16le'); i += L % 0xFFFF
        else:
            L = b[i + 1]; r = b[i + 2:i + 2 + L]; i += 2 + L
            v = None if not L else r[0] != 0 if t == 0x68 else struct.unpack('<d' if L == 8 else '<f', r)[0] if t == 0x6D else int.from_bytes(r, 'little', signed=True)
        out.append((name[1:], v))
    return out

def rows(c):
    d, data = c.description, c.fetchall()
    if not d: return b'', max(c.rowcount, 0)
    ty = []
    for i in range(len(d)):
        v = [type(r[i]) for r in data if r[i] is not None]
        ty.append(str if not v or not set(v) <= {int, float} else float if float in v else int)
    o = P('<BH', 0x81, len(d))
    for (n, *_), t in zip(d, ty):
        o += P('<IH', 0, 1) + {int: b'\x26\x08', float: b'\x6d\x08', str: b'\xe7\x40\x1f' + COLL}[t] + B(n)
    for r in data:
        o += b'\xd1'
        for x, t in zip(r, ty):
            if x is None: o += b'\xff\xff' if t is str else b'\0'
            elif t is str: s = U(str(x)); o += P('<H', len(s)) + s
            else: o += P('<Bq' if t is int else '<Bd', 8, x)
    return o, len(data)

class H(socketserver.StreamRequestHandler):
    def handle(self):
        db = sqlite3.connect(sys.argv[2], isolation_level=None)
        db.create_function('GETDATE', 0, lambda: str(datetime.datetime.now()))
        db.create_function('NEWID', 0, lambda: str(uuid.uuid4()))
        while True:
            t, b = None, b''
            while True:
                h = self.rfile.read(8)
                if len(h) < 8: return
                t = h[0]; b += self.rfile.read(struct.unpack('>H', h[2:4])[0] - 8)
                if h[1] & 1: break
            if t == 0x12: r = P('>BHHBHHB', 0, 11, 6, 1, 17, 1, 0xFF) + bytes(6) + b'\x02'
            elif t == 0x10:
                ack = b'\x01\x74\x00\x00\x04' + B('tds') + bytes(4)
                r = P('<BHB', 0xE3, 8, 7) + b'\x05' + COLL + b'\0' + P('<BH', 0xAD, len(ack)) + ack + P('<BHHQ', 0xFD, 0, 0, 0)
            elif t == 6: r = P('<BHHQ', 0xFD, 0x20, 0, 0)
            else:
                b = b[struct.unpack_from('<I', b)[0]:]
                end = 0xFD if t == 1 else 0xFE
                try:
                    if t == 1: c = db.execute(b.decode('utf-16le'))
                    else: p = params(b, 6); c = db.execute(p[0][1], dict(p[2:]))
                    r, n = rows(c); r += P('<BHHQ', end, 0x10, 0, n)
                except Exception as e:
                    m = U(str(e)); e = P('<iBBH', 50000, 1, 16, len(m) // 2) + m + B('tds') + B('') + P('<i', 1)
                    r = P('<BH', 0xAA, len(e)) + e + P('<BHHQ', end, 2, 0, 0)
            for k in range(0, len(r), 4088):
                c = r[k:k + 4088]
                self.wfile.write(P('>BBHHBB', 4, k + 4088 >= len(r), len(c) + 8, 0, 1, 0) + c)

if not os.path.exists(sys.argv[2]):
    sqlite3.connect(sys.argv[2]).executescript(open(sys.argv[3], encoding='utf-8').read())
socketserver.ThreadingTCPServer.daemon_threads = socketserver.ThreadingTCPServer.allow_reuse_address = True
s = socketserver.ThreadingTCPServer(('127.0.0.1', int(sys.argv[1])), H)
print(s.server_address[1], flush=True)
s.serve_forever()
