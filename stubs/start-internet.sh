#!/bin/bash
# Starts the internet stand-in (stubs/internet/proxy.py) on a free loopback port in the
# background, or reuses the running one, and prints `export http_proxy=...`:
#   eval "$(stubs/start-internet.sh [store.db])"
# With a store, it also runs the SQL Server stand-in (stubs/sqlserver) on 127.0.0.1:3433 for it.
# First start makes the CA (openssl) and adds it to Mono's user store (cert-sync --user).
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
WORK=~/.ranksystem-standin
mkdir -p "$WORK"
# standin NAME SCRIPT [ARG]: starts a python3 stand-in in the background (pid in NAME.pid, output in
# NAME.log) and waits for the line it prints when it listens
standin() {
    setsid nohup python3 "$HERE/$2" ${3:+"$3"} >"$WORK/$1.log" 2>&1 </dev/null &
    echo $! >"$WORK/$1.pid"
    for i in $(seq 50); do grep -qs "stand-in on" "$WORK/$1.log" && break; sleep 0.1; done
    grep -qs "stand-in on" "$WORK/$1.log" || echo "$1 stand-in did not start, see $WORK/$1.log" >&2
}
# the SMTP stand-in for the feedback form (stubs/smtp) on 127.0.0.1:25, unless it runs
pid=$(cat "$WORK/smtp.pid" 2>/dev/null || true)
if [ -z "$pid" ] || ! grep -qs smtp-standin.py "/proc/$pid/cmdline"; then
    standin smtp smtp/smtp-standin.py
fi
# the SQL Server stand-in for the upload history (stubs/sqlserver) on the given store, restarted for another
if [ -n "$1" ]; then
    store="$(realpath -m "$1")"
    pid=$(cat "$WORK/sqlserver.pid" 2>/dev/null || true)
    grep -qs tds-standin.py "/proc/$pid/cmdline" || pid=
    if [ -z "$pid" ] || ! grep -qsF "$store" "/proc/$pid/cmdline"; then
        [ -n "$pid" ] && kill "$pid" && sleep 0.2
        standin sqlserver sqlserver/tds-standin.py "$store"
    fi
fi
pid=$(cat "$WORK/internet.pid" 2>/dev/null || true)
if [ -n "$pid" ] && grep -qs proxy.py "/proc/$pid/cmdline" && [ -s "$WORK/internet.port" ]; then
    echo "export http_proxy=http://127.0.0.1:$(cat "$WORK/internet.port")"
    exit 0
fi
if [ ! -s "$WORK/ca.crt" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -sha256 -subj "/CN=RankSystem internet stand-in CA" \
        -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" \
        -keyout "$WORK/ca.key" -out "$WORK/ca.crt" 2>/dev/null
    rm -rf "$WORK/certs"
fi
if ! grep -qsF "$(sed -n 2p "$WORK/ca.crt")" ~/.config/.mono/new-certs/Trust/*; then
    cert-sync --user "$WORK/ca.crt" >/dev/null
fi
rm -f "$WORK/internet.port"
setsid nohup python3 "$HERE/internet/proxy.py" "$WORK" >"$WORK/internet.log" 2>&1 </dev/null &
echo $! >"$WORK/internet.pid"
for i in $(seq 100); do
    [ -s "$WORK/internet.port" ] && break
    sleep 0.1
done
[ -s "$WORK/internet.port" ] || { echo "internet stand-in did not start, see $WORK/internet.log" >&2; exit 1; }
echo "export http_proxy=http://127.0.0.1:$(cat "$WORK/internet.port")"
