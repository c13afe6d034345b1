#!/usr/bin/env python3
"""Stand-in for the speed radar, a device that is not rebuilt here.

    python3 stubs/radar.py tcp PORT RECORDS_FILE

listens on 127.0.0.1:PORT as the radar's Wi-Fi link and serves one connection after another.
Each piece received is printed on a line of its own. The command LOG is answered with the
records of RECORDS_FILE (one "MM/dd HH:mm:ss value" a line), each followed by ",", every
character sent as its two-digit decimal code and the whole answer ended by "255". No other
command is answered.

    python3 stubs/radar.py serial LINK RECORDS_FILE

plays the radar on a serial cable: it opens a pseudo-terminal in raw mode and links its other
end as LINK (such as /dev/ttyUSB9, a name the program lists), prints each piece received, and
answers the line LOG with the same records as plain text. LINK is removed when it stops.
"""
import os
import signal
import socket
import sys
import tty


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


def serial(link, arquivo):
    mestre, escravo = os.openpty()
    tty.setraw(escravo)
    os.symlink(os.ttyname(escravo), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    try:
        linha = b""
        while True:
            pedaco = os.read(mestre, 4096)
            print(pedaco.decode("ascii", "replace").rstrip("\r\n"), flush=True)
            *linhas, linha = (linha + pedaco).split(b"\n")
            if any(l.strip() == b"LOG" for l in linhas):
                os.write(mestre, registros(arquivo).encode("ascii"))
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(link)


if __name__ == "__main__":
    modo, destino, arquivo = sys.argv[1:4]
    if modo == "tcp":
        tcp(int(destino), arquivo)
    elif modo == "serial":
        serial(destino, arquivo)
    else:
        sys.exit("uso: radar.py tcp PORTA ARQUIVO | serial LINK ARQUIVO")
