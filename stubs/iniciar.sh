#!/usr/bin/env bash
# Starts BelsaTec on this machine with the stand-ins: lays out the served folder, starts the
# update servers' stand-in (stubs/servidor), makes the folder that stands for the machine's disk
# (execucao/maquina, with a desktop for the shortcuts) and runs the program there.
# Build first: dotnet build BelsaTec.sln -c Release
set -euo pipefail
raiz=$(cd "$(dirname "$0")/.." && pwd)
execucao="$raiz/execucao"
porta=${PORTA:-8765}
exe="$raiz/src/BelsaTec/bin/Release/net48/BelsaTec.exe"

bash "$raiz/stubs/servidor/preparar.sh" "$execucao/servido"
python3 "$raiz/stubs/servidor/servidor.py" "$execucao/servido" "$porta" &
servidor=$!
trap 'kill $servidor' EXIT
for _ in $(seq 50); do (echo > "/dev/tcp/127.0.0.1/$porta") 2>/dev/null && break; sleep 0.1; done

mkdir -p "$execucao/maquina/C:\\Users\\usuario\\Desktop"
cd "$execucao/maquina"
export USERPROFILE='C:\Users\usuario' http_proxy="http://127.0.0.1:$porta" windir="$raiz/stubs/Windows"
mono "$exe"
# A primeira execução grava o BelsaTec.exe.config e reinicia o programa: espera pela nova instância
while pgrep -f "mono $exe" > /dev/null; do sleep 1; done
