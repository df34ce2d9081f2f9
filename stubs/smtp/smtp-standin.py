#!/usr/bin/env python3
# Stand-in for the feedback form's mail server (smtp.126.com): a plain SMTP server on
# 127.0.0.1:25 that takes AUTH LOGIN/PLAIN, requires a login before MAIL, and stores each
# message it receives as a file under ~/.ranksystem-standin/mail/.
# Usage: smtp-standin.py [port]
import base64, os, socketserver, sys, time

MAILDIR = os.path.expanduser('~/.ranksystem-standin/mail')


def b64(s):
    return base64.b64decode(s).decode('utf-8', 'replace')


def store(login, sender, rcpts, data):
    os.makedirs(MAILDIR, exist_ok=True)
    stamp, n = time.strftime('%Y%m%d-%H%M%S'), 0
    head = 'X-Standin-Login: %s\r\nX-Standin-Mail-From: %s\r\nX-Standin-Rcpt-To: %s\r\n' % (
        login, sender, ', '.join(rcpts))
    while True:
        path = os.path.join(MAILDIR, '%s-%03d.eml' % (stamp, n))
        try:
            with open(path, 'xb') as f:
                f.write(head.encode() + data)
            return path
        except FileExistsError:
            n += 1


class Session(socketserver.StreamRequestHandler):
    def say(self, line):
        self.wfile.write(line.encode() + b'\r\n')

    def read(self):
        line = self.rfile.readline()
        if not line:
            raise EOFError
        return line.rstrip(b'\r\n').decode('utf-8', 'replace')

    def auth(self, arg):
        mech, _, rest = arg.partition(' ')
        mech = mech.upper()
        if mech == 'PLAIN':
            if not rest:
                self.say('334 ')
                rest = self.read()
            parts = b64(rest).split('\0')
            return parts[1] if len(parts) == 3 else None
        if mech == 'LOGIN':
            if not rest:
                self.say('334 VXNlcm5hbWU6')
                rest = self.read()
            user = b64(rest)
            self.say('334 UGFzc3dvcmQ6')
            self.read()
            return user
        return None

    def handle(self):
        login, sender, rcpts = None, None, []
        self.say('220 127.0.0.1 SMTP stand-in ready')
        try:
            while True:
                line = self.read()
                cmd, _, arg = line.partition(' ')
                cmd = cmd.upper()
                if cmd == 'EHLO':
                    self.say('250-127.0.0.1 hello ' + arg)
                    self.say('250-8BITMIME')
                    self.say('250 AUTH LOGIN PLAIN')
                elif cmd == 'HELO':
                    self.say('250 127.0.0.1 hello ' + arg)
                elif cmd == 'AUTH':
                    if login is not None:
                        self.say('503 5.5.1 already authenticated')
                        continue
                    try:
                        login = self.auth(arg)
                    except ValueError:
                        login = None
                    self.say('235 2.7.0 authenticated' if login is not None else '535 5.7.8 authentication failed')
                elif cmd == 'MAIL':
                    if login is None:
                        self.say('530 5.7.0 authentication required')
                    else:
                        sender, rcpts = arg.partition(':')[2].strip(), []
                        self.say('250 2.1.0 ok')
                elif cmd == 'RCPT':
                    if sender is None:
                        self.say('503 5.5.1 MAIL first')
                    else:
                        rcpts.append(arg.partition(':')[2].strip())
                        self.say('250 2.1.5 ok')
                elif cmd == 'DATA':
                    if not rcpts:
                        self.say('503 5.5.1 RCPT first')
                        continue
                    self.say('354 end data with <CR><LF>.<CR><LF>')
                    lines = []
                    while True:
                        raw = self.rfile.readline()
                        if not raw or raw.rstrip(b'\r\n') == b'.':
                            break
                        lines.append(raw[1:] if raw.startswith(b'..') else raw)
                    path = store(login, sender, rcpts, b''.join(lines))
                    sender, rcpts = None, []
                    self.say('250 2.0.0 ok queued as ' + os.path.basename(path))
                elif cmd == 'RSET':
                    sender, rcpts = None, []
                    self.say('250 2.0.0 ok')
                elif cmd == 'NOOP':
                    self.say('250 2.0.0 ok')
                elif cmd == 'QUIT':
                    self.say('221 2.0.0 bye')
                    return
                else:
                    self.say('502 5.5.2 command not implemented')
        except (EOFError, ConnectionError):
            pass


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == '__main__':
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 25
    with Server(('127.0.0.1', port), Session) as srv:
        print('SMTP stand-in on 127.0.0.1:%d, mail in %s' % (port, MAILDIR), flush=True)
        srv.serve_forever()
