#!/usr/bin/env python3
"""Stand-in for the carrier's SQL Server that ESL Desktop (class ESLDesk) and WayOut (class Wayout) write to with
System.Data.SqlClient: a small TDS server on 127.0.0.1 that speaks just what Mono's SqlClient sends for them
(PRELOGIN without encryption, LOGIN7 for one user, SQL batches and the RPC sp_executesql with bigint, int, varchar
and nvarchar parameters) and runs each statement for real on RUN/sqlserver.db (SQLite), seeded from
stubs/dados/sqlserver.sql. T-SQL that SQLite cannot run as written (getDate()) is translated; failures go back
as error tokens.

    python3 stubs/sqlserver.py RUN_FOLDER USER PASSWORD      (writes RUN/porta_sql once it listens)
"""
import os
import re
import socketserver
import sqlite3
import struct
import sys
import threading

AQUI = os.path.dirname(os.path.abspath(__file__))
RUN, USUARIO, SENHA = os.path.abspath(sys.argv[1]), sys.argv[2], sys.argv[3]
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # SQL_Latin1_General_CP1_CI_AS (página de código 1252)
trava = threading.Lock()


def banco():
    caminho = os.path.join(RUN, "sqlserver.db")
    novo = not os.path.exists(caminho)
    con = sqlite3.connect(caminho, check_same_thread=False)
    if novo:
        with open(os.path.join(AQUI, "dados", "sqlserver.sql"), encoding="utf-8") as f:
            con.executescript(f.read())
        con.commit()
    return con


DB = banco()


def ucs2(texto):
    return texto.encode("utf-16-le")


def b_varchar(texto):
    return bytes([len(texto)]) + ucs2(texto)


def token(tipo, corpo):
    return bytes([tipo]) + struct.pack("<H", len(corpo)) + corpo


def done(tipo=0xFD, status=0, comando=0, linhas=0):
    return struct.pack("<BHHQ", tipo, status, comando, linhas)


def erro(numero, mensagem, classe=16):
    return token(0xAA, struct.pack("<iBB", numero, 1, classe) + struct.pack("<H", len(mensagem)) + ucs2(mensagem)
                 + b_varchar("FILEUP-SQL") + b_varchar("") + struct.pack("<i", 1))


def executar(sql, parametros):
    """Roda a instrução no SQLite e devolve os tokens do resultado (colunas e linhas), ou None, e as linhas afetadas"""
    sql = re.sub(r"(?i)\bgetdate\(\)", "datetime('now', 'localtime')", sql)
    # dicas de tabela (WITH (UPDLOCK, HOLDLOCK)): o SQLite já serializa as escritas
    sql = re.sub(r"(?i)\bwith\s*\(\s*(?:updlock|holdlock)(?:\s*,\s*(?:updlock|holdlock))*\s*\)", "", sql)
    with trava:
        cursor = DB.execute(sql, parametros)
        linhas = cursor.fetchall() if cursor.description else None
        DB.commit()
    if linhas is None:
        return None, cursor.rowcount
    colunas = list(zip(*linhas)) if linhas else [()] * len(cursor.description)
    tipos = []
    metadados = struct.pack("<H", len(cursor.description))
    for descricao, valores in zip(cursor.description, colunas):
        tipo = next((type(v) for v in valores if v is not None), str)
        tipos.append(tipo)
        info = b"\x26\x08" if tipo is int else b"\xE7" + struct.pack("<H", 8000) + COLLATION
        metadados += struct.pack("<IH", 0, 1) + info + b_varchar(descricao[0])
    saida = bytes([0x81]) + metadados
    for linha in linhas:
        saida += b"\xD1"
        for tipo, valor in zip(tipos, linha):
            if valor is None:
                saida += b"\x00" if tipo is int else b"\xFF\xFF"
            elif tipo is int:
                saida += b"\x08" + struct.pack("<q", valor)
            else:
                texto = ucs2(str(valor))
                saida += struct.pack("<H", len(texto)) + texto
    return saida, len(linhas)


class Leitor:
    def __init__(self, dados):
        self.dados, self.pos = dados, 0

    def ler(self, n):
        self.pos += n
        return self.dados[self.pos - n:self.pos]

    def numero(self, formato):
        return struct.unpack("<" + formato, self.ler(struct.calcsize(formato)))[0]

    def valor(self):
        """Lê o TYPE_INFO e o valor de um parâmetro de RPC"""
        tipo = self.numero("B")
        if tipo == 0x26:  # INTN (int, bigint)
            self.ler(1)
            tamanho = self.numero("B")
            return self.numero({4: "i", 8: "q"}[tamanho]) if tamanho else None
        if tipo not in (0xE7, 0xA7):  # NVARCHAR, VARCHAR
            raise ValueError("tipo de parâmetro não suportado: 0x%02X" % tipo)
        maximo = self.numero("H")
        self.ler(5)
        if maximo == 0xFFFF:  # (max): em pedaços (PLP)
            if self.numero("Q") == 0xFFFFFFFFFFFFFFFF:
                return None
            dados = b""
            while True:
                tamanho = self.numero("I")
                if tamanho == 0:
                    break
                dados += self.ler(tamanho)
        else:
            tamanho = self.numero("H")
            if tamanho == 0xFFFF:
                return None
            dados = self.ler(tamanho)
        return dados.decode("utf-16-le" if tipo == 0xE7 else "cp1252")


class Sessao(socketserver.BaseRequestHandler):
    def receber(self):
        """Lê uma mensagem (um ou mais pacotes até o fim da mensagem); devolve o tipo e os dados"""
        tipo, dados = None, b""
        while True:
            cabecalho = self.ler(8)
            if len(cabecalho) < 8:
                return None, None
            tipo, status, tamanho = struct.unpack(">BBH", cabecalho[:4])
            dados += self.ler(tamanho - 8)
            if status & 0x01:
                return tipo, dados

    def ler(self, n):
        dados = b""
        while len(dados) < n:
            parte = self.request.recv(n - len(dados))
            if not parte:
                break
            dados += parte
        return dados

    def enviar(self, dados, tipo=0x04):
        for inicio in range(0, max(len(dados), 1), 4088):
            parte = dados[inicio:inicio + 4088]
            fim = 0x01 if inicio + 4088 >= len(dados) else 0x00
            self.request.sendall(struct.pack(">BBHHBB", tipo, fim, len(parte) + 8, 0, 1, 0) + parte)

    def handle(self):
        while True:
            tipo, dados = self.receber()
            if tipo is None:
                return
            if tipo == 0x12:  # PRELOGIN: versão, criptografia não suportada, instância ok, sem MARS
                opcoes = [(0x00, bytes([15, 0, 0x07, 0xD0, 0, 0])), (0x01, b"\x02"), (0x02, b"\x00"), (0x04, b"\x00")]
                posicao, cabecalhos, valores = 5 * len(opcoes) + 1, b"", b""
                for opcao, valor in opcoes:
                    cabecalhos += struct.pack(">BHH", opcao, posicao + len(valores), len(valor))
                    valores += valor
                self.enviar(cabecalhos + b"\xFF" + valores)
            elif tipo == 0x10:  # LOGIN7
                if not self.login(dados):
                    return
            elif tipo in (0x01, 0x03):  # SQL batch, RPC
                self.enviar(self.comando(tipo, dados))
            elif tipo == 0x06:  # attention
                self.enviar(done(status=0x20))

    def login(self, dados):
        def campo(deslocamento, senha=False):
            inicio, tamanho = struct.unpack("<HH", dados[deslocamento:deslocamento + 4])
            texto = dados[inicio:inicio + 2 * tamanho]
            if senha:
                texto = bytes((((b ^ 0xA5) & 0x0F) << 4) | ((b ^ 0xA5) >> 4) for b in texto)
            return texto.decode("utf-16-le")

        usuario, senha, base = campo(40), campo(44, True), campo(68)
        if usuario != USUARIO or senha != SENHA:
            self.enviar(erro(18456, "Login failed for user '%s'." % usuario, 14) + done(status=0x02))
            return False
        self.enviar(token(0xE3, b"\x01" + b_varchar(base) + b_varchar("master"))
                    + token(0xE3, b"\x07\x05" + COLLATION + b"\x00")
                    + token(0xE3, b"\x04" + b_varchar("4096") + b_varchar("4096"))
                    + token(0xAD, b"\x01\x74\x00\x00\x04" + b_varchar("FileUP SQL stand-in") + bytes([15, 0, 0x07, 0xD0]))
                    + done())
        return True

    def comando(self, tipo, dados):
        leitor = Leitor(dados)
        leitor.ler(leitor.numero("I") - 4)  # ALL_HEADERS
        try:
            if tipo == 0x01:
                resultado, linhas = executar(leitor.ler(len(dados)).decode("utf-16-le"), {})
                return (resultado or b"") + done(status=0x10, comando=0xC1 if resultado else 0xC3, linhas=linhas)
            tamanho = leitor.numero("H")
            procedimento = leitor.numero("H") if tamanho == 0xFFFF else leitor.ler(2 * tamanho).decode("utf-16-le")
            if procedimento not in (10, "sp_executesql"):
                raise ValueError("procedimento não suportado: %s" % procedimento)
            leitor.ler(2)
            parametros = []
            while leitor.pos < len(dados):
                nome = leitor.ler(2 * leitor.numero("B")).decode("utf-16-le")
                leitor.ler(1)
                parametros.append((nome, leitor.valor()))
            sql = parametros[0][1]
            resultado, linhas = executar(sql, {nome.lstrip("@"): valor for nome, valor in parametros[2:]})
            return ((resultado or b"") + done(0xFF, 0x11, 0xC1 if resultado else 0xC3, linhas)
                    + struct.pack("<Bi", 0x79, 0) + done(0xFE))
        except Exception as e:
            return erro(50000, str(e)) + done(0xFE if tipo == 0x03 else 0xFD, status=0x02)


servidor = socketserver.ThreadingTCPServer(("127.0.0.1", 0), Sessao)
servidor.daemon_threads = True
with open(os.path.join(RUN, "porta_sql"), "w") as f:
    f.write(str(servidor.server_address[1]))
servidor.serve_forever()
