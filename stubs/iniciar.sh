#!/usr/bin/env bash
# Starts BelsaTec on this machine with the stand-ins: serves the update servers' stand-in
# (stubs/servidor), makes the folder that stands for the machine's disk (execucao/maquina, with a
# desktop for the shortcuts) and runs the program there. Build first: dotnet build BelsaTec.sln -c Release
set -euo pipefail
raiz=$(cd "$(dirname "$0")/.." && pwd)
exe="$raiz/src/BelsaTec/bin/Release/net48/BelsaTec.exe"

source "$raiz/stubs/servidor/servir.sh" "$raiz/execucao/servido" "${PORTA:-8765}"
mkdir -p "$raiz/execucao/maquina/C:\\Users\\usuario\\Desktop"
cd "$raiz/execucao/maquina"
export USERPROFILE='C:\Users\usuario' windir="$raiz/stubs/Windows"
mono "$exe"
# A primeira execução grava o BelsaTec.exe.config e reinicia o programa: espera pela nova instância
while pgrep -f "mono $exe" > /dev/null; do sleep 1; done
