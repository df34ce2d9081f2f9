# Stand-in for the internet the program reaches (search engines, the customer's site,
# pv.sohu.com/cityjson, the speed-test download): a local HTTP proxy, https through CONNECT + TLS
# with per-host certificates signed by the work folder's CA. Usage: proxy.py WORKDIR
import html, http.server, ipaddress, os, posixpath, random, re, ssl, subprocess, sys, threading, time
from urllib.parse import parse_qsl, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
WORK = sys.argv[1]
SITES = os.path.join(HERE, 'sites')
with open(os.path.join(HERE, 'index.txt'), encoding='utf-8') as f:
    INDEX = [l.rstrip('\n').split('\t') for l in f if l.count('\t') == 2]
LOCK = threading.Lock()


def num(v, d):
    try:
        return int(v)
    except (TypeError, ValueError):
        return d

# host/path -> (query, 0-based offset, count) from the query arguments
ENGINES = {
    'www.baidu.com/s': lambda a: (a.get('wd'), num(a.get('pn'), 0), num(a.get('rn'), 10)),
    'www.haosou.com/s': lambda a: (a.get('q'), (num(a.get('pn'), 1) - 1) * 10, 10),
    'www.sogou.com/sogou': lambda a: (a.get('query'), 0, num(a.get('num'), 10)),
    'www.youdao.com/search': lambda a: (a.get('q'), num(a.get('start'), 0), 10),
    'cn.bing.com/search': lambda a: (a.get('q'), num(a.get('first'), 1) - 1, 10),
    'search.yahoo.com/search': lambda a: (a.get('p'), num(a.get('b'), 1) - 1, num(a.get('pz'), 10)),
    'm.sm.cn/s': lambda a: (a.get('q'), (num(a.get('page'), 1) - 1) * 10, 10),
    'm.baidu.com/s': lambda a: (a.get('word'), num(a.get('pn'), 0), 10),
    'wap.sogou.com/web/searchList.jsp': lambda a: (a.get('keyword'), (num(a.get('p'), 1) - 1) * 10, 10),
    'm.so.com/s': lambda a: (a.get('q'), (num(a.get('pn'), 1) - 1) * 10, 10),
}


def query_args(qs):
    args = {}
    for k, v in parse_qsl(qs, encoding='latin-1'):
        b = v.encode('latin-1')
        try:
            args[k] = b.decode('utf-8')
        except UnicodeDecodeError:
            args[k] = b.decode('gb18030', 'replace')
    return args


def result_page(q, offset, count):
    q = (q or '').strip()
    # a query matches the title or text, or is the page's address (the way a URL is searched)
    hits = [e for e in INDEX if q and (q.lower() in e[1].lower() or q.lower() in e[2].lower()
                                       or q.lower().rstrip('/') == e[0].lower().rstrip('/'))]
    offset = max(offset, 0)
    shown = hits[offset:offset + max(count, 0)]
    related = []
    for e in hits:
        if e not in shown and e[1] not in related and len(related) < 5:
            related.append(e[1])
    esc = html.escape
    return ('<html><head><title>%s</title></head><body><ol id="results">' % esc(q)
            + ''.join('<li><a href="%s">%s</a><p>%s</p></li>' % (esc(a), esc(t), esc(x)) for a, t, x in shown)
            + '</ol><div id="related">'
            + ''.join('<a href="/s?wd=%s">%s</a>' % (esc(w), esc(w)) for w in related)
            + '</div></body></html>').encode('utf-8')


def tls_context(host):
    crt = os.path.join(WORK, 'certs', host + '.crt')
    with LOCK:
        if not os.path.exists(crt):
            os.makedirs(os.path.dirname(crt), exist_ok=True)
            ext, csr = crt + '.ext', crt + '.csr'
            with open(ext, 'w') as f:
                f.write('subjectAltName=DNS:%s\nbasicConstraints=CA:FALSE\nextendedKeyUsage=serverAuth\n' % host)
            run = lambda *a: subprocess.run(['openssl'] + list(a), check=True, capture_output=True)
            run('req', '-new', '-key', KEY, '-subj', '/CN=' + host, '-out', csr)
            run('x509', '-req', '-in', csr, '-CA', os.path.join(WORK, 'ca.crt'), '-CAkey', os.path.join(WORK, 'ca.key'),
                '-set_serial', str(random.getrandbits(63)), '-days', '825', '-sha256', '-extfile', ext, '-out', crt + '.tmp')
            os.replace(crt + '.tmp', crt)
            os.remove(ext)
            os.remove(csr)
    ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    ctx.load_cert_chain(crt, KEY)
    return ctx


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'
    tunnel = None

    def do_CONNECT(self):
        host = self.path.rsplit(':', 1)[0].lower()
        if not re.fullmatch(r'[a-z0-9.-]+', host):
            return self.answer(400, 'text/plain', b'bad host')
        self.send_response(200, 'Connection established')
        self.end_headers()
        self.wfile.flush()
        try:
            conn = tls_context(host).wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError) as e:
            self.log_message('TLS with %s failed: %s', host, e)
            self.close_connection = True
            return
        self.connection, self.tunnel = conn, host
        self.rfile, self.wfile = conn.makefile('rb'), conn.makefile('wb')

    def do_GET(self):
        u = urlsplit(self.path)
        host = (self.tunnel or u.hostname or self.headers.get('Host', '').split(':')[0]).lower()
        path = u.path or '/'
        engine = ENGINES.get(host + path)
        if engine:
            return self.answer(200, 'text/html; charset=utf-8', result_page(*engine(query_args(u.query))))
        if host == 'pv.sohu.com' and path == '/cityjson':
            ip = self.client_address[0]
            a = ipaddress.ip_address(ip)
            cid, cname = ('00', '本地网络') if a.is_private or a.is_loopback else ('CN', '中国')
            body = 'var returnCitySN = {"cip": "%s", "cid": "%s", "cname": "%s"};' % (ip, cid, cname)
            return self.answer(200, 'text/html; charset=utf-8', body.encode('utf-8'))
        if host == 'download.microsoft.com':
            return self.stream()
        root = os.path.join(SITES, host)
        if os.path.isdir(root):
            if path.lower() == '/geturl.aspx':
                return self.answer(200, 'text/html', host.encode('ascii'))
            f = os.path.join(root, posixpath.normpath(path).lstrip('/'))
            if os.path.isdir(f):
                f = os.path.join(f, 'index.html')
            if f.startswith(root + os.sep) and os.path.isfile(f):
                ext = os.path.splitext(f)[1]
                ctype = {'.html': 'text/html; charset=gb2312', '.txt': 'text/plain; charset=gb2312'}.get(ext, 'text/xml')
                with open(f, 'rb') as fh:
                    return self.answer(200, ctype, fh.read())
        self.answer(404, 'text/html', b'<html><head><title>404 Not Found</title></head><body>404 Not Found</body></html>')

    do_HEAD = do_GET

    def answer(self, status, ctype, body):
        self.send_response(status)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        if self.command != 'HEAD':
            self.wfile.write(body)

    def stream(self):
        """Generated bytes at a steady 1 MiB/s until the client stops."""
        self.send_response(200)
        self.send_header('Content-Type', 'application/octet-stream')
        self.send_header('Connection', 'close')
        self.end_headers()
        self.close_connection = True
        if self.command == 'HEAD':
            return
        block = bytes(range(256)) * 256
        try:
            while True:
                start = time.time()
                for _ in range(16):
                    self.wfile.write(block)
                self.wfile.flush()
                time.sleep(max(0, 1 - (time.time() - start)))
        except OSError:
            pass


KEY = os.path.join(WORK, 'leaf.key')
if not os.path.exists(KEY):
    subprocess.run(['openssl', 'genrsa', '-out', KEY, '2048'], check=True, capture_output=True)
server = http.server.ThreadingHTTPServer(('127.0.0.1', 0), Handler)
with open(os.path.join(WORK, 'internet.port.tmp'), 'w') as f:
    f.write(str(server.server_address[1]))
os.replace(os.path.join(WORK, 'internet.port.tmp'), os.path.join(WORK, 'internet.port'))
server.serve_forever()
