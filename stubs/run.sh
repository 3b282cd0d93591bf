#!/usr/bin/env bash
# Runs COMMAND... against the stand-in SmugMug server (stubs/smugmug_api.py): makes a throwaway
# certificate for localhost, starts the stand-in, waits until it answers, runs COMMAND with
# SSL_CERT_FILE set to that certificate, stops the stand-in and exits with COMMAND's status.
set -u
here=$(cd "$(dirname "$0")" && pwd)
work=$(mktemp -d)
trap 'kill $pid 2>/dev/null; rm -rf "$work"' EXIT
pid=
openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=localhost -addext subjectAltName=DNS:localhost \
    -keyout "$work/key.pem" -out "$work/cert.pem" 2>/dev/null || { echo "run.sh: openssl failed" >&2; exit 1; }
python3 "$here/smugmug_api.py" --cert "$work/cert.pem" --key "$work/key.pem" &
pid=$!
for _ in $(seq 50); do
    python3 -c 'import urllib.request; urllib.request.urlopen("http://127.0.0.1:18765/services/api/rest/1.2.2/?method=smugmug.styles.get")' 2>/dev/null && break
    sleep 0.2
done
SSL_CERT_FILE="$work/cert.pem" "$@"
