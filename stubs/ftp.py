#!/usr/bin/env python3
"""Stand-in for the external FTP server FileUP uploads to (Configuracoes.ftpExterno): a small FTP server on
127.0.0.1 (passive mode, binary uploads) for one user, keeping what it receives in RUN/ftp/.

    python3 stubs/ftp.py RUN_FOLDER USER PASSWORD      (writes RUN/porta_ftp once it listens)
"""
import os
import socket
import socketserver
import sys

RUN, USUARIO, SENHA = os.path.abspath(sys.argv[1]), sys.argv[2], sys.argv[3]
PASTA = os.path.join(RUN, "ftp")


class Sessao(socketserver.StreamRequestHandler):
    def responder(self, linha):
        self.wfile.write((linha + "\r\n").encode("utf-8"))

    def handle(self):
        usuario, logado, passivo = None, False, None
        self.responder("220 FileUP FTP stand-in")
        for linha in self.rfile:
            comando, _, argumento = linha.decode("utf-8", "replace").strip().partition(" ")
            comando = comando.upper()
            if comando == "USER":
                usuario = argumento
                self.responder("331 Senha")
            elif comando == "PASS":
                logado = usuario == USUARIO and argumento == SENHA
                self.responder("230 Conectado" if logado else "530 Usuário ou senha inválidos")
            elif comando == "QUIT":
                self.responder("221 Até logo")
                return
            elif not logado:
                self.responder("530 Faça login")
            elif comando in ("SYST", "PWD", "TYPE", "OPTS", "NOOP"):
                self.responder({"SYST": "215 UNIX Type: L8", "PWD": '257 "/"', "TYPE": "200 Tipo " + argumento}.get(comando, "200 OK"))
            elif comando == "CWD":
                self.responder("250 OK")
            elif comando == "PASV":
                passivo = socket.socket()
                passivo.bind(("127.0.0.1", 0))
                passivo.listen(1)
                porta = passivo.getsockname()[1]
                self.responder("227 Entering Passive Mode (127,0,0,1,%d,%d)" % (porta // 256, porta % 256))
            elif comando == "STOR" and passivo:
                self.responder("150 Enviando")
                conexao, _ = passivo.accept()
                os.makedirs(PASTA, exist_ok=True)
                with conexao, open(os.path.join(PASTA, os.path.basename(argumento)), "wb") as f:
                    while True:
                        dados = conexao.recv(65536)
                        if not dados:
                            break
                        f.write(dados)
                passivo.close()
                passivo = None
                self.responder("226 Arquivo recebido")
            else:
                self.responder("502 Comando não implementado")


servidor = socketserver.ThreadingTCPServer(("127.0.0.1", 0), Sessao)
servidor.daemon_threads = True
with open(os.path.join(RUN, "porta_ftp"), "w") as f:
    f.write(str(servidor.server_address[1]))
servidor.serve_forever()
