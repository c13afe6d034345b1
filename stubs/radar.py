#!/usr/bin/env python3
"""Stand-in for the speed radar, a device that is not rebuilt here.

    python3 stubs/radar.py tcp PORT RECORDS_FILE

listens on 127.0.0.1:PORT as the radar's Wi-Fi link and serves one connection after another.
Each piece received is printed on a line of its own. The command LOG is answered with the
records of RECORDS_FILE (one "MM/dd HH:mm:ss value" a line), each followed by ",", every
character sent as its two-digit decimal code and the whole answer ended by "255". No other
command is answered.
"""
import socket
import sys


def registros(arquivo):
    with open(arquivo, encoding="ascii") as f:
        return "".join(linha.strip() + "," for linha in f if linha.strip())


def tcp(porta, arquivo):
    with socket.create_server(("127.0.0.1", porta)) as servidor:
        while True:
            conexao, _ = servidor.accept()
            with conexao:
                while pedaco := conexao.recv(4096):
                    texto = pedaco.decode("ascii", "replace")
                    print(texto, flush=True)
                    if texto.strip() == "LOG":
                        conexao.sendall(("".join("%02d" % ord(c) for c in registros(arquivo)) + "255").encode("ascii"))


if __name__ == "__main__":
    modo, destino, arquivo = sys.argv[1:4]
    if modo == "tcp":
        tcp(int(destino), arquivo)
    else:
        sys.exit("uso: radar.py tcp PORTA ARQUIVO")
