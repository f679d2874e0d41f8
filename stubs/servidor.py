#!/usr/bin/env python3
"""Stand-in for every server FileUP calls (the company's API, the sign-in service, the document views,
the cloud certificates, ESL Cloud, IxleDex, GW Cloud, Tranzit, the IA service, the stored files).

It is an HTTP proxy on 127.0.0.1: FileUP reaches it through https_proxy/http_proxy. For CONNECT it
terminates TLS with a certificate for the host asked, signed by a CA it makes at start (RUN/ca.crt).
Its state lives in RUN/estado.db (SQLite), seeded from stubs/dados/seed.sql; every request it receives
is recorded in RUN/recebidos.jsonl. It answers from that state and from what it receives.

    python3 stubs/servidor.py RUN_FOLDER      (writes RUN/porta once it listens)
"""
import base64
import json
import os
import re
import sqlite3
import ssl
import subprocess
import sys
import tempfile
import threading
import time
import uuid
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, unquote, urlsplit

AQUI = os.path.dirname(os.path.abspath(__file__))
RUN = os.path.abspath(sys.argv[1] if len(sys.argv) > 1 else "run")
trava = threading.RLock()
ROTAS = []


def rota(metodo, host, caminho):
    def registrar(funcao):
        ROTAS.append((metodo, re.compile(host + "$"), re.compile(caminho + "$"), funcao))
        return funcao
    return registrar


# ---------------------------------------------------------------- estado

def banco():
    caminho = os.path.join(RUN, "estado.db")
    novo = not os.path.exists(caminho)
    con = sqlite3.connect(caminho, check_same_thread=False)
    con.row_factory = sqlite3.Row
    if novo:
        with open(os.path.join(AQUI, "dados", "seed.sql"), encoding="utf-8") as f:
            con.executescript(f.read())
        con.commit()
    return con


DB = None


def consulta(sql, parametros=()):
    with trava:
        cursor = DB.execute(sql, parametros)
        linhas = [dict(l) for l in cursor.fetchall()] if cursor.description else []
        DB.commit()
        return linhas


def gravar_recebido(req, status):
    corpo = req.corpo.decode("utf-8", "replace")
    try:
        corpo = encurtar(json.loads(corpo))
    except ValueError:
        corpo = corpo[:2000]
    linha = {"hora": time.strftime("%Y-%m-%d %H:%M:%S"), "host": req.host, "metodo": req.metodo, "caminho": req.caminho,
             "query": req.query, "status": status, "corpo": corpo}
    with trava, open(os.path.join(RUN, "recebidos.jsonl"), "a", encoding="utf-8") as f:
        f.write(json.dumps(linha, ensure_ascii=False) + "\n")


def encurtar(valor):
    if isinstance(valor, dict):
        return {k: encurtar(v) for k, v in valor.items()}
    if isinstance(valor, list):
        return [encurtar(v) for v in valor]
    if isinstance(valor, str) and len(valor) > 300:
        return valor[:40] + "...(%d)" % len(valor)
    return valor


# ---------------------------------------------------------------- TLS

def preparar_ca():
    ca_key, ca_crt = os.path.join(RUN, "ca.key"), os.path.join(RUN, "ca.crt")
    if not os.path.exists(ca_crt):
        openssl("req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "30", "-subj", "/CN=FileUP Stand-in CA",
                "-addext", "basicConstraints=critical,CA:TRUE", "-addext", "keyUsage=critical,keyCertSign,cRLSign",
                "-keyout", ca_key, "-out", ca_crt)
    chave = os.path.join(RUN, "servidor.key")
    if not os.path.exists(chave):
        openssl("genrsa", "-out", chave, "2048")


def openssl(*args):
    subprocess.run(["openssl", *args], check=True, stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)


contextos = {}


def contexto_tls(host):
    with trava:
        if host not in contextos:
            pasta = os.path.join(RUN, "certs")
            os.makedirs(pasta, exist_ok=True)
            crt, csr, ext = (os.path.join(pasta, host + s) for s in (".crt", ".csr", ".ext"))
            with open(ext, "w") as f:
                f.write("subjectAltName=DNS:%s\nextendedKeyUsage=serverAuth\n" % host)
            openssl("req", "-new", "-key", os.path.join(RUN, "servidor.key"), "-subj", "/CN=" + host, "-out", csr)
            openssl("x509", "-req", "-in", csr, "-CA", os.path.join(RUN, "ca.crt"), "-CAkey", os.path.join(RUN, "ca.key"),
                    "-set_serial", str(uuid.uuid4().int >> 64), "-days", "30", "-extfile", ext, "-out", crt)
            contexto = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
            contexto.load_cert_chain(crt, os.path.join(RUN, "servidor.key"))
            contextos[host] = contexto
        return contextos[host]


# ---------------------------------------------------------------- HTTP

class Req:
    def __init__(self, metodo, host, alvo, headers, corpo):
        partes = urlsplit(alvo)
        self.metodo, self.host, self.caminho = metodo, host.split(":")[0].lower(), unquote(partes.path)
        self.query = {k: v[0] for k, v in parse_qs(partes.query, keep_blank_values=True).items()}
        self.headers, self.corpo = headers, corpo

    def json(self):
        try:
            return json.loads(self.corpo.decode("utf-8"))
        except ValueError:
            raise Resposta(400, {"success": False, "message": "JSON inválido"})

    def bearer(self):
        valor = self.headers.get("Authorization", "")
        return valor[7:].strip() if valor.lower().startswith("bearer ") else valor.strip()


class Resposta(Exception):
    def __init__(self, status, corpo, tipo=None):
        super().__init__(status)
        self.status, self.corpo, self.tipo = status, corpo, tipo


def exigir(condicao, status, mensagem):
    if not condicao:
        raise Resposta(status, {"success": False, "message": mensagem})


def atender(req):
    for metodo, host, caminho, funcao in ROTAS:
        h = host.match(req.host)
        if metodo == req.metodo and h:
            m = caminho.match(req.caminho)
            if m:
                return funcao(req, *h.groups(), *m.groups())
    raise Resposta(404, {"success": False, "message": "rota desconhecida: %s %s%s" % (req.metodo, req.host, req.caminho)})


class Proxy(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    host_tls = None

    def log_message(self, formato, *args):
        pass

    def do_CONNECT(self):
        host = self.path.split(":")[0]
        self.send_response(200, "Connection Established")
        self.end_headers()
        self.wfile.flush()
        try:
            tls = contexto_tls(host).wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError):
            self.close_connection = True
            return
        self.connection, self.host_tls = tls, host
        self.rfile, self.wfile = tls.makefile("rb", -1), tls.makefile("wb", 0)
        self.close_connection = False
        while not self.close_connection:
            self.handle_one_request()

    def processar(self):
        tamanho = int(self.headers.get("Content-Length") or 0)
        corpo = self.rfile.read(tamanho) if tamanho else b""
        if self.headers.get("Transfer-Encoding", "").lower() == "chunked":
            corpo = self.ler_chunked()
        host = self.host_tls or urlsplit(self.path).hostname or self.headers.get("Host", "")
        req = Req(self.command, host, self.path, self.headers, corpo)
        try:
            resposta = atender(req)
            status, dados, tipo = ((resposta if isinstance(resposta, tuple) else (200, resposta)) + (None,))[:3]
        except Resposta as r:
            status, dados, tipo = r.status, r.corpo, r.tipo
        except Exception as e:  # erro do próprio stand-in: responde 500 com a causa
            status, dados, tipo = 500, {"success": False, "message": "%s: %s" % (type(e).__name__, e)}, None
        gravar_recebido(req, status)
        if isinstance(dados, (dict, list)):
            dados, tipo = json.dumps(dados, ensure_ascii=False).encode("utf-8"), tipo or "application/json; charset=utf-8"
        elif isinstance(dados, str):
            dados = dados.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", tipo or "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(dados)))
        self.end_headers()
        self.wfile.write(dados)

    def ler_chunked(self):
        corpo = b""
        while True:
            tamanho = int(self.rfile.readline().strip().split(b";")[0], 16)
            if tamanho == 0:
                self.rfile.readline()
                return corpo
            corpo += self.rfile.read(tamanho)
            self.rfile.readline()

    do_GET = do_POST = do_PUT = do_DELETE = processar


# ---------------------------------------------------------------- API central (novaGen)

def traduzir(sql):
    s = sql.replace("\r", " ")
    s = re.sub(r"(?i)\buse\s+\w+", " ", s)
    s = re.sub(r"\[\w+\]\.\w+\.dbo\.", "", s)
    s = re.sub(r"(?i)\bgetdate\(\)", "datetime('now','localtime')", s)
    s = re.sub(r"(?i)INFORMATION_SCHEMA\.TABLES",
               "(select name as TABLE_NAME, 'BASE TABLE' as TABLE_TYPE from sqlite_master where type = 'table')", s)
    s = s.strip()
    m = re.match(r"(?is)^begin\b(.*)\bend$", s)
    if m:
        s = m.group(1).strip()
    if s.startswith("("):  # (SELECT ...) UNION SELECT ...
        nivel = 0
        for i, c in enumerate(s):
            nivel += {"(": 1, ")": -1}.get(c, 0)
            if nivel == 0:
                if re.match(r"(?i)\s*union\b", s[i + 1:]):
                    s = s[1:i] + s[i + 1:]
                break
    return s


def executar_tsql(sql):
    s = traduzir(sql)
    m = re.match(r"(?is)^if\s+exists\s*\((.*)\)\s*begin(.*)\bend\s+else\s+begin(.*)\bend$", s)
    if m:
        s = m.group(2) if consulta(m.group(1)) else m.group(3)
    linhas = consulta(s.strip())
    for coluna in re.findall(r"(?i)cast\s*\(.+?\s+as\s+bit\s*\)\s+as\s+\[?(\w+)\]?", s):
        for linha in linhas:
            linha[coluna] = bool(linha[coluna])
    return linhas


@rota("POST", r"api\.(?:pelvilio|vendor)\.example", r"/(novaGen)")
def nova_gen(req, base):
    api_key(req)
    exigir("raw" in req.query, 400, "use ?raw")
    try:
        return executar_tsql(req.corpo.decode("utf-8"))
    except sqlite3.Error as e:
        raise Resposta(400, {"success": False, "message": "erro de SQL: %s" % e})


def api_key(req):
    exigir(consulta("select 1 from apiKeys where chave = ?", (req.headers.get("x-api-key", ""),)), 401, "x-api-key inválida")


def registrar_imagem(tenant, upload):
    exigir(upload.get("chave") and upload.get("nomeArquivo") and upload.get("idImagem"), 422, "chave, nomeArquivo e idImagem obrigatórios")
    pdf = decodificar(upload.get("base64"), b"%PDF")
    exigir(upload.get("fileSize") == len(pdf), 422, "fileSize não confere com o arquivo")
    guardar_arquivo(tenant, upload["nomeArquivo"], pdf)
    consulta("insert or replace into tbdImagens values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, 0, datetime('now','localtime'))",
             (upload["idImagem"], tenant, upload["chave"], upload["nomeArquivo"], upload.get("endArquivo"), upload.get("Caixa"),
              upload.get("loteIdentifier"), upload.get("userID"), len(pdf), upload.get("dtEntrega"), upload.get("isDevolucao")))
    return {"success": True, "idImagem": upload["idImagem"],
            "url": "https://api.docstore.example/file/%s/%s" % (quote(tenant), quote(upload["nomeArquivo"]))}


@rota("POST", r"api\.(?:pelvilio|vendor)\.example", r"/uploadComprovante")
def upload_v1(req):
    api_key(req)
    tenant = req.query.get("tenant") or ""
    exigir(consulta("select 1 from sqlite_master where type = 'table' and name = ?", ("Dados" + tenant,)), 404, "tenant v1 não encontrado")
    return registrar_imagem(tenant, req.json())


@rota("POST", r"api\.(?:pelvilio|vendor)\.example", r"/v2/uploadComprovante")
def upload_v2(req):
    api_key(req)
    if req.headers.get("Authorization"):
        usuario_logado(req)
    tenant = tenant_por(req.query.get("tenant") or "")["tenantName"]
    return registrar_imagem(tenant, req.json())


@rota("POST", r"api\.(?:pelvilio|vendor)\.example", r"/uploadOCI")
def upload_oci(req):
    api_key(req)
    corpo = req.json()
    tenant = req.query.get("tenant") or ""
    exigir(corpo.get("bucket") and corpo.get("objeto") == "%s/baixados/%s" % (tenant, (corpo.get("upload") or {}).get("nomeArquivo")), 422, "bucket/objeto inválidos")
    return registrar_imagem(tenant, corpo["upload"])


@rota("POST", r"api\.(?:pelvilio|vendor)\.example", r"/sendTransactionalMail")
def enviar_email(req):
    api_key(req)
    corpo = req.json()
    exigir(re.fullmatch(r"[^@\s]+@[^@\s]+\.[^@\s]+", corpo.get("to") or ""), 422, "destinatário inválido")
    exigir(corpo.get("subject") and corpo.get("html"), 422, "assunto e html obrigatórios")
    consulta("insert into emails (para, assunto, html, dtEnvio) values (?, ?, ?, datetime('now','localtime'))", (corpo["to"], corpo["subject"], corpo["html"]))
    return {"success": True, "message": "E-mail enviado para %s" % corpo["to"]}


@rota("POST", r"api\.(?:pelvilio|vendor)\.example", r"/uploadLote")
def upload_lote(req):
    api_key(req)
    corpo = req.json()
    exigir(corpo.get("loteIdentifier") and isinstance(corpo.get("arquivos"), list), 422, "loteIdentifier e arquivos obrigatórios")
    consulta("insert or replace into lotes values (?, ?, ?, ?, ?, datetime('now','localtime'))",
             (corpo["loteIdentifier"], corpo.get("loteID"), corpo.get("tenant"), corpo.get("usuario"), json.dumps(corpo["arquivos"], ensure_ascii=False)))
    return {"success": True, "message": "Lote recebido"}


# ---------------------------------------------------------------- login (Supabase)

@rota("POST", r"auth\.pelvilio\.example", r"/auth/v1/token")
def token(req):
    exigir(consulta("select 1 from authConfig where apikey = ?", (req.headers.get("apikey", ""),)), 401, "apikey inválida")
    exigir(req.query.get("grant_type") == "refresh_token", 400, "grant_type não suportado")
    usuario = consulta("select * from usuarios where refresh_token = ?", (req.json().get("refresh_token") or "",))
    exigir(usuario, 400, "Invalid Refresh Token")
    acesso = uuid.uuid4().hex
    consulta("insert into tokens values (?, ?, ?)", (acesso, usuario[0]["email"], time.time() + 3600))
    return {"access_token": acesso, "token_type": "bearer", "expires_in": 3600, "refresh_token": usuario[0]["refresh_token"],
            "user": {"id": usuario[0]["id"], "email": usuario[0]["email"]}}


def usuario_logado(req):
    linha = consulta("select email from tokens where token = ? and expira > ?", (req.bearer(), time.time()))
    exigir(linha, 401, "token inválido ou expirado")
    return linha[0]["email"]


# ---------------------------------------------------------------- views de documentos

def tipo_documento(chave):
    return {"55": "NF-e", "57": "CT-e"}.get((chave or "")[20:22], "")


def mesmo_valor(a, b):
    a, b = str(a or "").strip(), str(b or "").strip()
    return a.lstrip("0") == b.lstrip("0") if a.isdigit() and b.isdigit() else a.lower() == b.lower()


@rota("GET", r"(?:portal\.example|api\.receipts\.example)", r"/api/v2/views/comprovantes")
def views_comprovantes(req):
    usuario_logado(req)
    exigir(req.query.get("tenantIdentifier"), 400, "tenantIdentifier obrigatório")
    filtros = json.loads(req.query.get("filters") or "[]")
    campos = {"NF": "NF", "Serie": "Serie", "Tipo": "Tipo", "CHAVE_DE_ACESSO": "Chave"}
    dados = []
    for linha in consulta("select * from tbdDados where tenantIdentifier = ?", (req.query["tenantIdentifier"],)):
        linha["Tipo"] = tipo_documento(linha["Chave"])
        if all(f.get("operator") == "equals" and mesmo_valor(linha.get(campos.get(f.get("field"), "")), f.get("value")) for f in filtros):
            dados.append({"CHAVE_DE_ACESSO": linha["Chave"], "NF": linha["NF"], "Serie": linha["Serie"], "Tipo": linha["Tipo"],
                          "REMETENTE": linha["Rem"], "CNPJ_REMETENTE": linha["CNPJRem"], "DESTINATARIO": linha["Dest"],
                          "CNPJ_DESTINATARIO": linha["CNPJDest"], "DtEmissao": linha["DtEmissao"]})
    tamanho = int(req.query.get("pageSize") or 100)
    return {"data": dados[:tamanho], "total": len(dados), "page": int(req.query.get("page") or 1), "pageSize": tamanho}


# ---------------------------------------------------------------- certificados na nuvem

def tenant_por(nome_ou_id):
    linha = consulta("select * from tbdTenants where tenantIdentifier = ? or tenantName = ?", (nome_ou_id, nome_ou_id))
    exigir(linha, 404, "tenant não encontrado: %s" % nome_ou_id)
    return linha[0]


@rota("GET", r"ixledex\.example", r"/api/tenants/([^/]+)/certificates")
def certificados(req, tenant):
    usuario_logado(req)
    t = tenant_por(tenant)
    lista = []
    for c in consulta("select * from certificados where tenantIdentifier = ?", (t["tenantIdentifier"],)):
        dias = int((time.mktime(time.strptime(c["validUntil"], "%Y-%m-%dT%H:%M:%S")) - time.time()) // 86400)
        lista.append(dict(c, isActive=bool(c["isActive"]), isDefault=bool(c["isDefault"]), daysUntilExpiry=dias,
                          status="valid" if dias > 0 else "expired", canSign=dias > 0 and bool(c["isActive"]), certificateExists=True,
                          uploadedAt="2024-01-01T00:00:00"))
    return {"success": True, "data": {"tenantIdentifier": t["tenantIdentifier"], "tenantName": t["tenantName"], "certificates": lista,
                                      "totalCertificates": len(lista), "activeCertificates": sum(c["isActive"] for c in lista),
                                      "validCertificates": sum(c["canSign"] for c in lista)}}


# ---------------------------------------------------------------- ESL Cloud (<tenant>.eslcloud.com.br)

def esl_autenticar(req, tenant):
    if not consulta("select 1 from tbdConfigESLCloud where tenant = ? and Token = ?", (tenant, req.bearer())):
        raise Resposta(401, {"errors": "Token inválido"})


def esl_documento(chave, modelo):
    linha = consulta("select * from tbdDados where Chave = ?", (chave or "",))
    if not linha or tipo_documento(chave) != modelo:
        raise Resposta(422, {"errors": "Documento não encontrado: %s" % chave})
    return linha[0]


def esl_frete(tenant, referencia):
    for linha in consulta("select * from eslFretes where tenant = ?", (tenant,)):
        if referencia in (linha["cte_key"], str(linha["id"]), linha["barcode"]):
            return linha
    raise Resposta(422, {"errors": "Frete não encontrado: %s" % referencia})


def esl_exigir_url(url):
    if not re.match(r"https?://", url or ""):
        raise Resposta(422, {"errors": "delivery_receipt_url inválida"})


@rota("POST", r"([\w-]+)\.eslcloud\.com\.br", r"/api/freight_delivery_receipts")
def esl_comprovante_cte(req, tenant):
    esl_autenticar(req, tenant)
    frete = (req.json().get("freight_delivery_receipt") or {}).get("freight") or {}
    esl_exigir_url(frete.get("delivery_receipt_url"))
    linha = esl_frete(tenant, frete.get("cte_key") or frete.get("barcode") or "")
    return 201, {"id": uuid.uuid4().int % 100000, "freight_id": linha["id"], "message": "Comprovante registrado"}


@rota("POST", r"([\w-]+)\.eslcloud\.com\.br", r"/api/freight_invoice_delivery_receipts")
def esl_comprovante_nfe(req, tenant):
    esl_autenticar(req, tenant)
    nota = (req.json().get("freight_invoice_delivery_receipt") or {}).get("invoice") or {}
    esl_exigir_url(nota.get("delivery_receipt_url"))
    esl_documento(nota.get("key"), "NF-e")
    return 201, {"id": uuid.uuid4().int % 100000, "message": "Comprovante registrado"}


def esl_ocorrencia(corpo):
    ocorrencia = corpo.get("invoice_occurrence") or {}
    if not isinstance((ocorrencia.get("occurrence") or {}).get("code"), int) or not ocorrencia.get("occurrence_at"):
        raise Resposta(422, {"errors": "occurrence.code e occurrence_at obrigatórios"})
    return ocorrencia


@rota("POST", r"([\w-]+)\.eslcloud\.com\.br", r"/api/invoice_occurrences")
def esl_ocorrencia_nfe(req, tenant):
    esl_autenticar(req, tenant)
    ocorrencia = esl_ocorrencia(req.json())
    esl_documento((ocorrencia.get("invoice") or {}).get("key"), "NF-e")
    return 201, {"id": uuid.uuid4().int % 100000, "message": "Ocorrência registrada"}


@rota("POST", r"([\w-]+)\.eslcloud\.com\.br", r"/api/v1/freights/([^/]+)/invoice_occurrences")
def esl_ocorrencia_cte(req, tenant, frete):
    esl_autenticar(req, tenant)
    esl_ocorrencia(req.json())
    esl_frete(tenant, frete)
    return 201, {"id": uuid.uuid4().int % 100000, "message": "Ocorrência registrada"}


@rota("POST", r"([\w-]+)\.eslcloud\.com\.br", r"/api/v1/freights/([^/]+)/delivery_receipts")
def esl_comprovante_id_frete(req, tenant, frete):
    esl_autenticar(req, tenant)
    imagem = req.json().get("image_base64") or ""
    try:
        exigir(len(base64.b64decode(imagem, validate=True)) > 0, 422, "image_base64 vazia")
    except ValueError:
        raise Resposta(422, {"errors": "image_base64 inválida"})
    esl_frete(tenant, frete)
    return 201, {"id": uuid.uuid4().int % 100000, "message": "Comprovante registrado"}


# ---------------------------------------------------------------- assinatura na nuvem (ixledex.example)

def certificado_pem(id_certificado, nome):
    chave, crt = (os.path.join(RUN, "nuvem_" + id_certificado + s) for s in (".key", ".crt"))
    if not os.path.exists(crt):
        openssl("req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "365", "-subj", "/CN=" + nome, "-keyout", chave, "-out", crt)
    return chave, crt


def assinar_pdf(pdf, chave, crt, motivo, contato):
    """Assinatura PKCS#7 destacada, numa atualização incremental (campo de assinatura no /AcroForm do catálogo)."""
    texto = pdf.decode("latin-1")
    raiz = re.findall(r"/Root\s+(\d+)\s+0\s+R", texto)[-1]
    tamanho = int(re.findall(r"/Size\s+(\d+)", texto)[-1])
    inicio_xref = re.findall(r"startxref\s+(\d+)", texto)[-1]
    catalogo = re.findall(r"(?s)(?:^|\n)\s*%s\s+0\s+obj\s*<<(.*?)>>\s*endobj" % raiz, texto)[-1]
    exigir("/AcroForm" not in catalogo, 422, "documento já possui formulário/assinatura")
    pagina = re.search(r"(\d+)\s+0\s+obj\s*<<(?:(?!endobj).)*?/Type\s*/Page\b", texto, re.S)
    sig, campo = tamanho, tamanho + 1
    espaco = 16384
    objetos = {
        sig: "<< /Type /Sig /Filter /Adobe.PPKLite /SubFilter /adbe.pkcs7.detached /ByteRange [0 0000000000 0000000000 0000000000] "
             "/Contents <%s> /M (D:%s) /Reason (%s) /ContactInfo (%s) >>" % ("0" * espaco, time.strftime("%Y%m%d%H%M%S"), motivo, contato),
        campo: "<< /Type /Annot /Subtype /Widget /FT /Sig /T (Assinatura1) /V %d 0 R /Rect [0 0 0 0] /F 132%s >>"
               % (sig, " /P %s 0 R" % pagina.group(1) if pagina else ""),
        int(raiz): "<<%s /AcroForm << /Fields [%d 0 R] /SigFlags 3 >> >>" % (catalogo, campo),
    }
    saida, posicoes = bytearray(pdf if pdf.endswith(b"\n") else pdf + b"\n"), {}
    for numero, corpo in objetos.items():
        posicoes[numero] = len(saida)
        saida += ("%d 0 obj\n%s\nendobj\n" % (numero, corpo)).encode("latin-1")
    xref = len(saida)
    saida += b"xref\n"
    for numero in sorted(posicoes):
        saida += ("%d 1\n%010d 00000 n \n" % (numero, posicoes[numero])).encode()
    saida += ("trailer\n<< /Size %d /Root %s 0 R /Prev %s >>\nstartxref\n%d\n%%%%EOF\n" % (campo + 1, raiz, inicio_xref, xref)).encode()
    a = saida.index(b"/Contents <", posicoes[sig]) + len(b"/Contents ")
    b = a + espaco + 2
    faixa = b"[0 %010d %010d %010d]" % (a, b, len(saida) - b)
    r = saida.index(b"[0 0000000000 0000000000 0000000000]", posicoes[sig])
    saida[r:r + len(faixa)] = faixa
    with tempfile.TemporaryDirectory() as pasta:
        with open(os.path.join(pasta, "dados"), "wb") as f:
            f.write(bytes(saida[:a]) + bytes(saida[b:]))
        openssl("cms", "-sign", "-binary", "-md", "sha256", "-outform", "DER", "-in", os.path.join(pasta, "dados"),
                "-signer", crt, "-inkey", chave, "-out", os.path.join(pasta, "assinatura"))
        with open(os.path.join(pasta, "assinatura"), "rb") as f:
            assinatura = f.read().hex().upper().encode()
    saida[a + 1:a + 1 + len(assinatura)] = assinatura
    return bytes(saida)


@rota("POST", r"ixledex\.example", r"/api/pdf/sign-with-tenant-certificate")
def assinar_com_certificado(req):
    usuario_logado(req)
    corpo = req.json()
    c = consulta("select * from certificados where id = ? and tenantIdentifier = ?", (corpo.get("certificateId") or "", corpo.get("tenantIdentifier") or ""))
    exigir(c, 404, "certificado não encontrado para o tenant")
    exigir(c[0]["isActive"] and c[0]["validUntil"] > time.strftime("%Y-%m-%dT%H:%M:%S"), 422, "certificado inativo ou vencido")
    pdf = decodificar(corpo.get("file"), b"%PDF")
    opcoes = corpo.get("options") or {}
    limpo = lambda v: re.sub(r"[()\\]", "", str(v or ""))
    assinado = assinar_pdf(pdf, *certificado_pem(c[0]["id"], c[0]["name"]), limpo(opcoes.get("reason")), limpo(opcoes.get("contactInfo")))
    return {"success": True, "signedPdf": {"data": base64.b64encode(assinado).decode(), "size": len(assinado)}, "certificate": c[0]["name"]}


def decodificar(valor, assinatura):
    try:
        dados = base64.b64decode(valor or "", validate=True)
    except ValueError:
        raise Resposta(422, {"success": False, "message": "base64 inválido"})
    exigir(dados.startswith(assinatura), 422, "arquivo inválido")
    return dados


# ---------------------------------------------------------------- IxleDex (ixledex.com.br)

@rota("POST", r"ixledex\.com\.br", r"/api/ia/process-barcode")
def ixledex_codigo_barras(req):
    usuario_logado(req)
    imagem = decodificar(req.json().get("base64"), b"\x89PNG")
    with tempfile.NamedTemporaryFile(suffix=".png") as f:
        f.write(imagem)
        f.flush()
        lidos = subprocess.run(["zbarimg", "--quiet", "--raw", f.name], capture_output=True, text=True).stdout.split()
    chaves = [c for c in lidos if re.fullmatch(r"\d{44}", c)] or lidos
    if not chaves:
        return {"success": False, "message": "Nenhum código de barras encontrado"}
    return {"success": True, "ChaveAcesso": chaves[0]}


@rota("POST", r"ixledex\.com\.br", r"/api/v2/upload/([^/]+)/image")
def ixledex_upload(req, tenant):
    exigir(consulta("select 1 from ixledexTokens where tenant = ? and token = ?", (tenant, req.bearer())), 401, "token inválido para o tenant")
    corpo = req.json()
    exigir(re.fullmatch(r"\d{44}", corpo.get("chave") or ""), 422, "chave inválida")
    pdf = decodificar(corpo.get("base64"), b"%PDF")
    guardar_arquivo("ixledex_" + tenant, corpo["chave"] + ".pdf", pdf)
    return {"success": True, "message": "Comprovante recebido"}


def guardar_arquivo(tenant, nome, dados):
    pasta = os.path.join(RUN, "arquivos", os.path.basename(tenant))
    os.makedirs(pasta, exist_ok=True)
    with open(os.path.join(pasta, os.path.basename(nome)), "wb") as f:
        f.write(dados)


# ---------------------------------------------------------------- GW Cloud (gwmobile.gwcloud.com.br)

gw_sessoes, gw_ocorrencias = {}, {}


@rota("POST", r"gwmobile\.gwcloud\.com\.br", r"/mobile/login")
def gw_login(req):
    corpo = req.json()
    usuario = consulta("select * from gwUsuarios where cnpj = ? and login = ? and pass = ?", (corpo.get("cnpj"), corpo.get("login"), corpo.get("pass")))
    if not usuario:
        raise Resposta(401, {"code": 401, "message": "Usuário ou senha inválidos"})
    token = "GW " + uuid.uuid4().hex
    gw_sessoes[token] = corpo["cnpj"]
    return {"code": 200, "message": "OK", "Authorization": token,
            "user": {"name": corpo["login"], "picture": None, "companyName": "GW", "cpfcnpj": corpo["cnpj"], "changeDate": False}}


def gw_sessao(req):
    if req.headers.get("Authorization") not in gw_sessoes:
        raise Resposta(401, {"code": 401, "message": "Não autorizado"})


@rota("POST", r"gwmobile\.gwcloud\.com\.br", r"/")
def gw_ocorrencia(req):
    gw_sessao(req)
    corpo = req.json()
    exigir(corpo.get("occurrence") and corpo.get("status") == "DONE", 422, "ocorrência inválida")
    consulta_chave = consulta("select 1 from tbdDados where Chave = ?", (corpo.get("locator") or "",))
    if not consulta_chave:
        raise Resposta(404, {"code": 404, "message": "Localizador não encontrado: %s" % corpo.get("locator")})
    guid = str(uuid.uuid4())
    gw_ocorrencias[guid] = corpo["locator"]
    return {"code": 200, "guid": guid, "message": "Ocorrência registrada"}


@rota("POST", r"gwmobile\.gwcloud\.com\.br", r"/mobile/tracking/item/picture")
def gw_foto(req):
    gw_sessao(req)
    partes = {}
    limite = re.search(r'boundary="?([^";]+)', req.headers.get("Content-Type", ""))
    exigir(limite, 400, "multipart esperado")
    for parte in req.corpo.split(b"--" + limite.group(1).encode()):
        if b"\r\n\r\n" in parte:
            cabecalho, dados = parte.split(b"\r\n\r\n", 1)
            nome = re.search(rb'name="?([^";\r\n]+)', cabecalho)
            if nome:
                partes[nome.group(1).decode()] = dados.rstrip(b"\r\n")
    guid = json.loads(partes.get("json") or b"{}").get("guid")
    exigir(guid in gw_ocorrencias, 404, "ocorrência não encontrada")
    exigir((partes.get("picture") or b"").startswith(b"\xff\xd8"), 422, "imagem JPEG esperada")
    guardar_arquivo("gwcloud", guid + ".jpg", partes["picture"])
    return {"code": 200, "message": "Imagem registrada"}


# ---------------------------------------------------------------- Tranzit (api.delivery-portal.example)

tranzit_tokens = set()


@rota("POST", r"api\.delivery-portal\.example", r"/api/auth")
def tranzit_auth(req):
    corpo = req.json()
    exigir(consulta("select 1 from tranzitUsuarios where usuario = ? and senha = ?", (corpo.get("usuario"), corpo.get("senha"))), 401, "credenciais inválidas")
    token = uuid.uuid4().hex
    tranzit_tokens.add(token)
    return {"accessToken": token, "expiresIn": 3600}


@rota("POST", r"api\.delivery-portal\.example", r"/api/pedidos/comprovante")
def tranzit_comprovante(req):
    exigir(req.bearer() in tranzit_tokens, 401, "token inválido")
    corpo = req.json()
    pdf = decodificar(corpo.get("arquivoComprovante"), b"%PDF")
    pedidos = [l for l in consulta("select * from tbdDados where CNPJRem = ?", (corpo.get("cnpjEmitente") or "",))
               if mesmo_valor(l["NF"], corpo.get("numeroPedido"))]
    exigir(pedidos, 404, "pedido não encontrado")
    guardar_arquivo("tranzit", pedidos[0]["Chave"] + ".pdf", pdf)
    return 201, {"id": uuid.uuid4().int % 100000, "message": "Comprovante registrado"}


# ---------------------------------------------------------------- serviço de IA (ia-service.example)

@rota("POST", r"ia-service\.example", r"/api/ia/(process-document-paddle|process-document)")
def ia_documento(req, endpoint):
    usuario_logado(req)
    corpo = req.json()
    pdf = decodificar(corpo.get("base64"), b"%PDF")
    with tempfile.NamedTemporaryFile(suffix=".pdf") as f:
        f.write(pdf)
        f.flush()
        # o leitor principal (OCR "paddle") lê só a primeira página; o de reserva (LLM), o documento inteiro
        paginas = ["-l", "1"] if endpoint == "process-document-paddle" else []
        texto = subprocess.run(["pdftotext", "-layout", *paginas, f.name, "-"], capture_output=True, text=True).stdout
    chaves = list(dict.fromkeys(re.findall(r"(?<!\d)\d{44}(?!\d)", re.sub(r"(?<=\d)[ .](?=\d)", "", texto))))
    nf = re.search(r"(?i)\b(?:NF-?e?|N[ºo°]\.?)\s*[:nº°.]*\s*(\d[\d.]*)", texto)
    serie = re.search(r"(?i)S[ÉE]RIE\s*[:.]?\s*(\d{1,3})", texto)
    if not chaves and not nf:
        raise Resposta(422, {"success": False, "message": "Nenhuma chave ou NF encontrada no documento"})
    resposta = {"success": True, "NumeroNotaFiscal": nf.group(1).replace(".", "") if nf else chaves[0][25:34].lstrip("0"),
                "SerieNF": serie.group(1) if serie else chaves[0][22:25].lstrip("0") if chaves and not nf else ""}
    if chaves:
        resposta["Chaves"] = chaves
    elif nf:
        linhas = [l for l in consulta("select * from tbdDados where tenantIdentifier = ?", (corpo.get("tenantIdentifier") or "",))
                  if mesmo_valor(l["NF"], resposta["NumeroNotaFiscal"]) and (not serie or mesmo_valor(l["Serie"], resposta["SerieNF"]))]
        if linhas:
            resposta["Comprovantes"] = [{"ChaveIndex": l["Chave"], "NF": l["NF"], "Serie": l["Serie"], "Rem": l["Rem"], "Tomador": l["Dest"],
                                         "CNPJRem": l["CNPJRem"], "CNPJTomador": l["CNPJDest"], "DtEmissao": l["DtEmissao"]} for l in linhas]
    return resposta


# ---------------------------------------------------------------- Brudam (<tenant>.brudam.com.br)

def brudam_autenticar(req, tenant):
    exigir(consulta("select 1 from brudamConfig where tenant = ? and token = ?", (tenant, req.bearer())), 401, "token inválido")


def brudam_cte(chave):
    linha = consulta("select d.*, b.toma, b.tomaCNPJ, b.tomaCPF from tbdDados d join brudamCTe b on b.chave = d.Chave where d.Chave = ?", (chave or "",))
    return linha[0] if linha else None


def brudam_tomador(cte):
    """CNPJ/CPF do tomador, como o XML do CT-e o indica (toma3: 0 remetente, 1 expedidor, 2 recebedor, 3 destinatário; toma4)."""
    return {"0": cte["CNPJRem"], "3": cte["CNPJDest"]}.get(cte["toma"]) or cte["tomaCNPJ"] or cte["tomaCPF"]


@rota("GET", r"([\w-]+)\.brudam\.com\.br", r"/api/v1/operacional/cte/xml")
def brudam_xml_cte(req, tenant):
    brudam_autenticar(req, tenant)
    cte = brudam_cte(req.query.get("chave"))
    if not cte:
        return {"status": 0, "message": "CT-e não encontrado", "data": []}
    doc = lambda cnpj, cpf: "<CNPJ>%s</CNPJ>" % cnpj if cnpj else "<CPF>%s</CPF>" % cpf
    partes = [("rem", cte["CNPJRem"], None, cte["Rem"])]
    if cte["toma"] in ("1", "2"):
        partes.append(("exped" if cte["toma"] == "1" else "receb", cte["tomaCNPJ"], cte["tomaCPF"], "Tomador"))
    partes.append(("dest", cte["CNPJDest"], None, cte["Dest"]))
    ide = "<toma4><toma>4</toma>%s</toma4>" % doc(cte["tomaCNPJ"], cte["tomaCPF"]) if cte["toma"] == "4" else "<toma3><toma>%s</toma></toma3>" % cte["toma"]
    xml = ('<?xml version="1.0" encoding="UTF-8"?><cteProc versao="4.00"><CTe><infCte Id="CTe%s" versao="4.00"><ide><nCT>%s</nCT>%s</ide>%s</infCte></CTe></cteProc>'
           % (cte["Chave"], cte["NF"], ide, "".join("<%s>%s<xNome>%s</xNome></%s>" % (t, doc(cnpj, cpf), nome, t) for t, cnpj, cpf, nome in partes)))
    return {"status": 1, "message": "OK", "data": [{"xml": base64.b64encode(xml.encode("utf-8")).decode(), "message": "OK"}]}


@rota("GET", r"([\w-]+)\.brudam\.com\.br", r"/api/v1/operacional/minuta")
def brudam_minuta(req, tenant):
    brudam_autenticar(req, tenant)
    minuta = consulta("select * from brudamMinutas where codigo = ?", (req.query.get("codigo") or "",))
    return {"status": 1 if minuta else 0, "message": "OK" if minuta else "Minuta não encontrada",
            "data": [{"minuta": {"nDocEmit": m["nDocEmit"]}, "toma": {"nDoc": m["tomaNDoc"]}} for m in minuta]}


@rota("POST", r"([\w-]+)\.brudam\.com\.br", r"/api/v1/tracking/ocorrencias")
def brudam_ocorrencia(req, tenant):
    brudam_autenticar(req, tenant)
    retorno = []
    for d in req.json().get("documentos") or []:
        if d.get("tipo") == "NFE":
            esperado = (d.get("documento") or "")[6:20] if consulta("select 1 from tbdDados where Chave = ?", (d.get("documento") or "",)) else None
        elif d.get("tipo") == "CTE":
            cte = brudam_cte(d.get("documento"))
            esperado = brudam_tomador(cte) if cte else None
        else:
            minuta = consulta("select * from brudamMinutas where codigo = ?", (d.get("documento") or "",))
            esperado = minuta[0]["tomaNDoc"] if minuta else None
        comprovante = d.get("comprovante") or {}
        if esperado is None:
            retorno.append({"status": 0, "message": "Documento não encontrado: %s" % d.get("documento")})
        elif (d.get("cliente") or "").lstrip("0") != esperado.lstrip("0"):
            retorno.append({"status": 0, "message": "Cliente %s não é o tomador do documento" % d.get("cliente")})
        elif not isinstance((d.get("ocorrencia") or {}).get("codigo"), int) or d["ocorrencia"]["codigo"] <= 0:
            retorno.append({"status": 0, "message": "Código de ocorrência inválido"})
        elif not (re.match(r"https?://", comprovante.get("url") or "") or (comprovante.get("base64") and decodificar(comprovante["base64"], b"%PDF"))):
            retorno.append({"status": 0, "message": "Comprovante inválido"})
        else:
            retorno.append({"status": 1, "message": "Ocorrência %s registrada para %s" % (d["ocorrencia"]["codigo"], d["documento"])})
    exigir(retorno, 422, "documentos obrigatórios")
    return {"status": 1 if all(r["status"] == 1 for r in retorno) else 0, "message": retorno[0]["message"], "data": retorno}


# ---------------------------------------------------------------- SSW (ssw.inf.br)

ssw_tokens = {}


@rota("POST", r"ssw\.inf\.br", r"/api/generateToken")
def ssw_token(req):
    c = req.json()
    config = consulta("select * from tbdConfigSSW where domain = ? and username = ? and password = ? and cnpj = ?",
                      (c.get("domain"), c.get("username"), c.get("password"), c.get("cnpj_edi")))
    if not config:
        raise Resposta(401, {"success": False, "message": "Domínio, usuário ou senha inválidos"})
    token = uuid.uuid4().hex
    ssw_tokens[token] = c["domain"]
    return {"success": True, "token": token}


@rota("POST", r"ssw\.inf\.br", r"/api/ocorrencia")
def ssw_ocorrencia(req):
    if req.headers.get("Authorization") not in ssw_tokens:
        raise Resposta(401, {"success": False, "message": "Token inválido"})
    c = req.json()
    exigir(c.get("ocorrencia") and c.get("data_hora"), 422, "ocorrência e data/hora obrigatórias")
    if c.get("comprovante") is not None:
        exigir(decodificar(c["comprovante"], b"\xff\xd8") and c.get("extensao") == "jpg", 422, "imagem JPEG esperada")
    else:
        exigir(re.match(r"https?://", c.get("link_comprovante") or ""), 422, "link do comprovante inválido")
    documento = consulta("select * from tbdDados where Chave = ?", (c.get("chave_nfe") or "",))
    if not documento:
        raise Resposta(404, {"success": False, "message": "Documento não localizado no SSW (%s)" % ssw_tokens[req.headers["Authorization"]]})
    return {"success": True, "message": "Ocorrência %s registrada para a NF %s" % (c["ocorrencia"], documento[0]["NF"])}


# ---------------------------------------------------------------- MultiCTe (<tenant>.multicte.com.br, SOAP)

multicte_imagens = {}


def soap(metodo, status, objeto, mensagem):
    return 200, ('<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body><{0}Response xmlns="http://tempuri.org/">'
                 '<{0}Result xmlns:a="http://schemas.datacontract.org/2004/07/Dominio" xmlns:i="http://www.w3.org/2001/XMLSchema-instance">'
                 '<a:Mensagem>{3}</a:Mensagem><a:Objeto>{2}</a:Objeto><a:Status>{1}</a:Status></{0}Result></{0}Response></s:Body></s:Envelope>'
                 ).format(metodo, "true" if status else "false", objeto or "", mensagem), "text/xml; charset=utf-8"


@rota("POST", r"([\w-]+)\.multicte\.com\.br", r"/SGT\.WebService/NFe\.svc")
def multicte(req, tenant):
    corpo = ET.fromstring(req.corpo)
    valor = lambda nome: next((e.text or "" for e in corpo.iter() if e.tag.endswith("}" + nome)), None)
    metodo = (req.headers.get("SOAPAction") or "").strip('"').rsplit("/", 1)[-1]
    if not consulta("select 1 from multicteTokens where tenant = ? and token = ?", (tenant, valor("Token"))):
        return soap(metodo, False, None, "Token inválido")
    if metodo == "EnviarStreamImagemCanhoto":
        try:
            imagem = base64.b64decode(valor("imagem") or "", validate=True)
        except ValueError:
            imagem = b""
        if not imagem.startswith(b"\xff\xd8"):
            return soap(metodo, False, None, "Imagem inválida")
        identificador = uuid.uuid4().hex
        multicte_imagens[identificador] = imagem
        return soap(metodo, True, identificador, "Imagem recebida")
    if metodo == "EnviarImagemCanhoto":
        if valor("tokenImagem") not in multicte_imagens:
            return soap(metodo, False, None, "Imagem não encontrada")
        if not consulta("select 1 from tbdDados where Chave = ?", (valor("chaveNFe") or "",)):
            return soap(metodo, False, None, "NF-e não encontrada")
        if not re.fullmatch(r"\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d", valor("dataEntrega") or ""):
            return soap(metodo, False, None, "Data de entrega inválida")
        guardar_arquivo("multicte", valor("chaveNFe") + ".jpg", multicte_imagens.pop(valor("tokenImagem")))
        return soap(metodo, True, None, "Canhoto vinculado à NF-e")
    return soap(metodo, False, None, "Método desconhecido")


# ---------------------------------------------------------------- M.O. TMS e Runtec

@rota("POST", r"api\.motms\.com\.br", r"/v1/canhotos")
def mo_canhoto(req):
    c = req.json()
    chave = c.get("chaveCte") or c.get("chave") or ""
    exigir(consulta("select 1 from moConfig where apikey = ? and cnpjRaiz = ?", (req.headers.get("x-api-key", ""), chave[6:14])), 401, "x-api-key inválida para o CNPJ")
    exigir(consulta("select 1 from tbdDados where Chave = ?", (chave,)), 404, "documento não encontrado")
    exigir(c.get("imagens") and all(decodificar(i.get("base64"), b"\xff\xd8") and i.get("nomeImagem") for i in c["imagens"]), 422, "imagens inválidas")
    return 201, {"success": True, "message": "Canhoto registrado para %s" % chave}


@rota("POST", r"api\.runtec\.com\.br", r"/v1/comprovantes")
def runtec_comprovante(req):
    try:
        usuario, senha = base64.b64decode(req.headers.get("Authorization", "")[6:]).decode().split(":", 1)
    except ValueError:
        usuario = senha = ""
    config = consulta("select * from runtecUsuarios where usuario = ? and senha = ?", (usuario, senha))
    exigir(config, 401, "credenciais inválidas")
    c = req.json()
    chave = c.get("chave") or ""
    exigir(c.get("cnpjTransportadora") == config[0]["cnpjTransportadora"], 422, "transportadora não confere")
    exigir(c.get("cnpjEmissor") == chave[6:20] and c.get("nf") == int(chave[25:34] or 0) and c.get("serie") == int(chave[22:25] or 0), 422, "NF, série ou emissor não conferem com a chave")
    guardar_arquivo("runtec", c.get("nomeArquivo") or chave + ".pdf", decodificar(c.get("arquivo"), b"%PDF"))
    return 201, {"success": True, "message": "Comprovante recebido"}


# ---------------------------------------------------------------- arquivos guardados

@rota("GET", r"api\.docstore\.example", r"/file/([^/]+)/([^/]+)")
def arquivo_guardado(req, tenant, nome):
    caminho = os.path.join(RUN, "arquivos", os.path.basename(tenant), os.path.basename(nome))
    exigir(os.path.isfile(caminho), 404, "arquivo não encontrado")
    with open(caminho, "rb") as f:
        return 200, f.read(), "application/pdf"


# ---------------------------------------------------------------- início

def main():
    global DB
    os.makedirs(RUN, exist_ok=True)
    preparar_ca()
    DB = banco()
    servidor = ThreadingHTTPServer(("127.0.0.1", 0), Proxy)
    servidor.daemon_threads = True
    with open(os.path.join(RUN, "porta"), "w") as f:
        f.write(str(servidor.server_address[1]))
    servidor.serve_forever()


if __name__ == "__main__":
    main()
