#!/usr/bin/env bash
# Lays out the update servers' stand-in content in DESTINO: the checked-in manifests and
# placeholder files, the stand-in program (stubs/Programas) under each name that the manifests
# list, and VendaFlex.zip made from stubs/servidor/vendaflex. Needs the solution built (Release).
set -euo pipefail
aqui=$(cd "$(dirname "$0")" && pwd)
destino=$1
programa="$aqui/../Programas/bin/Release/net48/Programas.exe"
base="$destino/instalador.example/LansazoWebInst"

rm -rf "$destino"
mkdir -p "$destino"
cp -r "$aqui/conteudo/." "$destino/"
mkdir -p "$base/SQL"
for nome in adm/LansazoConnection.exe adm/LansazoProcessador.exe adm/LansazoRemotingService.exe \
    adm/LansazoMonitorServicos.exe adm/ModernizaMonitor.exe pdv/LansazoPdvService.exe SQL/SQLEXPR_x64_ENU.exe; do
    cp "$programa" "$base/$nome"
done
mkdir -p "$base/VendaFlex"
(cd "$aqui/vendaflex" && python3 -c 'import sys, zipfile, os
with zipfile.ZipFile(sys.argv[1], "w") as z:
    for raiz, pastas, arquivos in os.walk("."):
        for p in pastas: z.write(os.path.join(raiz, p))
        for a in arquivos: z.write(os.path.join(raiz, a))' "$base/VendaFlex/VendaFlex.zip")
