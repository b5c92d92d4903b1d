# Sourced by stubs/iniciar.sh and tests/executar.sh: source servir.sh DESTINO PORTA
# Lays out the update servers' stand-in content in DESTINO (the checked-in manifests and
# placeholder files, the stand-in program stubs/Programas under each name that the manifests list,
# VendaFlex.zip made from stubs/servidor/vendaflex), then serves it with servidor.py on
# 127.0.0.1:PORTA until the calling script exits. Needs the solution built (Release).
stubs_servidor=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
servido=$1
programa="$stubs_servidor/../Programas/bin/Release/net48/Programas.exe"
base="$servido/instalador.example/LansazoWebInst"

rm -rf "$servido"
mkdir -p "$servido"
cp -r "$stubs_servidor/conteudo/." "$servido/"
mkdir -p "$base/SQL" "$base/VendaFlex"
for nome in adm/LansazoConnection.exe adm/LansazoProcessador.exe adm/LansazoRemotingService.exe \
    adm/LansazoMonitorServicos.exe adm/ModernizaMonitor.exe pdv/LansazoPdvService.exe SQL/SQLEXPR_x64_ENU.exe; do
    cp "$programa" "$base/$nome"
done
(cd "$stubs_servidor/vendaflex" && python3 -c 'import sys, zipfile, os
with zipfile.ZipFile(sys.argv[1], "w") as z:
    for raiz, pastas, arquivos in os.walk("."):
        for nome in pastas + arquivos: z.write(os.path.join(raiz, nome))' "$base/VendaFlex/VendaFlex.zip")

python3 "$stubs_servidor/servidor.py" "$servido" "$2" > "$servido.log" 2>&1 &
servidor_pid=$!
trap 'kill $servidor_pid' EXIT
for _ in $(seq 50); do (echo > "/dev/tcp/127.0.0.1/$2") 2>/dev/null && break; sleep 0.1; done
export http_proxy="http://127.0.0.1:$2"
