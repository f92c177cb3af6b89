#!/usr/bin/env bash
# Runs a command with the servers' stand-in (Server/, StandInServer.exe) on a free port of
# 127.0.0.1: makes a throw-away CA and server certificate, trusts the CA for Mono under a private
# XDG_CONFIG_HOME, points http_proxy at the stand-in, sets MONO_IOMAP=all, runs the command and
# stops the stand-in. Build first (dotnet build dd盯梢.sln): nothing here may reach NuGet.
# STANDIN_RELEASE_DIR and STANDIN_RELEASE_VERSION offer a newer release to the update check;
# STANDIN_DATA is the folder of the accounts (default stubs/data).
set -eu
here=$(cd "$(dirname "$0")" && pwd)
work=$(mktemp -d)
server=
trap '[ -n "$server" ] && kill $server 2>/dev/null; rm -rf "$work"' EXIT

openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj "/CN=dd stand-in CA" -keyout "$work/ca.key" -out "$work/ca.crt" 2>/dev/null
openssl req -newkey rsa:2048 -nodes -subj "/CN=stand-in" -keyout "$work/server.key" -out "$work/server.csr" 2>/dev/null
printf 'subjectAltName=DNS:s.taobao.com,DNS:item.taobao.com,DNS:detail.tmall.com,DNS:dsr-rate.tmall.com\nextendedKeyUsage=serverAuth\n' > "$work/ext"
openssl x509 -req -in "$work/server.csr" -CA "$work/ca.crt" -CAkey "$work/ca.key" -CAcreateserial -days 2 -extfile "$work/ext" -out "$work/server.crt" 2>/dev/null
openssl pkcs12 -export -in "$work/server.crt" -inkey "$work/server.key" -out "$work/server.pfx" -passout pass:standin \
  -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
export XDG_CONFIG_HOME="$work/config"
cert-sync --quiet --user "$work/ca.crt" >/dev/null

release=()
[ -n "${STANDIN_RELEASE_DIR:-}" ] && release=("$STANDIN_RELEASE_DIR" "${STANDIN_RELEASE_VERSION:?}")
mono "$here/Server/bin/Debug/net48/StandInServer.exe" 0 "${STANDIN_DATA:-$here/data}" "$work/server.pfx" "$here/catalogue.json" "${release[@]}" > "$work/server.log" 2>&1 &
server=$!
port=
for _ in $(seq 100); do
  port=$(grep -o 'listening on 127.0.0.1:[0-9]*' "$work/server.log" | cut -d: -f2 || true)
  [ -n "$port" ] && break
  sleep 0.1
done
[ -n "$port" ] || { cat "$work/server.log"; echo "stand-in did not start" >&2; exit 1; }

# STANDIN_PFX lets a test start a stand-in of its own, with a release to offer.
export http_proxy="http://127.0.0.1:$port" MONO_IOMAP=all no_proxy= NO_PROXY= STANDIN_PFX="$work/server.pfx"
"$@"
