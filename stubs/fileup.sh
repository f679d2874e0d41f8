#!/usr/bin/env bash
# The start command: builds FileUP if needed, starts the stand-in of its servers and runs FileUP.exe under Mono
# (under xvfb-run when there is no DISPLAY), with a run folder of its own: run/ at the project's root, or FILEUP_RUN.
# A run without a config gets the example one (stubs/dados/config.json) and a PFX certificate made with openssl.
set -euo pipefail
raiz=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$raiz/FileUP.csproj" -nologo -v q
source "$raiz/stubs/ambiente.sh" "${FILEUP_RUN:-$raiz/run}"
dados="$HOME/.config/Infordoc Gestão Documental"
if [ ! -f "$dados/config.json" ]; then
  mkdir -p "$FILEUP_RUN/entrada/erros" "$FILEUP_RUN/saida"
  openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/CN=TRANSPORTES TESTE LTDA" \
    -keyout "$FILEUP_RUN/certificado.key" -out "$FILEUP_RUN/certificado.crt" 2> /dev/null
  openssl pkcs12 -export -inkey "$FILEUP_RUN/certificado.key" -in "$FILEUP_RUN/certificado.crt" \
    -out "$FILEUP_RUN/certificado.pfx" -passout pass:1234 -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
  sed "s|@RUN@|$FILEUP_RUN|g" "$raiz/stubs/dados/config.json" > "$dados/config.json"
fi
cd "$raiz/bin/Debug/net48"
if [ -n "${DISPLAY:-}" ]; then mono FileUP.exe; else xvfb-run -a mono FileUP.exe; fi
