#!/bin/bash
# Makes the HTTPS stand-ins' certificate for 127.0.0.1/localhost once per machine, adds it to the
# machine's trust store (Mono's store follows it through ca-certificates-mono) and copies the PFX the
# stand-ins serve beside the programs: ./stubs/StandIns/make-cert.sh [out]   (needs root)
set -e
dir="${1:-out}"
store=/var/lib/backend-standin
trusted=/usr/local/share/ca-certificates/backend-standin.crt
mkdir -p "$dir" "$store"
if [ ! -f "$store/standin.pfx" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=127.0.0.1" \
        -addext "subjectAltName=IP:127.0.0.1,DNS:localhost" \
        -keyout "$store/standin.key" -out "$store/standin.crt" 2>/dev/null
    # the older PKCS#12 algorithms, which Mono reads
    openssl pkcs12 -export -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 \
        -inkey "$store/standin.key" -in "$store/standin.crt" -out "$store/standin.pfx"
fi
if ! cmp -s "$store/standin.crt" "$trusted"; then
    cp "$store/standin.crt" "$trusted"
    # Mono's store keeps a certificate of the same subject from before; it is replaced
    rm -f "/usr/share/.mono/new-certs/Trust/$(openssl x509 -noout -hash -in "$trusted").0"
    update-ca-certificates >/dev/null
fi
cp "$store/standin.pfx" "$dir/standin.pfx"
