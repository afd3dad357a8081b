#!/usr/bin/env bash
# Stand-in para os servidores do fabricante (ServidorBuscaNFe), para execuções locais e testes:
# prepara o HTTPS em 127.0.0.1:PORTA, que o programa exige (ele sempre põe https:// no endereço).
#
# - Faz, na primeira vez, um certificado autoassinado para CN=127.0.0.1 (subjectAltName IP:127.0.0.1)
#   e o grava onde o HttpListener do Mono o procura para a porta:
#   ${XDG_CONFIG_HOME:-~/.config}/.mono/httplistener/PORTA.cer (DER) e PORTA.pvk (chave RSA, PVK sem senha).
#   Nas vezes seguintes reaproveita o que já existe enquanto for válido (a chave privada nunca sai da máquina
#   nem entra no repositório: é feita aqui, na execução). A chave é refeita até o Mono conseguir carregá-la.
# - Põe o certificado entre os confiáveis do usuário no Mono (cert-sync --user: o repositório do BTLS,
#   new-certs/Trust, e o antigo, certs/Trust), para que um HttpWebRequest comum a https://127.0.0.1:PORTA/
#   seja aceito sem ServerCertificateValidationCallback. cert-sync só acrescenta; um certificado desta
#   porta que seja trocado é tirado dos confiáveis aqui.
#
# Uso: preparar-certificado.sh PORTA
set -euo pipefail

PORTA="${1:-}"
if ! [[ "$PORTA" =~ ^[0-9]+$ ]]; then
    echo "Uso: $0 PORTA" >&2
    exit 1
fi

for lsComando in openssl cert-sync; do
    if ! command -v "$lsComando" >/dev/null 2>&1; then
        echo "Falta o comando $lsComando (pacotes openssl e mono-complete / ca-certificates-mono)." >&2
        exit 1
    fi
done

lsPastaMono="${XDG_CONFIG_HOME:-$HOME/.config}/.mono"
lsPastaListener="$lsPastaMono/httplistener"
lsCertificado="$lsPastaListener/$PORTA.cer"
lsChave="$lsPastaListener/$PORTA.pvk"
lsTemporaria="$(mktemp -d)"
trap 'rm -rf "$lsTemporaria"' EXIT

mkdir -p "$lsPastaListener"
chmod 700 "$lsPastaListener"

# Impressão digital (SHA-256) de um certificado em PEM ou DER; vazio se o arquivo não é certificado.
impressaoDigital()
{
    openssl x509 -in "$1" -noout -fingerprint -sha256 2>/dev/null ||
        openssl x509 -inform DER -in "$1" -noout -fingerprint -sha256 2>/dev/null || true
}

# Tira dos confiáveis do usuário (BTLS e antigo) as cópias do certificado dado.
removerConfianca()
{
    local lsImpressao lsArquivo
    lsImpressao="$(impressaoDigital "$1")"
    [ -n "$lsImpressao" ] || return 0

    for lsArquivo in "$lsPastaMono"/new-certs/Trust/* "$lsPastaMono"/certs/Trust/*; do
        [ -f "$lsArquivo" ] || continue
        if [ "$(impressaoDigital "$lsArquivo")" = "$lsImpressao" ]; then
            rm -f "$lsArquivo"
            echo "Removido dos confiáveis: $lsArquivo"
        fi
    done
}

# O Mono passa a chave ao BTLS em DER completando d até o tamanho do módulo e p, q, dp, dq e qinv até a metade;
# um valor mais curto vira um INTEGER com zero à esquerda que o BTLS recusa ("Assigning private key failed").
# A chave serve quando todos os valores já têm esses tamanhos.
chaveCarregavel()
{
    openssl rsa "$@" -noout -text 2>/dev/null | awk '
        /^[a-zA-Z]/ { lsCampo = $1; next }
        { gsub(/[ :]/, ""); laHex[lsCampo] = laHex[lsCampo] $0 }
        function bytes(lsHex) { sub(/^00/, "", lsHex); return length(lsHex) / 2 }
        END {
            liModulo = bytes(laHex["modulus:"])
            if (liModulo == 0 || bytes(laHex["privateExponent:"]) != liModulo) exit 1
            split("prime1: prime2: exponent1: exponent2: coefficient:", laCampos, " ")
            for (i in laCampos) if (bytes(laHex[laCampos[i]]) != liModulo / 2) exit 1
        }'
}

lbReaproveitar=0
if [ -f "$lsCertificado" ] && [ -f "$lsChave" ] &&
   openssl x509 -inform DER -in "$lsCertificado" -noout -checkend 2592000 >/dev/null 2>&1; then
    # o par ainda serve se a chave é a do certificado
    lsModuloCertificado="$(openssl x509 -inform DER -in "$lsCertificado" -noout -modulus 2>/dev/null || true)"
    lsModuloChave="$(openssl rsa -inform PVK -in "$lsChave" -noout -modulus 2>/dev/null || true)"
    if [ -n "$lsModuloCertificado" ] && [ "$lsModuloCertificado" = "$lsModuloChave" ] && chaveCarregavel -inform PVK -in "$lsChave"; then
        lbReaproveitar=1
    fi
fi

if [ "$lbReaproveitar" = 1 ]; then
    echo "Certificado da porta $PORTA já existe: $lsCertificado"
else
    if [ -f "$lsCertificado" ]; then
        removerConfianca "$lsCertificado"
    fi

    while openssl genrsa -out "$lsTemporaria/chave.pem" 2048 2>/dev/null && ! chaveCarregavel -in "$lsTemporaria/chave.pem"; do :; done
    # O OU com a porta dá a cada porta um sujeito (e um arquivo nos confiáveis) próprio.
    openssl req -x509 -new -key "$lsTemporaria/chave.pem" -sha256 -days 825 -out "$lsTemporaria/certificado.pem" \
        -subj "/CN=127.0.0.1/O=ServidorBuscaNFe stand-in local/OU=porta $PORTA" \
        -addext "subjectAltName=IP:127.0.0.1" \
        -addext "keyUsage=critical,digitalSignature,keyEncipherment,keyCertSign" \
        -addext "extendedKeyUsage=serverAuth" 2>/dev/null

    openssl x509 -in "$lsTemporaria/certificado.pem" -outform DER -out "$lsTemporaria/certificado.cer"
    openssl rsa -in "$lsTemporaria/chave.pem" -outform PVK -pvk-none -out "$lsTemporaria/chave.pvk" 2>/dev/null

    install -m 644 "$lsTemporaria/certificado.cer" "$lsCertificado"
    install -m 600 "$lsTemporaria/chave.pvk" "$lsChave"
    echo "Certificado da porta $PORTA criado: $lsCertificado e $lsChave"
fi

openssl x509 -inform DER -in "$lsCertificado" -out "$lsTemporaria/confiar.pem"
# cert-sync deixa os confiáveis do usuário iguais ao arquivo que recebe: vão junto os que já estão lá
cp "$lsTemporaria/confiar.pem" "$lsTemporaria/confiaveis.pem"
for lsArquivo in "$lsPastaMono"/new-certs/Trust/*; do
    [ -f "$lsArquivo" ] && openssl x509 -in "$lsArquivo" >> "$lsTemporaria/confiaveis.pem" 2>/dev/null || true
done
cert-sync --quiet --user "$lsTemporaria/confiaveis.pem" >/dev/null
lsHash="$(openssl x509 -in "$lsTemporaria/confiar.pem" -noout -subject_hash)"

lsImpressao="$(impressaoDigital "$lsTemporaria/confiar.pem")"
lbConfiavel=0
for lsArquivo in "$lsPastaMono/new-certs/Trust/$lsHash".*; do
    if [ -f "$lsArquivo" ] && [ "$(impressaoDigital "$lsArquivo")" = "$lsImpressao" ]; then
        lbConfiavel=1
    fi
done

if [ "$lbConfiavel" != 1 ]; then
    echo "O certificado não aparece em $lsPastaMono/new-certs/Trust depois do cert-sync." >&2
    exit 1
fi

echo "Confiável para o Mono (BTLS): $lsPastaMono/new-certs/Trust/$lsHash.*"
echo "Endereço do gerenciador para o programa: https://127.0.0.1:$PORTA/buscanfe-manager/request"
