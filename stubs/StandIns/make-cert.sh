#!/bin/bash
# Makes the HTTPS stand-ins' certificate for 127.0.0.1, adds it to the machine's trust store (Mono's
# store follows it through ca-certificates-mono) and writes the PFX the stand-ins serve, beside the
# programs: ./stubs/StandIns/make-cert.sh [out]   (needs root for the trust store)
set -e
dir="${1:-out}"
mkdir -p "$dir"
if [ ! -f "$dir/standin.pfx" ] || ! cmp -s "$dir/standin.crt" /usr/local/share/ca-certificates/backend-standin.crt; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=127.0.0.1" \
        -addext "subjectAltName=IP:127.0.0.1,DNS:localhost" \
        -keyout "$dir/standin.key" -out "$dir/standin.crt" 2>/dev/null
    # the older PKCS#12 algorithms, which Mono reads
    openssl pkcs12 -export -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 \
        -inkey "$dir/standin.key" -in "$dir/standin.crt" -out "$dir/standin.pfx"
    cp "$dir/standin.crt" /usr/local/share/ca-certificates/backend-standin.crt
    update-ca-certificates >/dev/null
fi
