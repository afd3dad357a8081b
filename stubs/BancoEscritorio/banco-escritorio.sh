#!/usr/bin/env bash
# Stand-in do banco do escritorio (o Sybase SQL Anywhere do sistema contabil, que nao se tem aqui): um cluster
# PostgreSQL proprio em PASTA/dados, ouvindo em 127.0.0.1:PORTA, com o login USUARIO_BELMELIO (senha vazia),
# o esquema BETHADBA com as tabelas do sistema contabil e sa_conn_info() (sistema-contabil.sql), as empresas e o
# numero de serie do escritorio (dados.sql), o DSN ODBC em PASTA/odbc.ini (o programa o acha com ODBCINI=PASTA/odbc.ini)
# e a entrada do DSN no registro do Mono, na lista de fontes ODBC que a tela do escritorio le.
# Uso: banco-escritorio.sh PASTA PORTA [DSN]    inicia (DSN padrao: BuscaNFeEscritorio)
#      banco-escritorio.sh PASTA parar          para o cluster
set -euo pipefail
lsPasta=$(realpath -m "$1")
lsAqui=$(dirname "$(realpath "$0")")
lsBin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
# initdb e postgres nao rodam como root: como root, o cluster e do usuario postgres do sistema
executar() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
if [ "$2" = parar ]; then
    executar "$lsBin/pg_ctl" -D "$lsPasta/dados" -m fast -w stop >/dev/null
    exit
fi
liPorta=$2
lsDSN=${3:-BuscaNFeEscritorio}
mkdir -p "$lsPasta/dados"
[ "$(id -u)" = 0 ] && chown postgres: "$lsPasta/dados"
executar "$lsBin/initdb" -D "$lsPasta/dados" -U postgres -A trust -E UTF8 --no-locale >/dev/null
executar "$lsBin/pg_ctl" -D "$lsPasta/dados" -l "$lsPasta/dados/postgres.log" -w \
    -o "-p $liPorta -k $lsPasta/dados -c listen_addresses=127.0.0.1" start >/dev/null
psql -h 127.0.0.1 -p "$liPorta" -U postgres -d postgres -q -v ON_ERROR_STOP=1 \
    -f "$lsAqui/sistema-contabil.sql" -f "$lsAqui/dados.sql"

cat > "$lsPasta/odbc.ini" <<INI
[$lsDSN]
Description = Banco do escritorio (stand-in PostgreSQL do SQL Anywhere)
Driver = PostgreSQL Unicode
Servername = 127.0.0.1
Port = $liPorta
Database = postgres
ByteaAsLongVarBinary = 1
INI
# a fonte ODBC como o administrador ODBC do Windows a registra: nome do DSN = driver do SQL Anywhere
csharp -e "using (var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@\"Software\\ODBC\\ODBC.INI\\ODBC Data Sources\")) k.SetValue(\"$lsDSN\", \"SQL Anywhere 17\");"
echo "Banco do escritorio em 127.0.0.1:$liPorta; DSN $lsDSN: export ODBCINI=$lsPasta/odbc.ini"
