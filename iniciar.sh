#!/bin/bash
# Inicia o stand-in da API em 127.0.0.1 e depois o ImprimeRomaneio numa pasta de trabalho sem espaços.
# Uso: ./iniciar.sh [pasta de trabalho] [porta da API]   (padrão: /tmp/imprime-romaneio e 5000)
set -e
raiz=$(cd "$(dirname "$0")" && pwd)
pasta=${1:-/tmp/imprime-romaneio}
porta=${2:-5000}
dotnet build "$raiz/ImprimeRomaneio.slnx" -v q -nologo
exe="$raiz/src/bin/Debug/net48/ImprimeRomaneio.exe"
# Nesta máquina o IP do aplicativo é descoberto por 127.0.0.1, não pelo endereço padrão do App.config.
sed -i 's|<value>8\.8\.8\.8</value>|<value>127.0.0.1</value>|' "$exe.config"
mkdir -p "$pasta"
cd "$pasta"
mono "$raiz/stubs/ApiServidor/bin/Debug/net48/ApiServidor.exe" "$porta" > api-stand-in.log &
trap "kill $!" EXIT
# O stand-in do driver (libmp2032.so) e o do comando de impressão (imprime-romaneio).
export LD_LIBRARY_PATH="$raiz/stubs/mp2032/bin" PATH="$raiz/stubs:$PATH"
if [ -n "$DISPLAY" ]; then mono "$exe"; else xvfb-run -a mono "$exe"; fi
