#!/usr/bin/env python3
"""Stand-in for the chat service's sign-in and chat pages, for running the program on this machine.

Usage: service.py PORT NICK:PASSWORD [NICK:PASSWORD ...]
Serves on 127.0.0.1: a signed-out page with a ServiceLogin link, the Email/next page, the
Passwd/SignIn page and the signed-in page (SignOut link, meta refresh), whose title is
"<sender> says: <text>" once for each message sent to that user, else "Google Hangouts".
Sessions need no cookies: the signed-in page carries the user in its URL.
Post a message with: curl -d from=bob -d to=alice -d text=hi http://127.0.0.1:PORT/send
"""
import html
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, urlparse

ACCOUNTS = dict(arg.split(":", 1) for arg in sys.argv[2:])
MESSAGES = {nick: [] for nick in ACCOUNTS}
LOCK = threading.Lock()


def page(title, body, refresh=False):
    meta = '<meta http-equiv="refresh" content="1">' if refresh else ""
    return f"<html><head>{meta}<title>{html.escape(title)}</title></head><body>{body}</body></html>"


def nick_page(error=""):
    return page("Sign in", f'<p>{error}</p><form method="post" action="/ServiceLogin">'
                '<input id="Email" name="Email" type="email" value="">'
                '<input id="next" name="signIn" type="submit" value="Next"></form>')


def password_page(nick, error=""):
    return page("Sign in", f'<p>{error}</p><form method="post" action="/signin">'
                f'<input name="Email" type="hidden" value="{html.escape(nick)}">'
                '<input id="Passwd" name="Passwd" type="password" value="">'
                '<input id="SignIn" name="signIn" type="submit" value="Sign in"></form>')


class Handler(BaseHTTPRequestHandler):
    def log_message(self, *args):
        pass

    def reply(self, text, status=200, location=None):
        data = text.encode("utf-8")
        self.send_response(status)
        if location:
            self.send_header("Location", location)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlparse(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        nick = query.get("u", "")
        if url.path == "/ServiceLogin":
            self.reply(nick_page())
        elif url.path == "/chat" and nick in ACCOUNTS:
            with LOCK:
                title = MESSAGES[nick].pop(0) if MESSAGES[nick] else "Google Hangouts"
            self.reply(page(title, f'<a href="/SignOut?u={quote(nick)}">Sign out</a>', refresh=True))
        else:
            self.reply(page("Google Hangouts", '<a href="/ServiceLogin?continue=%2Fchat">Sign in</a>'))

    def do_POST(self):
        length = int(self.headers.get("Content-Length", 0))
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode("utf-8"), keep_blank_values=True).items()}
        nick = form.get("Email", "")
        if self.path == "/ServiceLogin":
            self.reply(password_page(nick) if nick in ACCOUNTS else nick_page("Unknown nick"))
        elif self.path == "/signin":
            if ACCOUNTS.get(nick) == form.get("Passwd") and nick in ACCOUNTS:
                self.reply("", 303, f"/chat?u={quote(nick)}")
            else:
                self.reply(password_page(nick, "Wrong password"))
        elif self.path == "/send" and form.get("to") in MESSAGES:
            with LOCK:
                MESSAGES[form["to"]].append(f'{form.get("from", "")} says: {form.get("text", "")}')
            self.reply("sent")
        else:
            self.reply("unknown recipient", 404)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
